/*
 * Breakable glass that adds its own AudioSource and builds its crack and destroy thresholds from
 * the inspector values. It plays random crack sounds and cycling break sounds. Collision force is
 * scaled by a per-tag multiplier. Fire blows crack it, and a hit tagged grad cracks it first and
 * shatters it on a later hit. Rocks shatter it when isDestroyFromRock is set, and bee collisions
 * skip base damage handling.
 */
using UnityEngine;

public class ClassGlass : ClassDestroyObjects
{
	/// <summary>
	/// Static, so breaks of every glass instance in the scene share one cycle through arrBreak.
	/// </summary>
	static private int NumSound;
	

	public bool isDestroyFromRock = false;
	public AudioClip[]arrTresk;
	public AudioClip[] arrBreak;

	[HideInInspector]
	public AudioSource audioSource;

	public float baseImpactToDestroy = 15;
	public float baseImpactToCrack = 10;

	public float breakEgg = 1.0f;
	public float breakStone = 5.0f;
	public float breakShip = 10.0f;
	public float breakGround = 1.0f;

	//CLASS_FUNCTION base------------------------------------------------------------------------------------
	public override void Start ()
	{
		base.Start ();

		audioSource = this.gameObject.AddComponent<AudioSource> ();

		createOwnPhysicParam(baseImpactToCrack, baseImpactToDestroy);
	}

	//CLASS_FUNCTION extended------------------------------------------------------------------------------------
	public override void onFireBlow(ClassBlowFire classObjfireBlow)
	{
		base.onFireBlow (classObjfireBlow);

		setCrackFromCollision (null, 0);
	}
	public override void detectDamage(Collision2D collision, bool isRepeateFromOtherObject=false)
	{
		if (isDestroyFromRock) 
		{
			if (collision.gameObject.tag == "rock") 
			{
				createOskoloks ();
			}
		}

		if (collision.gameObject.tag != "bee")
		{
			base.detectDamage (collision, isRepeateFromOtherObject);
		}
	}
	public override void setDamageFromCollision(Collision2D collision, float force)
	{
		if (collision.gameObject.tag == "grad") {
			if (!isCrakStart) {
				setCrackFromCollision (null, 0);
			} else {
				createOskoloks ();
			}
		} else {
			base.setDamageFromCollision (collision, force);
		}
	}
	public override void setCrackFromCollision(Collision2D collision, float force)
	{
		if (!isCrakStart) 
		{
			// Integer Random.Range excludes the upper bound, so it yields 1 to 9 and >5 holds for
			// four of the nine values; arrTresk needs at least three clips.
			if (Random.Range (1, 10) > 5)
			{
				ClassSound.InitByAudioClipAndPlay (arrTresk [1], 1f, true);
			}
			else
			{
				ClassSound.InitByAudioClipAndPlay (arrTresk [0], 1f, true);
			}

			if (Random.Range (1, 10) > 5)
			{
				ClassSound.InitByAudioClipAndPlay (arrTresk [2], 1f, true);
			}
		}


		base.setCrackFromCollision (collision, force);
	}

	//CLASS_FUNCTION user------------------------------------------------------------------------------------
	public override void createOskoloks()
	{
		// Counts 1 to 5 and then wraps, so arrBreak is indexed 0 to 4 and needs five clips; the
		// sixth break anywhere resets to 1 and plays arrBreak[0] again.
		NumSound++;
		if (NumSound > 5) {
			NumSound = 1;
		}

		ClassSound.InitByAudioClipAndPlay (arrBreak [NumSound-1], 1f, true);

		base.createOskoloks();
	}

	public override float getForceCollideObject(Collision2D collision)
	{
		// Other tags keep the base force; with breakShip 10, a base force of 2 from a ship becomes
		// 20.
		float force = base.getForceCollideObject (collision);

		if (collision.gameObject.tag == "ship") 
		{
			force *= this.breakShip;
		}
		if (collision.gameObject.tag == "egg")
		{
			force *= this.breakEgg;
		}		
		if (collision.gameObject.tag == "stone")
		{
			force *= this.breakStone;
		}
		if (collision.gameObject.tag == "ground")
		{
			force *= this.breakGround;
		}

		return force;
	}


}
