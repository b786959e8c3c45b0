/*
 * Drives a short-lived shard. Each shard takes the shared rotation direction and flips it for the
 * next one, so consecutive shards spin opposite ways. addImpuls cycles a shared push direction
 * left, up, right. Update counts timeLive down once per frame; at zero it starts a coroutine that
 * fades the material alpha and then destroys the parent object. The level's isOskolokConnected
 * flag decides whether the shard collides and whether it spins by itself.
 */
using UnityEngine;
using System.Collections;

public class ClassOskolok : ClassDynamicObjects
{
		private int timeLive = 70;
		private float fadeOut = 0.03f;
		
		private static int GeneralCoursRotate = 1; //Генеральное напрвление вращения
		private static int GeneralCoursImpuls = 0; //0 влево, 1 вверх, 2 вправо
		
		
		private int coursRotate;
		private float speedRotate;
		
		private bool isConnected;


		public override void Start ()
		{
				base.Start ();
			
				body.angularDrag = 1f;
			
				coursRotate = GeneralCoursRotate;
				GeneralCoursRotate = - GeneralCoursRotate;
				speedRotate = UnityEngine.Random.Range (4, 15);
			
				isConnected = ClassLevelController.LevelController.isOskolokConnected;
				
				GetComponent<Collider2D>().enabled = isConnected; 
		}
		
		public virtual void addImpuls (float maxZnach, float minZnach, float angular)
		{
				Rigidbody2D body = GetComponent<Rigidbody2D>();
				body.WakeUp();
				if(UnityEngine.Random.Range(1,10) > 5){
						angular = - angular;
				}
				body.AddTorque(angular);
				
				Vector3 vec = Vector3.left;
				if(GeneralCoursImpuls == 1){
						vec = Vector3.up;
				}
				
				if(GeneralCoursImpuls == 2){
						vec = Vector3.right;
				}
				
				// Advances the shared direction index 0 → 1 → 2 → 0 for the next call.
				if(++GeneralCoursImpuls > 2){
						GeneralCoursImpuls = 0;
				}
				
				vec = vec * UnityEngine.Random.Range(minZnach, maxZnach );
				body.AddForce(vec * body.mass ,ForceMode2D.Impulse);
				// Lifetime and fade rate are scaled by level factors on every call; a factor of
				// 0.5 turns 70 frames into 35.
				timeLive = Mathf.RoundToInt(ClassLevelController.LevelController.k_timeLiveOskolok * timeLive);
				
				fadeOut *= ClassLevelController.LevelController.k_FadeOutOskolok;
		}


		// Update is called once per frame
		public override void Update ()
		{
				base.Update ();
				if (!isConnected && !ClassLevelController.LevelController.isPause) {
						transform.Rotate (Vector3.forward * speedRotate * coursRotate);
				}
			
				// Tested for equality after the decrement, so Fade starts once; the counter keeps
				// going negative afterwards.
				if (--timeLive == 0) {
						StartCoroutine ("Fade");
				}
					 
		}

		private IEnumerator Fade ()
		{

				float alpha = 1;
				Color col;
				// One pass per fixed step until alpha falls below -fadeOut; with fadeOut 0.03 that
				// is 35 passes from 1.
				while (alpha >= -fadeOut) {
						col = render.material.color;
						col.a = alpha;
						render.material.color = col;
						yield return new WaitForFixedUpdate ();
				
						alpha -= fadeOut;
				}
				isLive = false;

				if(transform.parent.gameObject != null){
						Destroy(transform.parent.gameObject);
				}
		}
		

}
