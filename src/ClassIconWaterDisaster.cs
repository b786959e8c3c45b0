/*
 * Flood disaster icon. Activation places a water-line marker and waits first for a mouse release,
 * then for the next mouse press. After that press and one fixed-update step, the flood starts if
 * the icon is still active. Starting swaps the marker for the water object and listens for
 * WATER_MAX, which deactivates the icon. It also listens for WATER_OVER, which tells every egg to
 * stop its water action and marks the disaster over. stop lowers the water through setCoursDown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassIconWaterDisaster : ClassBaseIconDisaster
{
    public GameObject            waterLine, water;

    GameObject                  cloneWaterLine, cloneWater;
    
    /// <summary>
    /// Blocks a second start while water is present. waterHasOver clears it.
    /// </summary>
    bool                        isStartWater;

    int                         pauseClick;

    public override void Start() {
        base.Start();
        isLoopSoundAction = true;
        nameDisaster = NAME_DISASTER_FLOOD;
        nameDisasterEnglish = nameDisaster;
        nameDisaster = "洪水";
    }

    public override void setActivate() {
        base.setActivate();

        cloneWaterLine = Instantiate(waterLine, new Vector3(0, -0.1f, 0), Quaternion.identity);

        // A release must come first. Only then does the handler below begin listening for a press.
        NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);
    }

    public void startListenerMouseDownToStartDisaster(object sender) {
        // The listener switches from release to press, so the flood starts on the next press after
        // a release.
        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);

        NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
    }

    void mouseDownToStart (object sender) {
        if (isPause) {				
            return;
        }

        if (isActivate && (!isStartWater)) {
            // The check runs again after one fixed-update step, so a deactivation made in the
            // meantime cancels the start.
            StartCoroutine (waitTestIsClickOnIcon ());        
        }
        
    }    

    public override void setStartDisaster(bool isStartTimer = false, int timeWork = 10) {

        base.setStartDisaster(isStartTimer, timeWork);

		ClassAchievements.MakeAchiByName (ClassAchievements.USE_FLOOD);
    }

    IEnumerator waitTestIsClickOnIcon () {
		yield return new WaitForFixedUpdate();
        
      	if ((isActivate) && (!isStartWater)) {
			startWater();
		} 
    }

    void startWater () {

        setStartDisaster();

        // The marker is nulled after destroying it, so setDeactivate and destroy skip it later.
        Destroy(cloneWaterLine);

        cloneWaterLine = null;

        cloneWater = Instantiate(water, new Vector3(0, 0, 0), Quaternion.identity);
    
        isStartWater = true;

        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);

        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);

        //call on the water fall to the bottom
        NotificationCenter.getI.addCallback(ClassWaterDisaster.WATER_OVER, waterHasOver);

        NotificationCenter.getI.addCallback(ClassWaterDisaster.WATER_MAX, waterHasMax);
    }

    void waterHasMax (object sender) {
        NotificationCenter.getI.removeCallback(ClassWaterDisaster.WATER_MAX, waterHasMax);

        // The water object stays in place. Only the icon is deactivated.
        setDeactivate();
    }
    //вызывается из класса ClassWaterDisaster
    void waterHasOver (object sender) {
        NotificationCenter.getI.removeCallback(ClassWaterDisaster.WATER_OVER, waterHasOver);
       
		isStartWater = false;

        GameObject[] arrAllEggs = GameObject.FindGameObjectsWithTag("egg");

        foreach (GameObject c in arrAllEggs) {
            // SendMessage with default options reports an error if no receiver exists, so every
            // egg-tagged object needs a stopActionWater method.
            c.SendMessage("stopActionWater");
        }
       
        setDisasterOver();
    }

    public override void setDisasterOver () {
        base.setDisasterOver();    
    }

    public override void setDeactivateByStartedOtherDisaster (ClassBaseIconDisaster classObjectStartedDisaster) {
    }

    public override void setDeactivate () {

        base.setDeactivate();

        // WATER_OVER is not removed here, so after a deactivation at maximum level, waterHasOver
        // still runs and marks the disaster over.
        NotificationCenter.getI.removeCallback(ClassWaterDisaster.WATER_MAX, waterHasMax);

        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);

        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);

        pauseClick = 0;

        if (cloneWaterLine != null) {
            Destroy(cloneWaterLine);
        }
    }

    public override void stop() {
        base.stop();
        
        // Requires startWater to have run, since cloneWater is created only there.
        cloneWater.GetComponent<ClassWaterDisaster>().setCoursDown();

        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);

        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);
    }

    void removeListeners() {
        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDownToStart);

        NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, startListenerMouseDownToStartDisaster);

        NotificationCenter.getI.removeCallback(ClassWaterDisaster.WATER_OVER, waterHasOver);

        NotificationCenter.getI.removeCallback(ClassWaterDisaster.WATER_MAX, waterHasMax);
       
    }  
    
    /// <summary>
    /// Removes all four listeners and any remaining water or marker objects.
    /// </summary>
    public override void destroy() {
        removeListeners();

        if (cloneWater != null) Destroy(cloneWater);
        if (cloneWaterLine != null) Destroy(cloneWaterLine);    

        base.destroy();
    }
}
