/// <summary>
/// The moving-ground finger's animation. Its events stop it at each step (stopAnimate) and the
/// finger continues it when the step is done.
/// </summary>
public class ClassAnimFingerMoveGround : ClassBaseAnimation {

	public void continueAnim () {
		playAnimate ();
	}
}
