/*
 * Landslide disaster icon. Activation spawns a hidden cutting marker, shared through the static
 * cloneNozh, and subscribes to ground mouse events. Entering or pressing a ground piece makes it
 * current, scales the marker to fit it and shows it. Moving over the ground slides the marker
 * along x within the piece's edges. Releasing while the marker is visible creates the rift on the
 * current ground and starts the disaster. Then, on CREATE_RAZLOM, the icon deactivates. Each
 * ground handler returns early once the disaster has started.
 */
using UnityEngine;

public class ClassLandDisaster : ClassBaseIconDisaster {

    public GameObject           nozh;
    /// <summary>
    /// Half-width of the scaled marker. moveNozh uses it to keep the marker inside the ground's
    /// edges.
    /// </summary>
    public static float         nozhHalfWidth;

    public static GameObject    cloneNozh;   
    public GameObject           curGround;

    public static string        NOZH_SHOW = "NOZH_SHOW";

    /// <summary>
    /// upGround creates a rift only while this is true.
    /// </summary>
    private bool        isNozhVisible;

    public override void Start() {
        base.Start();
        nameDisaster = NAME_DISASTER_LANDSLIDE;
        nameDisasterEnglish = nameDisaster;
        nameDisaster = "滑坡";
    }

    public override void setActivate() {
        base.setActivate();
        
        cloneNozh = Instantiate(nozh, transform.position, transform.rotation);

        hideNozh();

        NotificationCenter.getI.addCallback(ClassGround.MOUSE_DOWN, downGround);
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_ENTER, enterGround);
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_EXIT, exitGround);
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_OVER, overGround);
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_UP, upGround);

    }

    public override void setStartDisaster(bool isStartTimer = false, int timeWork = 10) {

        // Prevents a second start, and with it a second achievement call.
        if (isStarted == true) return;

		base.setStartDisaster (isStartTimer, timeWork);

		ClassAchievements.MakeAchiByName (ClassAchievements.USE_LANDSLIDE);
    }

    public override void setDeactivate() {
        base.setDeactivate();

        Destroy(cloneNozh);
        cloneNozh = null;

        removeListeners();

        // A started landslide is cancelled on the current ground, so curGround must still be set
        // at this point.
        if (isStarted == true) {
            curGround.GetComponent<ClassGroundRazlom>().cancelRazlom();
        }
    }

    public override void stop() {
        base.stop();
        // Stopping also marks the disaster over.
        setDisasterOver();
    }

    void downGround(object sender) {
        if (isStarted == true) return;
        changeGround(sender);

        showNozh();
    }

    void enterGround(object sender) {
        if (isStarted == true) return;
        changeGround(sender);

        showNozh();
    }

    void exitGround(object sender) {
        if (isStarted == true) return;
        // Clearing the ground stops moveNozh. Hiding the marker makes upGround ignore the release.
        curGround = null;

        hideNozh();
    }

    void overGround(object sender) {
        if (isStarted == true) return;
        changeGround(sender);

        moveNozh();
    }

    void upGround(object sender) {
        if (isStarted == true) return;
        // Requires a visible marker, so a release without a prior enter or press on ground does
        // nothing.
        if (isNozhVisible) {
            curGround.GetComponent<ClassGroundRazlom>().createRazlom();

            removeListeners();

            setStartDisaster();

            NotificationCenter.getI.addCallback(ClassGroundRazlom.CREATE_RAZLOM, razlomHasCreated);
        }
    }

    void razlomHasCreated (object sender) {
        NotificationCenter.getI.removeCallback(ClassGroundRazlom.CREATE_RAZLOM, razlomHasCreated);

        setDeactivate();
    }

    public virtual void changeGround(object g) {

        if (isStarted == true) return;

        // Size is computed again only when the ground changes.
        if (curGround != (GameObject)g) {
            curGround = (GameObject)g;

            // Scale is reset to 1 before measuring, so the ratios below are taken from the
            // marker's unscaled size; the marker is made active, as an inactive one has no bounds.
            cloneNozh.transform.localScale = new Vector3(1, 1, 0);
            cloneNozh.SetActive(true);

            float yGround = curGround.GetComponent<ClassGroundRazlom>().spriteRender.bounds.extents.y;
            float xGround = curGround.GetComponent<ClassGroundRazlom>().spriteRender.bounds.extents.x;

            float yNozh = cloneNozh.GetComponent<Renderer>().bounds.extents.y;
            float xNozh = cloneNozh.GetComponent<Renderer>().bounds.extents.x;

            // Example: ground extents (2, 0.5) and unscaled marker extents (0.4, 1) give deltaY
            // 0.5 and deltaX 5. deltaX is clamped to 1, so the scale is (1, 0.5): the marker
            // matches the ground's height but never grows wider than the prefab.
            float deltaY = yGround / yNozh;
            float deltaX = xGround / xNozh;

            if (deltaX > 1) deltaX = 1;

            cloneNozh.transform.localScale = new Vector3(deltaX, deltaY, 0);

            // The marker stays hidden until showNozh enables the renderer again. The half-width is
            // read from the scaled marker.
            cloneNozh.GetComponent<Renderer>().enabled = false;
            nozhHalfWidth = cloneNozh.GetComponent<Renderer>().bounds.extents.x;
        }
    }

    public void moveNozh() {

        if (isStarted == true) return;
        if (isNozhVisible && curGround != null) {
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 v = new Vector3(mousePos.x, curGround.transform.position.y, 0);
            // Example: ground at x 0 with groundHalfWidth 2 and nozhHalfWidth 0.4 allows x from
            // -1.6 to 1.6. A mouse at x 3 puts the marker at 1.6, at the ground's y.
            float xLeft = curGround.transform.position.x - curGround.GetComponent<ClassGroundRazlom>().groundHalfWidth + nozhHalfWidth;
            float xRight = curGround.transform.position.x + curGround.GetComponent<ClassGroundRazlom>().groundHalfWidth - nozhHalfWidth;

            if (v.x < xLeft) v.x = xLeft;
            if (v.x > xRight) v.x = xRight;

            cloneNozh.transform.position = v;           
        }        
    }

    public void showNozh() {

        if (isStarted == true) return;

        isNozhVisible = true;
		cloneNozh.GetComponent<Renderer>().enabled = true;
		cloneNozh.SetActive(true);
    }

    /// <summary>
    /// Unlike showNozh, this has no started check, so the marker can be hidden at any time.
    /// </summary>
    public void hideNozh() {

        isNozhVisible = false;
		cloneNozh.GetComponent<Renderer>().enabled = false;
        cloneNozh.SetActive(false);
    }

    void removeListeners() {
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_DOWN, downGround);
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_ENTER, enterGround);
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_EXIT, exitGround);
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_OVER, overGround);
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_UP, upGround);

        // Also drops the rift-created callback, which upGround adds after the ground listeners are
        // removed.
        NotificationCenter.getI.removeCallback(ClassGroundRazlom.CREATE_RAZLOM, razlomHasCreated);
    } 

    public override void destroy() {
        if (cloneNozh != null) Destroy(cloneNozh);
        removeListeners();
        base.destroy();
    }
}
