/*
 * Base for scene objects with physics tuning fields. On start it caches the Rigidbody2D. Each
 * onFire call counts timeInFire2 down by one unless the game is paused. onBlow pushes the body
 * away from the blow point.
 */
using UnityEngine;

public class ClassStaticObjects : ClassBaseGameObject
{

	public float timeWaitDestroy = 0.1f;
	public int timeInFire2 = 100;
	public float koefImpFromBlow = 1;
	public bool isAllowImpFromBlow = true;

	public float ownFriction;
	public float ownBounciness ;
	[HideInInspector]
	public int waitStartFirstToSleep;

	public float impactToDestroy;
	public float impactToCrack;

	public bool isRealDynamicBody = false;

	[HideInInspector]
	public Rigidbody2D body;



	//CLASS_FUNCTION base------------------------------------------------------------------------------------
	public override void Start ()
	{
		base.Start ();

		body = GetComponent<Rigidbody2D>();
	}

	public virtual void FixedUpdate()
	{

	}

	//CLASS_FUNCTION fire-----------------------------------------------------------------------------------
	public virtual void onFireBlow(ClassBlowFire classObjfireBlow)
	{
	}
	public virtual void onFire(ClassFire classObjfire)
	{
		if (isPause)
		{
			return;
		}		

		timeInFire2--;
	}
	public virtual void onBlow(Vector3 posBlow, float kForce = 1)
	{
		if (isAllowImpFromBlow)
		{
			if (this.gameObject != null && body != null) 
			{
				Vector2 direction = transform.position;

				// The offset is not normalized, so the push grows with distance. Mass 2, kForce 1
				// and koef 1 give 10, and an offset of (1, 0.5) becomes an impulse of (10, 5).
				float impForce = 5 * body.mass * kForce * koefImpFromBlow; 

				Vector2 vPos = new Vector2((direction.x - posBlow.x) * (impForce), (direction.y - posBlow.y) * (impForce));

				body.AddForce(vPos,ForceMode2D.Impulse);
			}
		}
	}

}
