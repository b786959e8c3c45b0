/*
 * Epidemic disaster icon. Activation sets the static IsActivateEpidem flag and subscribes to egg
 * press, egg release and epidemic-egg selection. Presses and releases are forwarded to the
 * sender's Egg, or ClassEggGood, component. Selecting an epidemic egg starts the disaster, drops
 * the listeners and marks the disaster over in the same call.
 */
using UnityEngine;

public class ClassIconEpidemDisaster : ClassBaseIconDisaster
{
    public static bool IsActivateEpidem;

    public override void Start() {
        base.Start();
        // The English name is saved before nameDisaster is replaced by the localized text.
        nameDisaster = "EPIDEMIC";
        nameDisasterEnglish = nameDisaster;
        nameDisaster = "疫情";
    }

    public override void setActivate() {
        base.setActivate();

        IsActivateEpidem = true;

        NotificationCenter.getI.addCallback(EggEpidem.EGG_EPIDEM_SELECTED, eggEpidemSelected);

        NotificationCenter.getI.addCallback(Egg.EGG_MOUSE_DOWN, eggMouseDown);
        NotificationCenter.getI.addCallback(Egg.EGG_MOUSE_UP, eggMouseUp);
    }

    void eggMouseDown(object sender) {

        Egg cEgg = (sender as GameObject).GetComponent<Egg>();
        // ClassEggGood is assigned to an Egg variable, so it derives from Egg. It serves as a
        // fallback when the object has no Egg component.
        if (cEgg == null)    cEgg = (sender as GameObject).GetComponent<ClassEggGood>();
        if (cEgg != null)   cEgg.prepareEpidemDisaster();
    }

    void eggMouseUp(object sender) {
        Egg cEgg = (sender as GameObject).GetComponent<Egg>();
        if (cEgg == null) cEgg = (sender as GameObject).GetComponent<ClassEggGood>();
        if (cEgg != null) cEgg.createAreaEpidemFromMouse();
    }

    void eggEpidemSelected(object sender) {
        setStartDisaster();

        removeListeners();

        setDisasterOver();
    }

    public override void setStartDisaster(bool isStartTimer = false, int timeWork = 10) {
        
        base.setStartDisaster(isStartTimer, timeWork);

        // The flag stays true only between activation and the actual start.
        IsActivateEpidem = false;
		ClassAchievements.MakeAchiByName (ClassAchievements.USE_EPIDEMIC);
    }

    void removeListeners() {
        NotificationCenter.getI.removeCallback(EggEpidem.EGG_EPIDEM_SELECTED, eggEpidemSelected);

        NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_DOWN, eggMouseDown);
        NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_UP, eggMouseUp);
    }

    /// <summary>
    /// Left empty, so another disaster starting never deactivates the epidemic.
    /// </summary>
    public override void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster) {

    }

    public override void setDeactivate() {

        base.setDeactivate();

        IsActivateEpidem = false;

        // Listeners are removed so that eggs stop reacting after deactivation.
        removeListeners();
    }

    public override void destroy() {
        removeListeners();
        base.destroy();
    }
}
