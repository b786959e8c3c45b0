/*
 * Results panel that starts scaled to zero and inactive, then slides in from the right once
 * activated. Update counts frames: at 2 it restores the scale, records the placed position as the
 * center and jumps off-screen. At 30 it starts a tween back to that center. Subclasses shift this
 * timing through timerStart.
 */
using System.Collections;
using UnityEngine;

public class ClassSliderCompleteRight : ClassBaseGameObject {

	protected Vector3 startScale;
	protected int timerStart;
	protected Vector3 centerPos;
	protected float speedMove;

	public override void Start () {
		base.Start ();

		timerStart = 0;

		speedMove = 0.9f;
        // While inactive Update does not run, so the frame count starts only after other code
        // activates the panel.
        gameObject.SetActive(false);
	}

	void Awake() {
		startScale = transform.localScale;
		// Zero scale hides the panel until waitABit restores startScale.
		transform.localScale = new Vector3 (0, 0, 0);
	}

    public virtual Vector3 getPointOutOfScreen() {
		float width = GetComponent<RectTransform>().rect.size.x/100;

        // For example, a rect 400 wide gives width 4, placing the center 2 units past the right
        // edge.
        float trueX = worldScreenSize.x + width / 2;

        return new Vector3(trueX, transform.position.y, transform.position.z);
    }

	public void waitABit(){
		transform.localScale = startScale;
		centerPos = transform.position;
		transform.position = getPointOutOfScreen();
	}

	public void startMoveToCenter(){
		if (ClassFlags.IsKids) {
			return;
		}
		ClassLevelMenu.HideShowAllButtons (false);
		Hashtable hash = new Hashtable();
		hash.Add("position", centerPos);
		hash.Add("time", speedMove);
		hash.Add("looptype", iTween.LoopType.none);
		// ignoretimescale lets the slide play while the game is paused; iTween then sends the
		// stopedInCenter message to this object.
		hash.Add("ignoretimescale",true);
		hash.Add("oncomplete","stopedInCenter");
		iTween.MoveTo(gameObject, hash);
	}

	public virtual void clickPROMO(){
		ClassLinks.ClickPROMO ();
	}

	public override void removeFirstIfOutOfScreen() {
	}

	public override void Update() {
		base.Update ();

		timerStart++;
		if (timerStart == 2) {
			waitABit ();
		}

		if (timerStart == 30) {
			startMoveToCenter ();
		}
	}
}
