/*
 * Shows one wardrobe-dependent frame on a part of an egg animation. Each instance stops its
 * animation, joins a static list, and after one fixed step picks the frame for the current
 * wardrobe. The static GotoAndStopNumFrame sends one frame to every listed part, and OnDestroy
 * takes the part out of the list again.
 */
using UnityEngine;
using System.Collections;

public class ClassPartEgg : ClassBaseAnimation
{
		private static ArrayList ArrPartEgg = new ArrayList();
		public bool isOffGardrobe;

		[HideInInspector]
		public string nameAnim = string.Empty;

		// Use this for initialization
		public override void Start ()
		{
				base.Start ();
			   
				stopAnimate ();
				ArrPartEgg.Add (this);
			
				StartCoroutine (waitAndSetNeedFrame ());
				
		}
		
		
		public void marker(){
			
		}
		
		private IEnumerator waitAndSetNeedFrame ()
		{
				yield return new WaitForFixedUpdate ();
				setNeedFrame ();
			 
		}
		
		
		static void GotoAndStopNumFrame (int numFrame)
		{
				foreach (ClassPartEgg part in ArrPartEgg) {
						part.gotoAndStopNumFrame (numFrame);
				}
		}

		public virtual void gotoAndStopNumFrame(int numFrame){
				gotoAndStop (nameAnim , numFrame);
		}

		public virtual void setNeedFrame(){
				if (isOffGardrobe) {
						return;
				}
		
				string nameWardrobe = PlayerPrefs.GetString (ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.DEFAULT);
				// A non-empty wardrobe name set in the main menu overrides the saved one.
				if (ClassCanvasMainMenu.MainMenu != null && ClassCanvasMainMenu.MainMenu.NAME_WARDROBE_IN_MENU != string.Empty) {
						nameWardrobe = ClassCanvasMainMenu.MainMenu.NAME_WARDROBE_IN_MENU;
				}
			
				// Each wardrobe maps to a start frame, with start frames spaced 5 apart, such as
				// KING at 6; an unknown name keeps 1.
				int num = 1;
				if (nameWardrobe == ClassIconSliderWardrobe.FASHION) {
						num = 1;
				}
			
				if (nameWardrobe == ClassIconSliderWardrobe.KING) {
						num = 6;
				}
			
				if (nameWardrobe == ClassIconSliderWardrobe.NINJAS) {
						num = 11;
				}			
				if (nameWardrobe == ClassIconSliderWardrobe.PIRATES) {
						num = 16;
				}
			
				if (nameWardrobe == ClassIconSliderWardrobe.SPORTSMEN) {
						num = 21;
				}
				if (nameWardrobe == ClassIconSliderWardrobe.ROCKERS) {
						num = 31;
				}
				if (nameWardrobe == ClassIconSliderWardrobe.CLOWNS) {
						num = 36;
				}
				if (nameWardrobe == ClassIconSliderWardrobe.DEFAULT) {
						num = 26;
				}		

				GameObject go = transform.parent.gameObject;
				ClassEggAnimation anim = go.GetComponent<ClassEggAnimation> ();
						
				// The parent's numID_ForWardRobe picks the frame counted from that start at 1:
				// KING with ID 3 gives 6 + 3 - 1 = 8.
				int newNum = num + anim.numID_ForWardRobe - 1;
				gotoAndStopNumFrame (newNum);				
		}
		
		void OnDestroy ()
		{
				ArrPartEgg.Remove (this);
		}
}
