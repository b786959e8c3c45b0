/*
 * Manages the row of disaster icons and tracks which icons are free, selected or used up. One
 * fixed-update step after Start, every object tagged "disaster" is sorted by x position and laid
 * out in a row. Selecting an icon moves it from the sorted list to the selected list, and
 * unselecting moves it back. arrAllIcons holds every icon still in play and drives the layout.
 * When an icon is over, it leaves all three lists, the row is laid out again, and notifications
 * are posted, with DISASTERS_COUNT_OVER sent once none remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassIconController : ClassBaseGameObject
{

    public static string        DISASTERS_COUNT_OVER = "DISASTERS_COUNT_OVER";
    public static string        DISASTER_ACTION_FINISHED = "DISASTER_ACTION_FINISHED";

    /// <summary>
    /// Icons free to pick. The list starts in left-to-right order, and icons returned from
    /// selection are appended at its end.
    /// </summary>
    public ArrayList            arrSortedIconDisasters = new ArrayList();
    /// <summary>
    /// Selected icons. The Reverse in iconSelected puts the icon just added at index 0.
    /// </summary>
    public ArrayList            arrIconDisasterSelected = new ArrayList();
    /// <summary>
    /// Every icon still in play. sortedIconPosition lays out only this list, so icons removed by
    /// iconOver leave gaps that close up.
    /// </summary>
    public ArrayList            arrAllIcons = new ArrayList();
    public  static  int         coursVeter;

    private Rect                rectIcon;

    private float               yIconPos;
    private float               xStartIconPos;

    /// <summary>
    /// Static handle to the live controller. It is set in Start and cleared in destroy.
    /// </summary>
    public static ClassIconController IconController;

    /// <summary>
    /// World x just past the last icon slot plus a gap of 0.3 icon widths. sortedIconPosition
    /// writes it.
    /// </summary>
    public static float         RightXIcons;

    public override void Start() {
        base.Start();
        IconController = this;

        StartCoroutine(waitABit());
    }

    /// <summary>
    /// Waits one fixed-update step before collecting and sorting the tagged icons.
    /// </summary>
    IEnumerator waitABit() {
        yield return new WaitForFixedUpdate();
        firstSortedIconDisasters();
    }

    public GameObject getIcon(int ind) {
        // An index past the end is clamped to the last icon. For example, with 5 icons, index 9
        // returns index 4.
        if (ind > arrSortedIconDisasters.Count - 1) ind = arrSortedIconDisasters.Count - 1;

        return arrSortedIconDisasters[ind] as GameObject;
    }

    /// <summary>
    /// Selection sort by world x. Each pass finds the leftmost remaining icon and appends it to
    /// both lists. Because the comparison is strict, ties go to the icon found first. Starting xMin
    /// at int.MaxValue lets any real position win.
    /// </summary>
    void firstSortedIconDisasters() {

        GameObject[] arrIcons = GameObject.FindGameObjectsWithTag("disaster");

        ArrayList arrIconsCopy = new ArrayList();

        foreach (GameObject c in arrIcons) arrIconsCopy.Add(c);

        while (arrIconsCopy.Count > 0) {
            float        xMin = int.MaxValue;
            GameObject  curObj = null;

            foreach (GameObject c in arrIconsCopy) {
                if (c.transform.position.x < xMin) {
                    xMin = c.transform.position.x;
                    curObj = c;
                }
            }

            arrSortedIconDisasters.Add(curObj);
            arrAllIcons.Add(curObj);

            arrIconsCopy.Remove(curObj);
        }

        // World-space point of the top-right screen corner.
        Vector3 vScreen = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));               

        // The first icon's rect sizes every slot, so at least one tagged icon must exist at this
        // point.
        GameObject cObj = arrSortedIconDisasters[0] as GameObject;

        rectIcon = cObj.GetComponent<RectTransform>().rect;

		// Example: with a top y of 5 and an icon height of 1.2, yIconPos = 5 - 1 = 4. With a right
		// x of 9 and a width of 0.95, xStartIconPos = -9 + 1 = -8.
		yIconPos = vScreen.y - rectIcon.height / 1.2f;		
		xStartIconPos = -vScreen.x + rectIcon.width / 0.95f;

        sortedIconPosition(true);
    }

    public void iconSelected(object sender) {

        // The first selected icon whose disaster has not started goes back to the free list and is
        // deactivated. The break is required because changing an ArrayList inside its foreach
        // makes the enumerator throw.
        foreach (GameObject c in arrIconDisasterSelected) {
            ClassBaseIconDisaster cCls = c.GetComponent<ClassBaseIconDisaster>();
            if (cCls.isStarted == false) {
                arrIconDisasterSelected.Remove(c);
                arrSortedIconDisasters.Add(c);
                cCls.setDeactivate();
                break;
            }
        }

        arrSortedIconDisasters.Remove(sender);
        arrIconDisasterSelected.Add(sender);
        arrIconDisasterSelected.Reverse();

        // On every level number divisible by 4, including 0, the first selection calls loadAd(0).
        // The flag stops further calls while it stays true.
        if ((ClassLevelController.NumLevel % 4 == 0) && (ClassLevelController.isInterAdShowed == false)) {
            ClassLevelController.isInterAdShowed = true;
            ClassAdMobeReward.loadAd(0);
        }	        	
    }

    public void iconUnselected(object sender) {
        // Reverses a selection without deactivating the icon. That is left to the caller.
        arrIconDisasterSelected.Remove(sender);
        arrSortedIconDisasters.Add(sender);
    }

    /// <summary>
    /// Each started, selected icon other than the sender is asked to yield to the sender's
    /// disaster, and each subclass decides whether it does. Epidemic and flood ignore the request.
    /// Earthquake yields only to a landslide.
    /// </summary>
    public void deactivateAllWorkedDisasters(object sender) {
        foreach (GameObject c in arrIconDisasterSelected) {
            if (c != (sender as GameObject)) {
                ClassBaseIconDisaster cObjCls = c.GetComponent<ClassBaseIconDisaster>();
                if (cObjCls.isStarted) {
                    cObjCls.setDeactivateByStartedOtherDisaster((sender as GameObject).GetComponent<ClassBaseIconDisaster>());
                }
            }
        }
    }

    /// <summary>
    /// Slots step by 1.2 icon widths. Example: with width 1 and xStartIconPos -8, three icons go to
    /// -8, -6.8 and -5.6. xIndIcon then reaches 3.6 + 0.3, so RightXIcons is -4.1. isFast cuts the
    /// move time from 0.12 to 0.01.
    /// </summary>
    void sortedIconPosition(bool isFast = false) {
		float       xIndIcon = 0;
        float       timerMove = 0.12f;

        if (isFast) timerMove = 0.01f;

		foreach (GameObject c in arrAllIcons) {
			ClassBaseIconDisaster  cObjCls = c.GetComponent<ClassBaseIconDisaster>();

			cObjCls.startMoveTo(new Vector3(xStartIconPos + xIndIcon, yIconPos, 0), 
										timerMove, new Vector3(1, 0, 0));

			xIndIcon += rectIcon.width * 1.2f;
		}

        xIndIcon += rectIcon.width * 0.3f;

        RightXIcons = xStartIconPos + xIndIcon;
    }

    /// <summary>
    /// Same layout with tighter spacing of 1.1 widths. It leaves exceptIcon out of the row and does
    /// not update RightXIcons.
    /// </summary>
    void sortedSelectedIconPosition(GameObject exceptIcon = null) {
        float xIndIcon = 0;
        float timerMove = 0.12f;

        foreach (GameObject c in arrAllIcons) {
            if (c != exceptIcon) {
                ClassBaseIconDisaster cObjCls = c.GetComponent<ClassBaseIconDisaster>();

                cObjCls.startMoveTo(new Vector3(xStartIconPos + xIndIcon, yIconPos, 0),
                                            timerMove, new Vector3(1, 0, 0));

                xIndIcon += rectIcon.width * 1.1f;
            }
        }      
    }

    public void stopAllDisastersIfLevelPassed() {
        for (int i = 0; i < arrIconDisasterSelected.Count; i ++) {
            GameObject curObj = arrIconDisasterSelected[i] as GameObject;
            // Null entries are skipped, so only real selected icons get setTimer0.
            if (curObj != null) {
                curObj.GetComponent<ClassBaseIconDisaster>().setTimer0();
            }
        }
    }

    public bool getIsExistsWorkedDisaster() {
        // Reads the static ArrIconDisasterObjClass list rather than this controller's lists.
        foreach (ClassBaseIconDisaster c in ClassBaseIconDisaster.ArrIconDisasterObjClass) {
            if (c.isStarted) return true;
        }

        return false;
    }

    public void iconOver(object sender) {

        (sender as GameObject).GetComponent<ClassBaseIconDisaster>().isLive = false;

        if (arrAllIcons.Count == 0) return;

        arrIconDisasterSelected.Remove(sender);
        arrSortedIconDisasters.Remove(sender);
        arrAllIcons.Remove(sender);

        // The row is laid out again with the slower 0.12 timer, so the remaining icons slide
        // together.
        sortedIconPosition(false);

        if (arrAllIcons.Count == 0) NotificationCenter.getI.postNotification(DISASTERS_COUNT_OVER, gameObject);

        // Posted on every call. When the last icon goes, it follows DISASTERS_COUNT_OVER.
        NotificationCenter.getI.postNotification(DISASTER_ACTION_FINISHED, gameObject);
    }

    public override void destroy() {

        // Static fields outlive this instance, so they are reset here. Only the free list is
        // emptied.
        IconController = null;
        coursVeter = 0;

        while (arrSortedIconDisasters.Count > 0) arrSortedIconDisasters.RemoveAt(0);

        base.destroy();
    }
}
