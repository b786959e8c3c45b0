/*
 * Opens the Android share sheet with an ACTION_SEND intent carrying a fixed subject, promotional
 * text and store link. It builds the intent through AndroidJavaClass and AndroidJavaObject and
 * starts it from the Unity player's current activity, so it works only in the Android player.
 */
using UnityEngine;

public class ClassNativeShare : MonoBehaviour
{

    public string ScreenshotName = "screenshot.png";

    public void ShareScreenshotWithText(string text)
    {
        Share("здесь само письмо", string.Empty, string.Empty, "здесь тема письма");
    }

    public void Share(string shareText, string imagePath, string url, string subject = "")
    {
        string textForWeb = "Check out a funny Android game #DisasterWillStrike2 :)";
        string urlForWeb = "https://play.google.com/store/apps/details?id=com.renvivan.dws2pb";
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");

        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        // Intent setters return the intent itself, which is why each call is typed as
        // AndroidJavaObject.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        // text/plain limits the chooser to apps that accept plain text.
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Check out a funny Android game :)");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), textForWeb + "\n\n" + urlForWeb);

        // The activity hosting the Unity player is used to launch the intent.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
