using UnityEngine;

/// <summary>
/// Base of the tutorial fingers. It waits hidden, and startFirstAfterWait runs timeWaitFirst
/// seconds after Start. It is shown when its icon (iconDisaster; any icon when none is set) is
/// selected, and hidden when that icon is unselected or its disaster starts.
/// </summary>
public class ClassFingerStart : MonoBehaviour {

	public GameObject iconDisaster;
	public float timeWaitFirst = 1f;

	public virtual void Start () {
		NotificationCenter.getI.addCallback (ClassBaseIconDisaster.DISASTER_SELECTED, disasterSelected);
		NotificationCenter.getI.addCallback (ClassBaseIconDisaster.DISASTER_UNSELECTED, disasterUnselected);
		NotificationCenter.getI.addCallback (ClassBaseIconDisaster.DISASTER_START, disasterStarted);
		Invoke ("startFirstAfterWait", timeWaitFirst);
		gameObject.SetActive (false);
	}

	public virtual void startFirstAfterWait () {
	}

	private bool isOwnIcon (Object sender) {
		return iconDisaster == null || sender == iconDisaster;
	}

	private void disasterSelected (Object sender) {
		if (isOwnIcon (sender)) {
			iconSelected (sender);
		}
	}

	private void disasterUnselected (Object sender) {
		if (isOwnIcon (sender)) {
			iconUnselected (sender);
		}
	}

	private void disasterStarted (Object sender) {
		if (isOwnIcon (sender)) {
			gameObject.SetActive (false);
		}
	}

	public virtual void iconSelected (object sender) {
		gameObject.SetActive (true);
	}

	public virtual void iconUnselected (object sender) {
		gameObject.SetActive (false);
	}

	void OnDestroy () {
		NotificationCenter.getI.removeCallback (ClassBaseIconDisaster.DISASTER_SELECTED, disasterSelected);
		NotificationCenter.getI.removeCallback (ClassBaseIconDisaster.DISASTER_UNSELECTED, disasterUnselected);
		NotificationCenter.getI.removeCallback (ClassBaseIconDisaster.DISASTER_START, disasterStarted);
	}
}
