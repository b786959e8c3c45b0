/*
 * Menu slider whose buttons open fixed external pages with Application.OpenURL, logging each click
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderSocial : ClassBaseMenuSlider {

	public override void Start () {
		base.Start ();

	}

	public void clickFacebook(){
		print ("ClassSliderSocial facebook");
		Application.OpenURL ("https://m.facebook.com/ExampleGames/");
	}

	public void clickTwitter(){
		print ("ClassSliderSocial twitter");
		Application.OpenURL ("https://mobile.twitter.com/ExampleGames/");
	}

	public void clickSharing(){
		
	}

	public void clickRenvivan(){
		print ("ClassSliderSocial renvivan");
		Application.OpenURL ("http://studio.example/");
	}

}
