/*
 * Drives the half-transparent copy during a sideways drag. Start stores the grab offset and the
 * start x, then finds left and right limits and calls createArea. FixedUpdate moves the copy to
 * the pointer x (or lookingObject) plus that offset, clamped to the limits, and stores the result
 * in newPosition. getDeltaPosition measures how far that is from the start x.
 */
using UnityEngine;

public class ClassTempGroundTectonic : ClassBaseTempGroundTectonic {

    private float limitXLeft;
    private float limitXRight;
	private float startPosX;

	public ClassFingerMoveGround lookingObject;

	override public void Start() {
        base.Start();
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (lookingObject != null)
			mousePos = lookingObject.transform.position;
		// Keeps the grab offset: with the copy at x 3 and the pointer at 2.5, deltaPos is 0.5, so
		// the copy stays 0.5 right of the pointer.
		deltaPos = transform.position.x - mousePos.x;

		startPosX = transform.position.x;
        height = render.bounds.size.y;
        width = render.bounds.size.x;

        objGroundClass = mainGround.GetComponent<ClassGround>();

		
		posGround = mainGround.transform.position;

		findLimistLeftRight();

		createArea();

    }

    /// <summary>
    /// Limits come from the ground's limit objects when set; otherwise from a horizontal collider
    /// scan toward the screen edge.
    /// </summary>
    private void findLimistLeftRight() {
        // The scanned band is the copy's height shrunk by delta at each end and clamped to the
        // screen.
        float maxUp = transform.position.y + height / 2 - delta;
        float downDown = transform.position.y - height / 2 + delta;

        if (downDown < -worldScreenSize.y)
            downDown = -worldScreenSize.y;

        if (maxUp > worldScreenSize.y)
            maxUp = worldScreenSize.y;


        if (objGroundClass.limitTectonicLeft != null) {
            limitXLeft = objGroundClass.limitTectonicLeft.transform.position.x + width / 2 + delta;
        }
        else {
            // With nothing hit, the limit lets the copy go up to half its width past the left
            // screen edge.
            limitXLeft = -worldScreenSize.x - width / 2 + delta;
            float colX = getColliderX(-worldScreenSize.x, maxUp, downDown);
            // A hit only counts when it lies inside the screen; the copy then stops width/2 plus
            // delta from the obstacle.
            if (colX > -worldScreenSize.x)
                limitXLeft = colX + width / 2 + delta;
        }

        if (objGroundClass.limitTectonicRight != null) {
            limitXRight = objGroundClass.limitTectonicRight.transform.position.x - width / 2 - delta;
        }
        else {
            limitXRight = worldScreenSize.x + width / 2 - delta;
            float colX = getColliderX(worldScreenSize.x, maxUp, downDown);
            if (colX < worldScreenSize.x)
                limitXRight = colX - width / 2 - 0.05f;
        }
    }

    /// <summary>
    /// Casts horizontal lines from the copy's x to endLookingPositionX at y values from upY down to
    /// downY, and returns the x of the nearest hit found.
    /// </summary>
    private float getColliderX(float endLookingPositionX, float upY, float downY) {
        float curDist = float.MaxValue;
        float curY = upY;
        float returnPosX = endLookingPositionX;
        while (true) {
            Vector2 posFrom = new Vector2(transform.position.x, curY);
            Vector2 posTo = new Vector2(endLookingPositionX, curY);
            RaycastHit2D[] hits = Physics2D.LinecastAll(posFrom, posTo);
            foreach(RaycastHit2D t in hits) {
                GameObject obj = t.collider.gameObject;
                if (obj != mainGround) {
					// Only rock, ground or ship colliders other than the dragged ground block
					// movement.
					if (obj.tag == "rock" || obj.tag == "ground" || obj.tag == "ship") {

                        float dist = Vector2.Distance(posFrom, t.point);
                        if (dist < curDist) {
                            returnPosX = t.point.x;
                            curDist = dist;
                        }
                        // LinecastAll returns hits ordered by distance, so the first qualifying
                        // hit is the nearest on that line.
                        break;
                    }
                }
            }
            if (curY == downY)
                break;
            // Steps down by stepTestLimits and clamps the last line to downY. With upY 3, downY -3
            // and step 50, only y 3 and y -3 are tested.
            curY -= stepTestLimits;
            if (curY < downY)
                curY = downY;
        }
        return returnPosX;
    }

	public float getDeltaPosition() {
		return (Mathf.Abs(startPosX - newPosition.x));
	}
    void FixedUpdate() {

		// Limits are recomputed every physics step only when requested, because each pass casts
		// several lines.
		if (isTestLimitsInUpdate)
			findLimistLeftRight();

		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (lookingObject != null)
			mousePos = lookingObject.transform.position;
		mousePos.x += deltaPos;

		newPosition = new Vector2(mousePos.x, transform.position.y);
        // Example: limits -2 to 3, pointer 5 and offset -0.5 give 4.5, clamped to 3.
        newPosition.x = Mathf.Clamp(newPosition.x, limitXLeft, limitXRight);
        transform.position = newPosition;
    }

	void OnDestroy () {
		lookingObject = null;
	}
}
