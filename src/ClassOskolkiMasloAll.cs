/*
 * Scatters a group of child fragments once. On the first Update it plays a sound and tints each
 * child. It gives each child the shared velocity, a random spin and an impulse along a direction
 * taken from a half-circle of points. It destroys itself once all children are gone. setData must
 * run before that first Update, or the ranges, color and velocity stay zero.
 */
using UnityEngine;

public class ClassOskolkiMasloAll : MonoBehaviour {

		public AudioClip soundMaslo;

		bool isStartImpuls;
		Vector2 rangeImp;
		Vector2 rangeRot;
		Color matColor;
		Vector2 velocity;

		public void setData(Vector2 rangeImp_, Vector2 rangeRot_, Color matColor_, Vector2 velocity_){
				rangeImp = rangeImp_;
				rangeRot = rangeRot_;
				matColor = matColor_;
				velocity = velocity_;
		}
		

		// Update is called once per frame
		void Update () {
				if(!isStartImpuls){
						isStartImpuls = true;

						if(soundMaslo != null){
								ClassSound.InitByAudioClipAndPlay(soundMaslo , 0.5f);
							}

						Vector2[] arrVec = getArrPointsToImpuls();
						int i = 0;
						Vector2 vec;
						foreach(Transform trans in transform){
								vec = arrVec[i];

								trans.gameObject.GetComponent<SpriteRenderer>().material.color = matColor;

								Rigidbody2D body = trans.gameObject.GetComponent<Rigidbody2D>();
								body.WakeUp();
								body.velocity = velocity;
								float angular = Random.Range(rangeRot.x , rangeRot.y);
								// Random.Range with ints excludes the upper bound, so values 6 to
								// 9 (4 of the 9 possible) flip the spin direction.
								if(Random.Range(1,10) > 5){
										angular = -angular;
								}
								body.AddTorque(angular);
								// Multiplying by mass makes the velocity change independent of
								// each fragment's mass.
								body.AddForce(vec * body.mass * Random.Range(rangeImp.x , rangeImp.y) * 0.8f ,ForceMode2D.Impulse);
								body.angularDrag = 1.2f;
								i++;
						}
				}

				if(transform.childCount == 0){
						GameObject.DestroyObject(gameObject);
				}
		}

		Vector2[] getArrPointsToImpuls(){
				int count = transform.childCount;
				Vector2[] arrVec = new Vector2[count];
				float nPI = Mathf.PI * 2;
				// speed is twice the child count, so the two loops together cover k from 0 to
				// count - 1, one point per child on a half-circle of radius 5 turned by deviation;
				// 3 children give speed 6 and k = 1, 2, then 0.
				var speed = count * 2; 
				float x,y;
				int num = 0;

				float deviation = 3.2f;
				int radius = 5;
				
				for(var k = speed / 4; k < speed / 2; k++){
						x = 0 + radius * Mathf.Cos(nPI * k / speed + deviation);
						y = 0 - radius * Mathf.Sin(nPI * k / speed + deviation);
						arrVec[num++] = new Vector2(x, y);
				}
				
				for(var k = 0 ; k < speed / 4; k++){
						x = 0 + radius * Mathf.Cos(nPI * k / speed + deviation);
						y = 0 - radius * Mathf.Sin(nPI * k / speed + deviation);
						arrVec[num++] = new Vector2(x, y);
				}
				
				return arrVec;
		}
		


}
