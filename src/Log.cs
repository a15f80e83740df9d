/*
 * Draws the last string given to LogMessage as a red, size-30 label in a 500 by 500 area at the
 * top-left, each call replacing the previous text.
 */
using UnityEngine;

public class Log : MonoBehaviour {
	private Rect textRect;
	private GUIStyle textStyle;
	private string textString;
	private string viewString;

	void Start () {
		textRect = new Rect( 0.0f, 0.0f, 500.0f, 500.0f);
		textStyle = new GUIStyle ();
		textStyle.normal.textColor = Color.red;
		textStyle.fontSize = 30;
		textString = string.Empty;
	}

	void Update () {
	}

	void FixedUpdate () {
	}

	public void LogMessage(string mess){
		textString = mess;
	}

	void OnGUI () {
		GUI.Label (textRect, textString, textStyle);
	}
}
