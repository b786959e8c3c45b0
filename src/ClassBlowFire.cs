/*
 * Fire effect that plays the fireBlow sound at start, calls onFireBlow on each overlapping
 * ClassStaticObjects every physics step, and starts a single fade-out on touching an object named
 * triggerWater; onEnd destroys it.
 */
using UnityEngine;

public class ClassBlowFire : ClassBaseGameObject {

	public override void Start () {
		base.Start();

		ClassSound.InitAndPlay("fireBlow", 2.5f);
	}

	private bool isStartDestroy;
	void OnTriggerEnter2D(Collider2D other){
		if(!isStartDestroy){
			if(other.gameObject.name == "triggerWater"){
				isStartDestroy = true;
				startAlphaTo0(true, 0.03f);
			}
		}
	}

	void OnTriggerStay2D(Collider2D other){
		ClassStaticObjects cSO = other.gameObject.GetComponent<ClassStaticObjects>();
		if(cSO != null){
			cSO.onFireBlow(this);
		}
	}

	public void onEnd(){
		DestroyObject(this.gameObject);
	}
}
