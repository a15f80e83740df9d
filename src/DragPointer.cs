/*
 * Tracks a trigger collider passing over the character's named hit points and writes the result
 * into the UIMain on UIController. Entering PointHead or PointBust sets charaStatus to HEAD or
 * BUST, leaving sets it back to STAY, and each change zeroes UIMain.count. touchOnFlag keeps one
 * point active at a time, and every handler here skips its work once charaStatus is BUST, so this
 * script never leaves that state.
 */
using UnityEngine;

public class DragPointer : MonoBehaviour {

	GameObject LogObject;
	Log LogClass;

	GameObject UIController;

	bool touchOnFlag;

	// Use this for initialization
	void Start () {
		LogObject = GameObject.Find("Log");
		LogClass = LogObject.GetComponent<Log>();

		UIController =  GameObject.Find("UIController");

		touchOnFlag = false;
	}


	void OnDisable(){

		// Disabling the pointer mid-touch is handled like leaving a point, unless BUST has been
		// reached.
		if (UIController.GetComponent<UIMain>().charaStatus != "BUST" && UIController.GetComponent<UIMain>().touchFlag == true) {
			UIController.GetComponent<UIMain>().charaStatus = "STAY";
			UIController.GetComponent<UIMain>().count = 0;
		}

	}
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D collision){
		if (UIController.GetComponent<UIMain> ().charaStatus != "BUST") {
			if (collision.gameObject.name == "PointHead" && touchOnFlag == false) {
				touchOnFlag = true;
				UIController.GetComponent<UIMain> ().charaStatus = "HEAD";
				UIController.GetComponent<UIMain> ().count = 0;
			}
			if (collision.gameObject.name == "PointBust" && touchOnFlag == false) {
				touchOnFlag = true;
				UIController.GetComponent<UIMain> ().charaStatus = "BUST";
				UIController.GetComponent<UIMain> ().count = 0;
			}
		}
	}
	void OnTriggerStay2D(Collider2D collision){
	}
	void OnTriggerExit2D(Collider2D collision){
		if (touchOnFlag == true && UIController.GetComponent<UIMain> ().charaStatus != "BUST") {
			touchOnFlag = false;
			UIController.GetComponent<UIMain> ().charaStatus = "STAY";
			UIController.GetComponent<UIMain> ().count = 0;
		}
	}
}
