/*
 * Swarm icon: selecting it spawns a hive at the top of the screen. Clicking an egg then starts a
 * timed disaster, and the bees attack that egg. When the target egg dies the bees retarget to the
 * nearest living egg. The disaster ends when no egg is left, when the timer runs out, or when the
 * hive reports zero bees. Only another swarm starting deactivates this icon.
 */
using UnityEngine;

public class ClassIconBeeDisaster : ClassBaseIconDisaster {

	public GameObject uley;
	private bool isUleyCreated=false;
	private GameObject curUley;

	private static int ID;
	private int idd;

	private GameObject curAimEgg;

	public float otskokBee=45;
	public int timerAction=15;

	public float k_Forse=1;

	public bool isOskConnected=true;

	public override void Start () {
		base.Start();
		nameDisaster="SWARM";
		nameDisasterEnglish=nameDisaster;
		// Forced on regardless of the timer texts, so base code that uses isWithTimer also relies
		// on textTimerW and textTimerB being assigned.
		isWithTimer=true;
		ID++;
		idd=ID;
		isLoopSoundAction=true;
		volumeAction=0.5f;
		nameDisaster="一群";
	}

	public override void setActivate(){
		base.setActivate();
		if(!isStarted){
			// An earlier hive is sent home and its egg-death callback dropped before the
			// replacement hive is created.
			if(curUley!=null){
				curUley.GetComponent<ClassUley>().startBeesFlyToHome();
				NotificationCenter.getI.removeCallback(Egg.EGG_DIE,new NotificationCenter.callback(eggHasDied));
			}
			// The new hive gets this icon's rebound, force and connection settings.
			curUley=Instantiate(uley,new Vector3(0,worldScreenSize.y,0),Quaternion.identity);
			curUley.GetComponent<ClassUley>().otskokBee=otskokBee;
			curUley.GetComponent<ClassUley>().k_Forse=k_Forse;
			curUley.GetComponent<ClassUley>().isOskConnected=isOskConnected;
			isUleyCreated=true;

			NotificationCenter.getI.addCallback(Egg.EGG_MOUSE_DOWN,new NotificationCenter.callback(startSwarmToAim));
			NotificationCenter.getI.addCallback(ClassUley.COUNT_BEE_0,new NotificationCenter.callback(removeEmptyUley));
		}
	}

	public override void setStartDisaster(bool isStartTimer=false,int timeWork=10){
		base.setStartDisaster (isStartTimer,timeWork);
		ClassAchievements.MakeAchiByName(ClassAchievements.USE_SWARM);
	}


	/// <summary>
	/// The isActivate guard is needed because curUley is used here, and it is only set while a hive
	/// exists.
	/// </summary>
	public override void setDeactivate(){
		if(isActivate){
			base.setDeactivate();
			curUley.GetComponent<ClassUley>().startBeesFlyToHome();
			NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_DOWN,new NotificationCenter.callback(startSwarmToAim));
		}
	}

	/// <summary>
	/// Only another swarm starting ends this one; disasters of other types leave it running.
	/// </summary>
	public override void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster){
		if(classObjectStartedDisaster is ClassIconBeeDisaster){
			base.setDeactivateByStartedOtherDisaster(classObjectStartedDisaster);
		}
	}

	/// <summary>
	/// Stopping also stops retargeting when eggs die.
	/// </summary>
	public override void stop(){
		base.stop();
		NotificationCenter.getI.removeCallback(Egg.EGG_DIE,new NotificationCenter.callback(eggHasDied));
	}

	/// <summary>
	/// Any egg click starts the disaster. The timer length is timerAction*1.15 rounded; for
	/// example, 15 gives 17.25, which rounds to 17. The subscription is dropped so only the first
	/// click counts.
	/// </summary>
	public void startSwarmToAim(object sender){
		setStartDisaster(isWithTimer,Mathf.RoundToInt(timerAction*1.15f));
		NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_DOWN,new NotificationCenter.callback(startSwarmToAim));
		curUley.GetComponent<ClassUley>().startBeesFlyToAim(sender);
		curAimEgg=(GameObject)sender;
		NotificationCenter.getI.addCallback(Egg.EGG_DIE,new NotificationCenter.callback(eggHasDied));
	}

	/// <summary>
	/// Only the death of the current target matters. With no living egg left, the swarm
	/// deactivates.
	/// </summary>
	public void eggHasDied(object sender){
		if((GameObject)sender==curAimEgg){
			GameObject newEgg=getNeastEgg(((GameObject)sender).transform.position);
			if(newEgg!=null){
				curAimEgg=newEgg;
				curUley.GetComponent<ClassUley>().startBeesFlyToAim(newEgg);
			}else {
				setDeactivate();
				curAimEgg=null;
			}
		}
	}

	private GameObject getNeastEgg(Vector3 curAimPos){
		GameObject[] opEggs=GameObject.FindGameObjectsWithTag("egg");
		float minDist=int.MaxValue;
		GameObject result=null;
		foreach(GameObject curEgg in opEggs){
			bool isBan=false;

			// Skips dead eggs and dying eggs, except dying eggs whose isEpidemAction flag is set.
			if(curEgg.GetComponent<Egg>().isStartDie&&(!curEgg.GetComponent<Egg>().isEpidemAction)){
				isBan=true;
			}

			if(curEgg.GetComponent<Egg>().isDied){
				isBan=true;
			}
			
			if(!isBan){
				float curDist=Vector3.Distance(curAimPos,curEgg.transform.position);
				if(curDist<minDist){
					minDist=curDist;
					result=curEgg;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Only the empty-hive notification from this icon's own hive is handled; it ends the disaster
	/// if it had started.
	/// </summary>
	private void removeEmptyUley(object sender){
		GameObject curObj=(GameObject)sender;
		if(curUley==curObj){
			setDeactivate();
			isUleyCreated=false;
			curObj.GetComponent<ClassUley>().isLive=false;
			curUley=null;
			NotificationCenter.getI.removeCallback(ClassUley.COUNT_BEE_0,new NotificationCenter.callback(removeEmptyUley));
			if(isStarted){
				setDisasterOver();
			}
		}
	}

	/// <summary>
	/// Unlike the base, this only deactivates and sends the bees home; setDisasterOver is reached
	/// through the base deactivation path and through removeEmptyUley.
	/// </summary>
	public override void timerOver(){
		setDeactivate();
	}

	public override void destroy(){
		NotificationCenter.getI.removeCallback(ClassUley.COUNT_BEE_0,new NotificationCenter.callback(removeEmptyUley));
		NotificationCenter.getI.removeCallback(Egg.EGG_DIE,new NotificationCenter.callback(eggHasDied));
		NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_DOWN,new NotificationCenter.callback(startSwarmToAim));
		base.destroy();
	}

}
