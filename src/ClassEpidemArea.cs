/*
 * Trigger area that follows its EggEpidem parent's tSkelet at z 6 and starts fading out once that
 * parent reference is null; each Egg staying inside it is passed to setInEpidemArea.
 */
using UnityEngine;

public class ClassEpidemArea : ClassBaseGameObject
{

	public EggEpidem eggParentObjectClass;


	private int timeActionEpidemia;

	public override void Update ()
	{
		base.Update ();

		// isStartHide stops startHide from being called again every frame once the fade has begun.
		if (isStartHide == false) 
		{
			if (eggParentObjectClass != null) 
			{
				transform.position = new Vector3 (eggParentObjectClass.tSkelet.transform.position.x, eggParentObjectClass.tSkelet.transform.position.y, 6);
			} 
			else 
			{
				startHide ();
			}
		}



	}

	private bool isStartHide = false;

	public void startHide()
	{
		isStartHide = true;

		startAlphaTo0 (true, 0.05f);
	}

	void OnTriggerStay2D(Collider2D other) 
	{
		GameObject go = other.gameObject;
		if (go.GetComponent<Egg>() != null) 
		{
			go.GetComponent<Egg>().setInEpidemArea(other);
		}

	}

}
