/*
 * Earthquake disaster icon. After activation, the first press on ground starts an earthquake on
 * that ground, starts the disaster and waits for SEISMA_OVER, which deactivates the icon if it is
 * still started. Deactivating a started earthquake cancels it on that ground. Of the other
 * disasters, only a starting landslide can deactivate it.
 */
using UnityEngine;

public class ClassSeismaDisaster : ClassBaseIconDisaster {

    GameObject groundSeisma;

    public override void Start() {
        base.Start();
        nameDisaster = "EARTHQUAKE";
        nameDisasterEnglish = nameDisaster;
        nameDisaster = "地震";
    }

    public override void setActivate() {
        base.setActivate();
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_DOWN, startSeisma);
    }

    void startSeisma(object sender) {
        // One-shot: the listener removes itself so later presses cannot start a second earthquake.
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_DOWN, startSeisma);

        groundSeisma = (GameObject)sender;
        groundSeisma.GetComponent<ClassGroundSeisma>().createSeisma();

        setStartDisaster();

        NotificationCenter.getI.addCallback(ClassGroundSeisma.SEISMA_OVER, overSeisma);
    }

    void overSeisma(object sender) {
        NotificationCenter.getI.removeCallback(ClassGroundSeisma.SEISMA_OVER, overSeisma);
        // The check skips deactivation if the icon was already deactivated some other way.
        if (isStarted == true)
            setDeactivate();

    }

    public override void stop() {
        base.stop();

        removeListeners();

        setDisasterOver();
    }

    public override void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster) {
        // Any other disaster starting is ignored.
        if (!(classObjectStartedDisaster is ClassLandDisaster)) return;

        base.setDeactivateByStartedOtherDisaster(classObjectStartedDisaster);
    }

    public override void setDeactivate() {
        // Cancels only when started, since groundSeisma is set only in startSeisma.
        if (isStarted) {
            NotificationCenter.getI.removeCallback(ClassGroundSeisma.SEISMA_OVER, overSeisma);
            groundSeisma.GetComponent<ClassGroundSeisma>().cancelSeismaDisaster();
        }
        base.setDeactivate();
        removeListeners();
    }

    void removeListeners() {
        NotificationCenter.getI.removeCallback(ClassGroundSeisma.SEISMA_OVER, overSeisma); 
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_DOWN, startSeisma);
    }  

    public override void destroy() {
        removeListeners();
        base.destroy();    
    }
}
