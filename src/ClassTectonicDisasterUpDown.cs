/*
 * Lets the player drag a ground piece up or down to start a tectonic lift on that ground. It works
 * like the sideways shift, but uses ClassTempGroundTectonicUpDown and ClassGroundTectonicUpDown.
 * setActivate subscribes to mouse-down, and mouseDownOnGround builds a half-transparent copy of
 * the pressed ground and subscribes to mouse-up. mouseUp starts the lift when a real press moved
 * the copy at least 0.1 vertically, then waits for TECTONIC_UPDOWN_OVER. Two per-ground flags from
 * ClassGround are handed to the copy to restrict downward or upward movement.
 */
using UnityEngine;

public class ClassTectonicDisasterUpDown : ClassBaseIconDisaster {

	/// <summary>
	/// Public static so other code can use the same name that Start assigns to nameDisasterEnglish.
	/// </summary>
	public static string TECTONIC_LIFT = "TECTONIC LIFT";

	public GameObject groundTectonic;
    public bool isTestLimitsInUpdate = false;
    private ClassTempGroundTectonicUpDown objectTempGround;
    public GameObject shtrih;
    public ClassFingerMoveGround lookingObjectForTempGround;
    private bool isVirtualMouseEvent;
    public float stepTestLimits = 50;

    override public void Start() {
        base.Start();
        nameDisaster = TECTONIC_LIFT;
        nameDisasterEnglish = nameDisaster;
        // nameDisaster is replaced after nameDisasterEnglish has taken the constant.
        nameDisaster = "构造抬升";
    }

