/*
 * Lets the player drag a ground piece sideways to start a tectonic shift on that ground.
 * setActivate subscribes to ground mouse-down. mouseDown builds a half-transparent
 * ClassTempGroundTectonic copy of the pressed ground that follows the pointer, then subscribes to
 * mouse-up. startTectonic checks how far the copy was dragged. For a real press moved at least
 * 0.1, it hands the new position to ClassGroundTectonic, starts the disaster and waits for
 * TECTONIC_OVER. groundTectonic, objectTempGround and isVirtualMouseEvent carry state between
 * these callbacks, and deactivation, stop and destroy remove the listeners.
 */
using UnityEngine;

public class ClassTectonicDisaster : ClassBaseIconDisaster {

	public GameObject groundTectonic;
	public bool isTestLimitsInUpdate = false;
	private ClassTempGroundTectonic objectTempGround;
	public GameObject shtrih;
	public ClassFingerMoveGround lookingObjectForTempGround;
	private bool isVirtualMouseEvent;
	public float stepTestLimits = 50;

    override public void Start() {
        base.Start();
        // nameDisasterEnglish takes the first value before nameDisaster is replaced with the
        // display string, so the two names differ afterwards.
        nameDisaster = "TECTONIC SHIFT";
        nameDisasterEnglish = nameDisaster;
        nameDisaster = "构造转变";
    }

