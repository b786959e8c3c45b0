/*
 * Runs the title element of the menu. On start it picks which title graphic to show by a flag,
 * remembers its position for later toggling, sets a bounce easing and starts the menu music after
 * 1.2 seconds. It stores itself in the static NameMenu so the static PlayMusic can check that a
 * menu exists. It subscribes to the video-button notification, which moves the title between its
 * start position and the origin. destroy clears that static and removes the subscription before
 * the base teardown.
 */
using UnityEngine;
using UnityEngine.UI;



		public class ClassNameMenu : ClassBasePartStory
		{
				/*-------PUBLIC-------*/

				Vector3 startPos;
		
				public Canvas cnvs;
				public Image nameGame;
				public GameObject nameGameChine;
		
				public AudioClip soundMeteorStart;
				public AudioClip soundMeteorBoom;

		public static ClassNameMenu NameMenu;

				/*******************
	 * Старт
	 ********************/			 
				public override void Start ()
				{
						base.Start ();
						if (ClassFlags.IsXiaomi) {
								if (nameGameChine != null) {
										nameGameChine.SetActive (true);
								}
								
								if (nameGame != null) {
										nameGame.enabled = false;
								} 
						}
						 
						// Saved before any move, so buttonVideoMenuClicked can return the title
						// here after placing it at the origin.
						startPos = transform.position;

						easeType = iTween.EaseType.easeOutBounce;
			
						Invoke ("startSound", 1.2f);
			
			
						NameMenu = this;

						NotificationCenter.getI.addCallback(ClassButtonVideoMenu.ButtonVideoMenuClicked, new NotificationCenter.callback(buttonVideoMenuClicked));

				}

		/*******************
	 * Показать видео
	 ********************/				
		public virtual void buttonVideoMenuClicked(object e){
			// An exact y of 0 means the previous click put the title at the origin, so this click
			// restores startPos.
			if(transform.position.y == 0){
				transform.position = startPos;
			}else{
				transform.position = new Vector3(0, 0, 0);
			}
		}

				/*******************
		 * Получить Точку за пределами экрана
		 ********************/	

		public override Vector3 getPointOutOfScreen ()
		{
						RectTransform rTrans = GetComponent<RectTransform> ();
		
						Rect rec = rTrans.rect;
						Vector2 vecSize = rec.size;
						// The rect height in UI units is divided by 100, and the target y sits 1.2
						// times that above worldScreenSize.y; a height of 200 gives 2 * 1.2 = 2.4
						// above.
						float height = vecSize.y / 100;
						float newY = worldScreenSize.y + height * 1.2f;
						
						Vector3 pos = transform.position;
		
						return  new Vector3 (pos.x, newY, transform.position.z);
		}
		
		private void startSound ()
		{
				// Both branches play the same music; the stored value only alternates between 0
				// and 1 on each menu start.
				int curNum = PlayerPrefs.GetInt ("MNumMusMenu");
				if (curNum == 0) {
						PlayMusic ();
						PlayerPrefs.SetInt ("MNumMusMenu", 1);

				} else {
						PlayMusic ();
						PlayerPrefs.SetInt ("MNumMusMenu", 0);
				}
		}
		
		public static void PlayMusic ()
		{
				if (NameMenu != null) {
						ClassMusic.PlayMusicByName ("musMenu", 1, true);
				}
		}
		
		
				public override void destroy ()
		{
				NameMenu = null;
				NotificationCenter.getI.removeCallback(ClassButtonVideoMenu.ButtonVideoMenuClicked, new NotificationCenter.callback(buttonVideoMenuClicked));
				base.destroy ();
		}
}