    public override void setActivate() {
        base.setActivate();
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_DOWN, mouseDownOnGround);
    }

	/// <summary>
	/// Virtual and public, unlike the sideways version, so it can be overridden or called directly
	/// with a ground object as sender.
	/// </summary>
	public virtual void mouseDownOnGround(object sender) {
		groundTectonic = (GameObject)sender;
		ClassGround classGround = groundTectonic.GetComponent<ClassGround>();
		// A generated press makes the copy follow lookingObjectForTempGround and keeps mouseUp
		// from starting the lift.
		isVirtualMouseEvent = classGround.isGenerateMouse;
		if (!isVirtualMouseEvent)
			if (lookingObjectForTempGround != null)
				lookingObjectForTempGround.gameObject.SetActive(false);
		// A copy left from an earlier press is removed so only one copy follows input.
		if (objectTempGround != null) {
			Destroy(objectTempGround.gameObject);
			objectTempGround = null;
		}
        GameObject temp = new GameObject("tempGround");
        temp.transform.position = groundTectonic.transform.position;
        SpriteRenderer renderAfter = groundTectonic.GetComponent<SpriteRenderer>();
        SpriteRenderer render = temp.AddComponent<SpriteRenderer>();
        render.sprite = renderAfter.sprite;
        render.sortingLayerName = "areaGround";
        render.sortingOrder = 100;
        render.material = Resources.Load("Comic Sans MS", typeof(Material)) as Material;
        // Alpha 0.6 lets the real ground show through the dragged copy.
        Color col = render.material.color;
        col.a = 0.6f;
        render.material.color = col;

        objectTempGround = temp.AddComponent<ClassTempGroundTectonicUpDown>();
        objectTempGround.mainGround = groundTectonic;
        // Set before the copy's Start runs, so its first limit search uses these values.
        objectTempGround.isTestLimitsInUpdate = isTestLimitsInUpdate;
        objectTempGround.stepTestLimits = stepTestLimits;
        objectTempGround.shtrih = shtrih;
        // These two ground flags let a ground forbid moving below its start or ignore the upper
        // limit; the copy reads them in its limit search.
        objectTempGround.isOffTectonicMoveDown = classGround.isOffTectonicMoveDown;
        objectTempGround.isIgnorLimitsUp = classGround.isIgnorLimitsUp;

		if (isVirtualMouseEvent)
            objectTempGround.lookingObject = lookingObjectForTempGround;
		// Starting a drag deactivates the other running disasters.
		ClassIconController.IconController.deactivateAllWorkedDisasters(this.gameObject);
		NotificationCenter.getI.addCallback(ClassGround.MOUSE_UP, mouseUp);
	}

    void mouseUp(object sender) {
        // Vertical travel under 0.1 is a tap: for example y -1.00 to -0.95 gives 0.05, so the hint
        // is shown again instead.
        if (objectTempGround.getDeltaPosition() >= 0.1f) {
            if (!isVirtualMouseEvent) {
                groundTectonic.GetComponent<ClassGroundTectonicUpDown>().createTectonicUpDown(objectTempGround.newPosition);
                setStartDisaster();
                ClassPicFon.PicFon.setStartSwing();
                // Further presses are ignored while the lift runs, until TECTONIC_UPDOWN_OVER
                // arrives.
                NotificationCenter.getI.removeCallback(ClassGround.MOUSE_DOWN, mouseDownOnGround);
                NotificationCenter.getI.addCallback(ClassGroundTectonicUpDown.TECTONIC_UPDOWN_OVER, overTectonic);
            }
        } else {
            if (!isVirtualMouseEvent) {
                if (lookingObjectForTempGround != null) {
                    lookingObjectForTempGround.gameObject.SetActive(true);
                    lookingObjectForTempGround.iconSelected(this);
                }
            }
        }

        // Mouse-up is unsubscribed before the copy is destroyed; both happen on every release.
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_UP, mouseUp);
        Destroy(objectTempGround.gameObject);
        objectTempGround = null;
    }

    public void overTectonic(object sender) {
        // Only the end event from this disaster's ground deactivates it, and only once it has
        // started.
        if (groundTectonic == sender as GameObject) {
            NotificationCenter.getI.removeCallback(ClassGroundTectonicUpDown.TECTONIC_UPDOWN_OVER, overTectonic);
            if (isStarted)
                setDeactivate();
        }
    }

	override public void setTimer0() {
        base.setTimer0();
        // After base timer handling, the lift on the stored ground is cancelled.
        groundTectonic.GetComponent<ClassGroundTectonicUpDown>().cancelTectonicUpDownDisaster();
	}

	override public void stop() {
		base.stop();

		removeListeners();
		setDisasterOver();
	}

    /// <summary>
    /// Same rule as the sideways shift: a listed kind with a ground field must share
    /// groundTectonic, otherwise this disaster keeps running.
    /// </summary>
    override public void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster) {

        if (classObjectStartedDisaster is ClassLandDisaster ||
            classObjectStartedDisaster is ClassSeismaDisaster ||
            classObjectStartedDisaster is ClassTectonicDisaster ||
            classObjectStartedDisaster is ClassTectonicDisasterUpDown) {

            ClassLandDisaster classLandDisaster = classObjectStartedDisaster as ClassLandDisaster;
            if (classLandDisaster != null)
                if (classLandDisaster.curGround != groundTectonic)
                    return;

            ClassTectonicDisaster classTectonicDisaster  = classObjectStartedDisaster as ClassTectonicDisaster;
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
		// Swing and the lift are stopped only for a started disaster; the copy is destroyed even
		// if it never started.
		if (isStarted) {
            NotificationCenter.getI.removeCallback(ClassGroundTectonicUpDown.TECTONIC_UPDOWN_OVER, overTectonic);

			ClassPicFon.PicFon.setStopSwing();
			groundTectonic.GetComponent<ClassGroundTectonicUpDown>().cancelTectonicUpDownDisaster();
		}
        if (objectTempGround != null) {
            Destroy(objectTempGround.gameObject);
            objectTempGround = null;
        }
        base.setDeactivate();
		removeListeners();
	}

	void removeListeners() {
        NotificationCenter.getI.removeCallback(ClassGroundTectonicUpDown.TECTONIC_UPDOWN_OVER, overTectonic);
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_DOWN, mouseDownOnGround);
		NotificationCenter.getI.removeCallback(ClassGround.MOUSE_UP, mouseUp);
	}
	/// <summary>
	/// Unlike the sideways version, lookingObjectForTempGround is kept here.
	/// </summary>
	public override void destroy() {
		removeListeners();
		base.destroy();
	}
}