    public override void setActivate() {
        base.setActivate();
        // Only the press is listened to here; mouse-up is subscribed per press inside mouseDown.
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_DOWN, mouseDown);
    }

	/// <summary>
	/// The sender is the pressed ground's GameObject, and it becomes the ground every later step of
	/// this disaster acts on.
	/// </summary>
	void mouseDown(object sender) {
		groundTectonic = (GameObject)sender;
		// A generated (virtual) press drives the copy from lookingObjectForTempGround instead of
		// the pointer and never starts the shift on release.
		isVirtualMouseEvent = groundTectonic.GetComponent<ClassGround>().isGenerateMouse;
		// For a real press the finger hint is hidden while dragging; startTectonic shows it again
		// if the drag is too short.
		if (!isVirtualMouseEvent)
			if (lookingObjectForTempGround != null)
				lookingObjectForTempGround.gameObject.SetActive(false);
		// Any copy left from an earlier press is destroyed first, so at most one copy exists.
		if (objectTempGround != null) {
			Destroy(objectTempGround.gameObject);
			objectTempGround = null;
		}
        GameObject temp = new GameObject("tempGround");
        temp.transform.position = groundTectonic.transform.position;
        SpriteRenderer renderAfter = groundTectonic.GetComponent<SpriteRenderer>();
        SpriteRenderer render = temp.AddComponent<SpriteRenderer>();
        render.sprite = renderAfter.sprite;
        // Order 100 on the "areaGround" layer makes the copy sort above lower orders on that
        // layer.
        render.sortingLayerName = "areaGround";
        render.sortingOrder = 100;
        render.material = Resources.Load("Comic Sans MS", typeof(Material)) as Material;
        // The material's alpha is set to 0.6 so the original ground stays visible under the copy.
        Color col = render.material.color;
        col.a = 0.6f;
        render.material.color = col;
        objectTempGround = temp.AddComponent<ClassTempGroundTectonic>();
        objectTempGround.mainGround = groundTectonic;
        // These fields are set right after AddComponent, before the copy's Start runs, so its
        // limit search in Start already sees them.
        objectTempGround.isTestLimitsInUpdate = isTestLimitsInUpdate;
        objectTempGround.stepTestLimits = stepTestLimits;
		objectTempGround.shtrih = shtrih;
		if (isVirtualMouseEvent)
			objectTempGround.lookingObject = lookingObjectForTempGround;
		// Other running disasters are deactivated as soon as a drag begins, not only when the
		// shift starts.
		ClassIconController.IconController.deactivateAllWorkedDisasters(this.gameObject);

		NotificationCenter.getI.addCallback(ClassGround.MOUSE_UP,startTectonic);
	}

	void startTectonic(object sender) {
        // A drag below 0.1 counts as a tap, for example from x 2.00 to 2.05 gives 0.05, and no
        // shift starts.
        if (objectTempGround.getDeltaPosition() >= 0.1f) {
			if (!isVirtualMouseEvent) {
				groundTectonic.GetComponent<ClassGroundTectonic>().createTectonic(objectTempGround.newPosition);
				setStartDisaster();
				ClassPicFon.PicFon.setStartSwing();
				// Mouse-down is dropped so no new drag can begin while this shift runs;
				// TECTONIC_OVER ends it.
				NotificationCenter.getI.removeCallback(ClassGround.MOUSE_DOWN, mouseDown);
				NotificationCenter.getI.addCallback(ClassGroundTectonic.TECTONIC_OVER,overTectonic);
			}
		}
		else {
			if (!isVirtualMouseEvent) {
				if (lookingObjectForTempGround != null) {
					lookingObjectForTempGround.gameObject.SetActive(true);
					lookingObjectForTempGround.iconSelected(this);
				}
			}
		}
        // The copy is destroyed and mouse-up unsubscribed on every release, whichever branch ran.
        Destroy(objectTempGround.gameObject);
        objectTempGround = null;
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_UP, startTectonic);
    }

	public override void setStartDisaster(bool isStartTimer = false,int timeWork = 10) {
		base.setStartDisaster(isStartTimer, timeWork);
		ClassAchievements.MakeAchiByName(ClassAchievements.USE_TECTONIC_H);
	}

	void overTectonic(object sender) {
		// Only the end event from the ground this disaster moved is handled.
		if (groundTectonic == sender as GameObject) {
			NotificationCenter.getI.removeCallback(ClassGroundTectonic.TECTONIC_OVER, overTectonic);
			if (isStarted)
				setDeactivate();
		}
	}

	override public void setTimer0() {
		base.setTimer0();
		// After the base timer handling, the running shift on the stored ground is cancelled.
		groundTectonic.GetComponent<ClassGroundTectonic>().cancelTectonicDisaster();
	}

	override public void stop() {
		base.stop();
		removeListeners();
		setDisasterOver();
	}
	/// <summary>
	/// Deactivates this disaster only when the started one is of a listed kind that touches the
	/// same ground.
	/// </summary>
	override public void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster) {

		if (classObjectStartedDisaster is ClassLandDisaster ||
			classObjectStartedDisaster is ClassSeismaDisaster ||
            classObjectStartedDisaster is ClassTectonicDisaster ||
            classObjectStartedDisaster is ClassTectonicDisasterUpDown) {

            // The three kinds with a ground field must act on groundTectonic, or nothing happens;
            // a listed kind without such a field goes straight to the base.
            ClassLandDisaster classLandDisaster = classObjectStartedDisaster as ClassLandDisaster;
			if (classLandDisaster != null)
				if (classLandDisaster.curGround != groundTectonic)
					return;

            ClassTectonicDisaster classTectonicDisaster = classObjectStartedDisaster as ClassTectonicDisaster;
            if (classTectonicDisaster != null)
                if (classTectonicDisaster.groundTectonic != groundTectonic)
                    return;

            ClassTectonicDisasterUpDown classTectonicDisasterUpDown = classObjectStartedDisaster as ClassTectonicDisasterUpDown;
            if (classTectonicDisasterUpDown != null)
                if (classTectonicDisasterUpDown.groundTectonic != groundTectonic)
                    return;

            base.setDeactivateByStartedOtherDisaster(classObjectStartedDisaster);
		}
	}
	override public void setDeactivate() {
		// Swing and the ground shift are stopped only if the disaster had started; a pending copy
		// is removed in any case.
		if (isStarted) {
			NotificationCenter.getI.removeCallback(ClassGroundTectonic.TECTONIC_OVER, overTectonic);

			ClassPicFon.PicFon.setStopSwing();
			groundTectonic.GetComponent<ClassGroundTectonic>().cancelTectonicDisaster();
		}
        if (objectTempGround != null) {
            Destroy(objectTempGround.gameObject);
            objectTempGround = null;
        }
        base.setDeactivate();
		removeListeners();
	}

	void removeListeners() {
		NotificationCenter.getI.removeCallback(ClassGroundTectonic.TECTONIC_OVER, overTectonic);
		NotificationCenter.getI.removeCallback(ClassGround.MOUSE_DOWN, mouseDown);
		NotificationCenter.getI.removeCallback(ClassGround.MOUSE_UP, startTectonic);
	}
	public override void destroy() {
		// The hint reference is cleared before listeners go, so no later callback reaches it.
		lookingObjectForTempGround = null;
		removeListeners();
		base.destroy();
	}
}
