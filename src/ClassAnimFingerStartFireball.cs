/// <summary>
/// The ball-lightning finger's animation. Its events stop it at each step (stopAnimate) and the
/// finger continues it when the step is done.
/// </summary>
public class ClassAnimFingerStartFireball : ClassBaseAnimation {

	public void continueAnim () {
		playAnimate ();
	}
}
