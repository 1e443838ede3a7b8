/*
 * Sends the player to the game's store page, or shares a store link through Android's share sheet.
 * The app's identifier builds both links.
 */
using UnityEngine;

/// <summary>
/// Opens the game's store page, or shares a link to it through Android's share intent.
/// </summary>
public class ShareAndRate : MonoBehaviour
{
	public string shareText = "Come and play with me: ";

	public void RateUs()
	{
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	public void OnAndroidTextSharingClick()
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
		// Each setter returns the intent, so Call<AndroidJavaObject> is used and the returned
		// value is dropped.
		intent.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intent.Call<AndroidJavaObject>("setType", "text/plain");
		intent.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText + "https://play.google.com/store/apps/details?id=" + Application.identifier);

		// An intent has to be started from an activity, and UnityPlayer.currentActivity is the
		// game's own.
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		activity.Call("startActivity", intent);
	}
}
