/*
 * Drives the half-transparent copy during a vertical drag. Start stores the grab offset and the
 * start y, then finds lower and upper limits and calls createArea. FixedUpdate moves the copy to
 * the pointer y (or lookingObject) plus the offset, clamped to the limits, and stores it in
 * newPosition for getDeltaPosition. Two flags set by the owner let a ground block downward
 * movement or drop the upper limit.
 */
using UnityEngine;

public class ClassTempGroundTectonicUpDown : ClassBaseTempGroundTectonic {

    private float limitYDown;
	private float limitYUp;
	private float startPosY;

	public ClassFingerMoveGround lookingObject;
	public bool isOffTectonicMoveDown;
	public bool isIgnorLimitsUp;

	override public void Start() {
        base.Start();
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (lookingObject != null)
			mousePos = lookingObject.transform.position;
		// Vertical grab offset, so the copy keeps its distance from the pointer while dragged.
		deltaPos = transform.position.y - mousePos.y;
		startPosY = transform.position.y;
		height = render.bounds.size.y;
		width = render.bounds.size.x;


		objGroundClass = mainGround.GetComponent<ClassGround>();

		posGround = mainGround.transform.position;

		findLimistUpDown();

		createArea();

    }

	private void findLimistUpDown() {
		// The scanned span is the copy's width, clamped to the screen.
		float rightPosX = transform.position.x + width / 2;
		float leftPosX = transform.position.x - width / 2;

		if (leftPosX < -worldScreenSize.x)
			leftPosX = -worldScreenSize.x;
		
		if (rightPosX > worldScreenSize.x)
			rightPosX = worldScreenSize.x;


		// With isOffTectonicMoveDown the lower limit is the start y, so the copy can only move up.
		if (isOffTectonicMoveDown)
			limitYDown = startPosY;
		else
		if (objGroundClass.limitTectonicDown != null) {
			limitYDown = objGroundClass.limitTectonicDown.transform.position.y + height / 2 + delta;
		}
		else {
			// With no hit, the copy may sink until its top is delta above the screen's bottom
			// edge.
			limitYDown = -worldScreenSize.y - height / 2 + delta;
			float colY = getColliderY(-worldScreenSize.y, rightPosX, leftPosX);
			if (colY > -worldScreenSize.y)
				limitYDown = colY + height / 2 + delta;
		}

        // 999 as the upper limit leaves upward movement effectively unclamped.
        if (isIgnorLimitsUp)
            limitYUp = 999;
        else
        if (objGroundClass.limitTectonicUp != null) {
            limitYUp = objGroundClass.limitTectonicUp.transform.position.y - height / 2 - delta;
        }
        else {
            // A ground whose bottom already lies below the screen may rise only to roughly the
            // screen bottom. For example, screen half-height 5, height 4 and ground y -4 put the
            // bottom at -6, so the limit is -3 minus delta.
            if (posGround.y - height / 2 < -worldScreenSize.y) {
                limitYUp = -worldScreenSize.y + height / 2 - delta;
            }
            else
                limitYUp = worldScreenSize.y - height / 2 - delta;

            // A hit inside the screen overrides the edge limit and stops the copy 0.05 below the
            // obstacle.
            float colY = getColliderY(worldScreenSize.y, rightPosX, leftPosX);
            if (colY < worldScreenSize.y)
                limitYUp = colY - height / 2 - 0.05f;
        }
    }


	/// <summary>
	/// Casts vertical lines from the copy's y to endLookingPositionY at x values from rightX to
	/// leftX, and returns the y of the nearest hit.
	/// </summary>
	private float getColliderY(float endLookingPositionY, float rightX, float leftX) {
        float curDist = float.MaxValue;
        float curX = rightX;
        float returnPosY = endLookingPositionY;
        while(true) {
            Vector2 posFrom = new Vector2(curX, transform.position.y);
            Vector2 posTo = new Vector2(curX, endLookingPositionY);
            RaycastHit2D[] hits = Physics2D.LinecastAll(posFrom, posTo);
            foreach (RaycastHit2D t in hits) {
                GameObject obj = t.collider.gameObject;
                if (obj != mainGround)
                    if (obj.tag == "rock" || obj.tag == "ground" || obj.tag == "ship") {

                        float dist = Vector2.Distance(posFrom, t.point);
                        if (dist < curDist) {
                            returnPosY = t.point.y;
                            curDist = dist;
                        }
                        // The first qualifying hit is the nearest on that line, because
                        // LinecastAll orders hits by distance.
                        break;
                    }
            }
            if (curX == leftX)
                break;
            // Steps left by stepTestLimits, with the final line clamped exactly to leftX so the
            // loop ends.
            curX -= stepTestLimits;
            if (curX < leftX)
                curX = leftX;
        }
        return returnPosY;
    }

    public float getDeltaPosition() {
		return (Mathf.Abs(startPosY - newPosition.y));
	}

	void FixedUpdate() {

		if (isTestLimitsInUpdate)
			findLimistUpDown();

		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (lookingObject != null)
			mousePos = lookingObject.transform.position;
		mousePos.y += deltaPos;

		newPosition = new Vector2(transform.position.x,mousePos.y);
        // x stays fixed; only y follows input within the limits.
        newPosition.y = Mathf.Clamp(newPosition.y, limitYDown, limitYUp);
        transform.position = newPosition;
    }
}
