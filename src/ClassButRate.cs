/*
 * Rate button: click sends the CLICK_RATE statistic with fromWhere, then calls
 * ClassLinks.ClickRate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ClassButRate : ClassBaseButton {
	public void click(){
		print("ClassButRate click");
		ClassLinks.SendStatistic(ClassLinks.CLICK_RATE, fromWhere);

		ClassLinks.ClickRate();
	}
}
