/*
 * Ball-lightning icon: selecting it spawns a fireball after half a second. The disaster starts,
 * without a timer, when that ball begins moving and ends when the ball is destroyed. Other
 * disasters starting do not deactivate it.
 */
using UnityEngine;

public class ClassIconBallDisaster : ClassBaseIconDisaster {

	public GameObject fireball;
	private ClassFireBall curBall;

	/// <summary>
	/// Static counter raised in each Start, so idd records the 1-based order in which ball icons
	/// started.
	/// </summary>
	public static int ID;
	public int idd;
	public float kForce=1;
	public float kRadiusBlow=1;
		
	public override void Start () {
		base.Start();
		ID++;
		idd=ID;
		// The English name is saved before nameDisaster is overwritten with the localized display
		// text.
		nameDisaster="Ball Lightning";
		nameDisasterEnglish=nameDisaster;
		nameDisaster="球闪电";
	}

	public override void setActivate(){
		base.setActivate();
		ClassPicFon.PicFon.startFlash();
		if(!isStarted){
			// The background flash runs even if base.setActivate refused the selection; createBall
			// then does nothing because isActivate stays false.
			Invoke("createBall",0.5f);
		}
	}

	private void createBall(){
		// Deselecting within the 0.5-second delay therefore leaves no ball.
		if(isActivate){
			// The ball appears at x 0, three quarters of worldScreenSize.y up, with its force and
			// blast radius scaled by this icon's factors.
			GameObject newObj=Instantiate(fireball,new Vector3(0,worldScreenSize.y*0.75f,0),Quaternion.identity);
			curBall=newObj.GetComponent<ClassFireBall>();
			curBall.kForce*=kForce;
			curBall.kRadiusBlow*=kRadiusBlow;

			NotificationCenter.getI.addCallback(ClassFireBall.BALL_START_GO,new NotificationCenter.callback(startBallToAim));
			NotificationCenter.getI.addCallback(ClassFireBall.BALL_DESTROYED,new NotificationCenter.callback(ballDestroyed));
		}
	}

	private void startBallToAim(object sender){
		// Fireball notifications from other balls are ignored; only this icon's current ball
		// starts the disaster.
		if((curBall!=null)&&(((GameObject)sender)==curBall.gameObject)){
			setStartDisaster(false,10);
			
			ClassAchievements.MakeAchiByName(ClassAchievements.USE_FIREBALL);
			
			NotificationCenter.getI.removeCallback(ClassFireBall.BALL_START_GO,new NotificationCenter.callback(startBallToAim));
		}
	}
	
	private void ballDestroyed(object sender){
		GameObject sndr=(GameObject)sender;
		if((curBall!=null)&&(curBall.gameObject==sndr)){
			setDeactivate();
			curBall=null;
			setDisasterOver();
			NotificationCenter.getI.removeCallback(ClassFireBall.BALL_DESTROYED,new NotificationCenter.callback(ballDestroyed));
		}
	}


	/// <summary>
	/// Left empty so that other disasters starting never interrupt a ball.
	/// </summary>
	public override void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster){
		
	}

	public override void setDeactivate(){
		base.setDeactivate();
		// A ball that has begun destroying itself is left to finish; otherwise it is cancelled.
		if((curBall!=null)&&(!curBall.isDestroyStart)){
			curBall.cancelFireBall();
			curBall=null;
		}
		if(isStarted){
			setDisasterOver();
		}

	}

	private void removeListeners(){
		NotificationCenter.getI.removeCallback(ClassFireBall.BALL_START_GO,new NotificationCenter.callback(startBallToAim));
		NotificationCenter.getI.removeCallback(ClassFireBall.BALL_DESTROYED,new NotificationCenter.callback(ballDestroyed));
	}

	public override void destroy(){
		removeListeners();
		base.destroy();
	}

}
