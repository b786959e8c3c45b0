/*
 * Runs the epidem sequence for an egg. prepareEpidemDisaster spawns a distance marker that Update
 * keeps on tSkelet. createAreaEpidemFromMouse infects this egg, clears every egg's marker and
 * posts EGG_EPIDEM_SELECTED. An infected egg spawns an areaEpidem clone linked back to it. Eggs
 * reached through setInEpidemArea wait timerBeforShowEpidemArea fixed steps, then infect too.
 * After a 284-step animation timeline the egg shatters, and the lose timer is reset throughout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EggEpidem : ClassEggAnimation {

	public static string EGG_EPIDEM_SELECTED = "EGG_EPIDEM_SELECTED";
	public GameObject areaEpidem;
	public GameObject distanceEpidem;
	private GameObject cloneAreaEpidem;
	private GameObject cloneDistanceEpidem;
	
	public bool isEpidemAction;
	public bool isExistsDistanceArea;

	public GameObject tSkelet;
	public Collider2D massCircle;
	public Collider2D biggestCircle;
	public int timerBeforShowEpidemArea = 118;
	private int timerWaitZarazaInArea;
	private int timerWaitEpidemAction;
	private int timerAnimEpidem;

	public override void Start () {
	   base.Start();
	}

	/// <summary>
	/// Each egg gets at most one marker, and none while it is dying or already infected.
	/// </summary>
	public void prepareEpidemDisaster(){
		if (isStartDie){
			return;
		}
		if (isExistsDistanceArea){
			return;
		}
		if (!isEpidemAction && cloneDistanceEpidem == null){
			cloneDistanceEpidem = Instantiate(distanceEpidem, tSkelet.transform.position, Quaternion.identity);	
			isExistsDistanceArea = true;		
		}
	}

	public void cancelEpidemDisaster(){
		removeAreaDist();
	}

	public void areaDisasterOver(){ // Эпидемия закончилась(яйца сдохли)
		isEpidemAction = false;	
		createOskoloks();	
	}

	public void createAreaEpidemFromMouse(){ // Заражаем все подходящие яйца
		if (isStartDie){
			return;
		}
		zarazhaem();
		RemoveAreaDistAll();
		NotificationCenter.getI.postNotification(EGG_EPIDEM_SELECTED, gameObject);
	}

	/// <summary>
	/// isStartDie is set here, so this and later calls become no-ops for the egg.
	/// </summary>
	private void zarazhaem(){ // Создание облака эпидемии и его появление на яйце
		if (isStartDie){
			return;
		}
		// This must run before isEpidemAction is set, because removeAreaDist keeps the marker
		// while the action is on.
		removeAreaDist();
		cloneAreaEpidem = Instantiate(areaEpidem, transform.position, Quaternion.identity);
		cloneAreaEpidem.GetComponent<ClassEpidemArea>().eggParentObjectClass = this;
		isEpidemAction = true;
		isInEpidemArea = true;
		isStartDie = true;

		body.WakeUp();

		playFirstAnimEpidem();
	}

	public void setInEpidemArea(Collider2D myColider) {
		if (isStartDie){
			return;
		}
		if (isInEpidemArea){
			return; // Если объект уже в зоне эпидемии - повторное заражение не возможно
		}

		// Trigger colliders are ignored, and the isInEpidemArea flag keeps a second coroutine from
		// starting.
		if (!myColider.isTrigger && !isInEpidemArea) {// Проверка нужна для того, чтоб дважды не вызвать коду
			isInEpidemArea = true;
			StartCoroutine(waitEpidemFU());
		}
	}

	private IEnumerator waitEpidemFU(){ // На яйца в тригере создадим эпидемию, тригер(облако эпидемии) отображает анимацию распространения вируса
		// Pre-increment: with 118 the loop waits 117 fixed steps before infecting.
		while ((++timerWaitZarazaInArea) < timerBeforShowEpidemArea) {
			ClassLevelController.LevelController.resetTimeWaitLose();
			yield return new WaitForFixedUpdate();
		}

		zarazhaem();
	}

	public override void Update () {
		base.Update();
		if (isStartDie){
			return;
		}
		if (cloneDistanceEpidem != null){
			cloneDistanceEpidem.transform.position = tSkelet.transform.position;
		}
	}

	public void playFirstAnimEpidem() {
		playAnim(EggAnimEpidem, 1f);
		isLockBaseAnim = true;
		ClassLevelController.LevelController.resetTimeWaitLose();
		StartCoroutine(actionAnimEpidem());
	}

	private IEnumerator actionAnimEpidem () {
		// Timeline in fixed steps: Chih at 85, stop at 131, ChihDouble at 201, stop at 229,
		// ChihDouble at 271; the loop ends when the counter reaches 285.
		while ((++timerAnimEpidem) < 285) {
			ClassLevelController.LevelController.resetTimeWaitLose();
			if (timerAnimEpidem == 85){
				playAnim(EggAnimChih, 1f);
			}
			if (timerAnimEpidem == 131){
                stopJustAnimation();
			}
			if (timerAnimEpidem == 201){
                playAnim(EggAnimChihDouble, 1f);
			}
			if (timerAnimEpidem == 229){
                stopJustAnimation();
			}

			if (timerAnimEpidem == 271){
                playAnim(EggAnimChihDouble, 1f);
			}

			yield return new WaitForFixedUpdate();
		}
		stopJustAnimation();
		areaDisasterOver();
	}

	public void endFirstAnimEpidem() {
		
	}

	public void stopAnimChih(){
	}

	public void stopAnimChihDouble(){
	}

	public void stopAnimChihDoubleBreack(){
	}

	public static void RemoveAreaEpidemAll(){
		// Sends the message to every GameObject tagged egg, not just the EggEpidem instances.
		GameObject[] objects = GameObject.FindGameObjectsWithTag("egg");
        foreach (GameObject val in objects){
            val.SendMessage("removeAreaEpidem");
        }

	}
	private void removeAreaEpidem(){
		if (cloneAreaEpidem != null){
        	cloneAreaEpidem.GetComponent<ClassEpidemArea>().startHide();	    
        	cloneAreaEpidem = null;   
		}
	}

	public static void RemoveAreaDistAll(){
		GameObject[] objects = GameObject.FindGameObjectsWithTag("egg");
        foreach (GameObject val in objects){
            val.SendMessage("removeAreaDist");
        }

	}
	private void removeAreaDist(){
		// An infected egg keeps its marker; removing the marker wakes the body so physics resumes.
		if (!isEpidemAction && cloneDistanceEpidem != null) {
        	DestroyObject (cloneDistanceEpidem);	    
        	cloneDistanceEpidem = null;
			isExistsDistanceArea = false;
            body.WakeUp();
		}
	}

	public override void destroy(){
		if (isDestroyWas){
			return;
		}
		
		// Both clones are cleaned up before the base teardown.
		removeAreaEpidem();
		removeAreaDist();
		base.destroy();
	}
}
