/*
 * Burnable wood. On ignition it enables its fire collider, plays its fire sound, calls
 * startToBlack and ramps flame and smoke emission up. After endActionBlack it waits, fades the
 * particles and shatters. While it burns it flags touching destructible objects and its listed
 * neighbours as standing in fire. Entering water puts the fire out with a fade. A static list of
 * live instances lets GetIsFireingExists report whether any wood is burning, and fire milestones
 * reset the level controller's lose timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassWood : ClassDestroyObjects
{
	/// <summary>
	/// Filled in Start and emptied in OnDestroy, so it holds only instances that have started and
	/// are not yet destroyed.
	/// </summary>
	static private List<ClassWood> arrClassWood = new List<ClassWood>();
	/// <summary>
	/// Returns true at the first burning instance, and false when the list is empty.
	/// </summary>
	static public bool GetIsFireingExists()
	{
		foreach (ClassWood item in arrClassWood)
		{
			if (item.isFireing) 
			{
				return true;
			}
		}

		return false;
	}

	public int timeFireingIfBlack = 60;

	private int timeStayNearFireWood = 0;

	public float baseImpactToDestroy;
	public float baseImpactToCrack;

	private bool isBlack;

	public AudioClip soundBreak;
	private ClassSound soundShip;

	public Collider2D fireCollider;

	public bool isDestroyFromShip;
	public bool isDestroyFromRock;

	/// <summary>
	/// Every physics step while this wood burns, these neighbours are flagged as standing in fire
	/// without needing a trigger overlap; null entries are skipped.
	/// </summary>
	public ClassWood[] arrWoodsTochedDefould;

	public ParticleSystem particle;
	public ParticleSystem particleBlack;

	private ParticleSystem.EmissionModule emissionModule;
	private ParticleSystem.EmissionModule emissionModuleBlack;

	private float maxRate;
	private float maxRateBlack;

	private float curRate = 0;
	private float curRateBlack = 0;

	bool isStartRemoveFireFromWater = false;

	//CLASS_FUNCTION base------------------------------------------------------------------------------------
	public override void Start ()
	{
		base.Start ();

		arrClassWood.Add(this);

		// Off until ignition; startDestroyFromFire enables it and inWaterEnter disables it.
		fireCollider.enabled = false;

		soundShip = ClassSound.Init("fireDerevo",gameObject);


		createOwnPhysicParam(baseImpactToCrack, baseImpactToDestroy);

		emissionModule = particle.emission;
		emissionModuleBlack = particleBlack.emission;

		// Flame emission ramps from 0 to its inspector rate plus 30, smoke to its inspector rate.
		// They are read here, before any fire changes the rates.
		maxRate = particle.emission.rate.constant + 30;
		maxRateBlack = particleBlack.emission.rate.constant;



	}

	//CLASS_FUNCTION extended------------------------------------------------------------------------------------
	public override void onFireBlow(ClassBlowFire classObjfireBlow)
	{
		base.onFireBlow(classObjfireBlow);

		startDestroyFromFire ();

	}

	public override void inWaterEnter()
	{
		base.inWaterEnter ();

		// The flag is never reset, so the water fade runs at most once for each object.
		if (isFireing && !isStartRemoveFireFromWater) 
		{
			isStartRemoveFireFromWater = true;

			StopCoroutine (actionParticle());
			StopCoroutine (actionHideParticle());

			this.fireCollider.enabled = false;
			// Clearing isFireing ends the loops in actionParticle and actionHideParticle and stops
			// actionHideParticle from calling createOskoloks.
			this.isFireing = false;

			StartCoroutine (removeFire());
		}
	}

	public override void startDestroyFromFire()
	{
		// isInWaterNow is inherited; wood that is currently in water cannot ignite.
		if (isInWaterNow) 
		{
			return;
		}

		// Repeated fire blows on burning wood do nothing, so only one ramp and sound start.
		if (isFireing == false) {
			fireCollider.enabled = true;

			isFireing = true; 

			startToBlack(0.2f, 0.01f);

			soundShip.play(1, false, true);

			ClassLevelController.LevelController.resetTimeWaitLose();

			if (particle != null) 
			{
				emissionModule.rate = new ParticleSystem.MinMaxCurve(0);
				emissionModuleBlack.rate = new ParticleSystem.MinMaxCurve(0); 

				StartCoroutine(actionParticle());
			}
		}

	}

	public override void inWaterExit()
	{
		base.inWaterExit ();
	}

	IEnumerator actionParticle()
	{
		particle.Play ();
		particleBlack.Play ();

		// Adds 2 a step to each rate still below its maximum. An inspector flame rate of 10 gives
		// a maximum of 40, reached after 20 physics steps. The ramp also ends when the fire stops
		// or the wood enters water.
		while((curRate < maxRate || curRateBlack < maxRateBlack) && isFireing == true)
		{
			if (curRate < maxRate){
				curRate += 2;
			}

			if (curRateBlack < maxRateBlack){
				curRateBlack += 2;
			}


			emissionModule.rate = new ParticleSystem.MinMaxCurve(curRate); 
			emissionModuleBlack.rate = new ParticleSystem.MinMaxCurve(curRateBlack); 

			if (isInWaterNow) {
				break;
			}

			yield return new WaitForFixedUpdate();
		}

		yield break;
	}

	/// <summary>
	/// Ignored unless burning. It sets isBlack, which shrinks the shard impulse and rotation
	/// ranges, and starts the burn-out only when fire destruction is allowed.
	/// </summary>
	public override void endActionBlack()
	{
		if (isFireing == false) 
		{
			return;
		}

		isBlack = true;

		ClassLevelController.LevelController.resetTimeWaitLose();

		if (isAllowDestroyFromFire) {
			StartCoroutine (actionHideParticle ());
		}
	}

	IEnumerator actionHideParticle()
	{
		// Waits timeFireingIfBlack minus one physics steps (59 by default) and gives up early if
		// the fire is put out.
		int timeWait = 0;
		while ((++timeWait) < timeFireingIfBlack && isFireing == true)
		{
			yield return new WaitForFixedUpdate();
		}

		ClassLevelController.LevelController.resetTimeWaitLose();

		// Both rates drop by 3 a step while the flame rate stays above -30; from 40 that takes 23
		// steps.
		while((curRate -= 3) > -30 && isFireing == true)
		{
			curRateBlack -= 3;

			emissionModule.rate = new ParticleSystem.MinMaxCurve(curRate); 
			emissionModuleBlack.rate = new ParticleSystem.MinMaxCurve(curRateBlack); 

			yield return new WaitForFixedUpdate();
		}
		ClassLevelController.LevelController.resetTimeWaitLose();
		// curRate is reused as a counter for four more steps before the wood shatters.
		curRate = 0;

		while((++curRate) < 5 && isFireing == true)
		{
			yield return new WaitForFixedUpdate();
		}
		if (isFireing)
		{
			createOskoloks();
		}
	}

	/// <summary>
	/// The same fade and four-step wait as the burn-out, but without isFireing checks or
	/// shattering, so doused wood survives.
	/// </summary>
	IEnumerator removeFire()
	{
		ClassLevelController.LevelController.resetTimeWaitLose();

		while((curRate -= 3) > -30)
		{
			curRateBlack -= 3;

			emissionModule.rate = new ParticleSystem.MinMaxCurve(curRate); 
			emissionModuleBlack.rate = new ParticleSystem.MinMaxCurve(curRateBlack); 

			yield return new WaitForFixedUpdate();
		}
		ClassLevelController.LevelController.resetTimeWaitLose();
		curRate = 0;

		while((++curRate) < 5)
		{
			yield return new WaitForFixedUpdate();
		}
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();

		if(isFireing)
		{
			if (arrWoodsTochedDefould.Length > 0) 
			{
				foreach(ClassWood item in arrWoodsTochedDefould)
				{
					if(item != null)
					{
						item.isStayInFireWoodTrigger = true;
					}
				}
			}
		}

	}

	void OnTriggerStay2D(Collider2D other) 
	{
		if(isFireing)
		{
			// Looks for ClassDestroyObjects on the collider's root first, then for a ClassBee on
			// the collider's own object; objects already burning are not flagged.
			ClassDestroyObjects cp = other.transform.root.GetComponent<ClassDestroyObjects>() ;

			if(cp == null)
			{
				cp = other.transform.GetComponent<ClassBee>() ;
			}

			if(cp != null && cp.isFireing == false)
			{
				cp.isStayInFireWoodTrigger = true;
			}
		}
	}

	public override Vector2 getImpForOskoloks()
	{
		// Burnt wood gives its shards a much weaker impulse range.
		if (isBlack)
		{
			return new Vector2(0.2f, 0.3f);
		}
		else
		{
			return new Vector2(1.6f, 2.1f);
		}
	}
	public override void detectDamage(Collision2D collision, bool isRepeateFromOtherObject=false)
	{
		if (collision.gameObject.tag != "bee") 
		{
			base.detectDamage (collision, isRepeateFromOtherObject);
		}
		
		// A ship hit shatters the wood at once, while a rock hit shatters it after the delay in
		// waitDestoryFromRock.
		if (isDestroyFromShip)
		{
			if (collision.gameObject.tag == "ship") 
			{
				createOskoloks ();
			}
		}
		if (isDestroyFromRock)
		{
			if (collision.gameObject.tag == "rock") 
			{
				StartCoroutine (waitDestoryFromRock ());
			}
		}
	}

	/// <summary>
	/// Yields four physics steps before shattering.
	/// </summary>
	IEnumerator waitDestoryFromRock()
	{
		int timeWait = 0;
		while ((++timeWait) < 5)
		{
			yield return new WaitForFixedUpdate();
		}
		createOskoloks ();
	}

	public override void createOskoloks()
	{
		ClassSound.InitByAudioClipAndPlay (soundBreak, 0.3f, true);


		base.createOskoloks();
	}
	public override Vector2 getRotationForOskoloks()
	{
		if (isBlack)
		{
			return new Vector2(0.01f, 0.02f);
		}
		else
		{
			return new Vector2(0.2f, 0.5f);
		}
	}

	public override void destroy()
	{
		// Destroys the sound object made by ClassSound.Init in Start before the base teardown.
		if(soundShip != null)
		{
			Object.Destroy (soundShip.gameObject);
		}
		soundShip = null;

		base.destroy ();
	}

	/// <summary>
	/// Unity calls this when the object is destroyed, which keeps dead instances out of the static
	/// list.
	/// </summary>
	void OnDestroy()
	{
		arrClassWood.Remove (this);
	}

}
