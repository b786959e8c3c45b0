/*
 * Sets up the level selector screen. It sizes the orthographic camera and keeps the ratio to the
 * minimum size in a public static. It resets the retry counter, initialises rewarded ads, hides
 * several buttons by name and loads a banner on every third visit. The more-games button hides the
 * menu buttons and subscribes to the promo close notification, whose handler unsubscribes and
 * shows them again. Update hands off to GoBackSience when the back check returns true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSelectorCanvasMenu : MonoBehaviour
{
		//  Меняем размер камеры
		public static float KoefChangeSizeCamera;
		
		//  Счетчик показа
		private static int showCount;
		

		public Button but_menu;
		public Button but_rate ;
		public Button but_more;
		public Button but_coins;
		public Button but_score ;
		public GameObject polosa;


		// Use this for initialization
		void Start ()
		{
			//  Устаналиваем размер камеры
			float newSize = ClassMath.GetSizeForCamera ();
			Camera.main.orthographicSize = newSize;
			
			// A new size of 6 against a minimum of 5 gives 1.2.
			KoefChangeSizeCamera = newSize / ClassConstants.MIN_SIZE_CAMERA;

				showMainMenuAdsInSelector();
			//  Сбрасываем счетчик попыток
			ClassLevelController.CountReset = 0; 
			
			//  Инициализируем рекламу
		    ClassAdMobeReward.Instance.init();
			
			//  Скрываем ненужные кнопки
			ClassAdMobeReward.SetGameObjectActive(gameObject, "but_social", false);
			ClassAdMobeReward.SetGameObjectActive(gameObject, "but_rate", false);
			ClassAdMobeReward.SetGameObjectActive(gameObject, "butIconPromo", false);
			ClassAdMobeReward.SetGameObjectActive(gameObject, "promoPlayFreeViaButton", false);
			
			
			//  Грузим баннер
			if(++showCount > 2){
					ClassAdMobeReward.loadAd (0);
					showCount = 0;
			}
				
	}
	
		private void showMainMenuAdsInSelector(){
		}
		
		void Update ()
		{
				if (ClassGameManager.GetIsBackButtonHappenForSience ()) {
						ClassGameManager.GoBackSience ();
						return;
				}
		

		}

		public void onClickCoins ()
		{
				ClassLevelController.SHOP_COINTS ();
		}

		public void onClickWardrobe ()
		{
				ClassLevelController.SHOP_WARDROBE ();
		}

		
		
		public void clickMoregames ()
		{
			
				hideShowAllButtons(false);
				// Subscribed on each click and removed in promoClose, so each opening is paired
				// with one removal.
				NotificationCenter.getI.addCallback(ClassSliderPromo.CLICK_CLOSE_CLIDER_PROMO, promoClose);

		}
		
		private void promoClose(object e){
				NotificationCenter.getI.removeCallback(ClassSliderPromo.CLICK_CLOSE_CLIDER_PROMO, promoClose);
				hideShowAllButtons(true);
				
		}
		
		
		private void hideShowAllButtons(bool isShow){
				but_menu.gameObject.SetActive(isShow);
				but_rate .gameObject.SetActive(isShow);
				but_more.gameObject.SetActive(isShow);
				but_coins.gameObject.SetActive(isShow);
				but_score .gameObject.SetActive(isShow);
				polosa.SetActive(isShow);
		}
		
	
		public void onClickMenu ()
		{
				
				//  Если нужно ждать окончания движения селектора
				//  Если там есть кнопка
				if(ClassSelectorScroll.SelectorScroll.isMoveWas){
						return;
				}
				
				
				ClassFade.LoadLevel ("Menu", true);
				
		}

		
	
}
