/*
 * On Awake, replaces the image's sprite with one loaded from Resources at folder plus the
 * device-specific name that ClassGameManager derives from the current sprite's name.
 */
using UnityEngine;
using UnityEngine.UI;

//Автовыбор картинки в зависимости от версии
public class ClassBaseAutoselectImage : MonoBehaviour {

	public string folder = string.Empty;
	public Image ImageAutoSelect;

	void Awake () {
		string oldName = ImageAutoSelect.sprite.name;
		ImageAutoSelect.sprite = Resources.Load<Sprite>(folder + ClassGameManager.Instance.getRealNameImageForDevice(oldName));
	}
}
