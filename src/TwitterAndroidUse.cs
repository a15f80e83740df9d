using UnityEngine;

/// <summary>
/// Shares a text and a screenshot to Twitter's app through Android's share intent.
/// </summary>
public class TwitterAndroidUse : MonoBehaviour {

	string shareText;
	string fileName;

	void Start () {
		shareText = string.Empty;
		fileName = "screenshot.png";
	}

	public void sendText (string text) {
		shareText = text;
	}

	/// <summary>
	/// Saves the screen in persistentDataPath and hands it, with the kept text, to the share intent.
	/// </summary>
	public void PostNativeScreenshot () {
		Application.CaptureScreenshot (fileName);

		AndroidJavaObject intent = new AndroidJavaObject ("android.content.Intent");
		intent.Call<AndroidJavaObject> ("setAction", "android.intent.action.SEND");
		intent.Call<AndroidJavaObject> ("setType", "image/png");
		intent.Call<AndroidJavaObject> ("putExtra", "android.intent.extra.TEXT", shareText);
		AndroidJavaClass uri = new AndroidJavaClass ("android.net.Uri");
		intent.Call<AndroidJavaObject> ("putExtra", "android.intent.extra.STREAM", uri.CallStatic<AndroidJavaObject> ("parse", "file://" + Application.persistentDataPath + "/" + fileName));
		intent.Call<AndroidJavaObject> ("setPackage", "com.twitter.android");

		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		activity.Call ("startActivity", intent);
	}
}
