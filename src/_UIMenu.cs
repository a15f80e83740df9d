/*
 * Runs a slide-in, return-button and slide-out sequence with no character selection or sound. The
 * ChangeSceneScreen cover moves right to x=5 and the return button appears in that same step.
 * Pressing the button slides the cover back to 0 and then loads Live2DMain.
 */
using UnityEngine;

public class _UIMenu : MonoBehaviour {

	GameObject LogObject;
	Log LogClass;

	GameObject ChangeSceneScreen;

	public int count;
	int changeSceneFlagNum;
	string changeSceneName;

	// 基準解像度
	int baseWidth;
	int baseHeight;

	int screenWidth;
	int screenHeight;
	float screenScale;

	int btnSizeX;
	int btnSizeY;
	int btnX;
	int btnY;

	public GUIStyle btnReturn;
	public bool guiFlag;

	void Start () {
		LogObject = GameObject.Find("Log");
		LogClass = LogObject.GetComponent<Log>();

		ChangeSceneScreen = GameObject.Find("ChangeSceneScreen");

		count = 0;//カウンター
		changeSceneFlagNum = 0;
		changeSceneName = "Menu";

		// 基準解像度
		baseWidth = 395;
		baseHeight = 674;

		//実行中の端末の画面の解像度を取得
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		screenScale = (float)screenHeight/baseHeight;//解像度の調整

		// ボタンの大きさを調整
		btnSizeX = (int)Mathf.Floor(150f*screenScale);
		btnSizeY = (int)Mathf.Floor(65f*screenScale);

		btnX = (int)Mathf.Floor(screenWidth/2);
		btnY = (int)Mathf.Floor(screenHeight/2);

		guiFlag = false;
	}

	void Update () {
		CheckTouch();
	}

	void FixedUpdate () {

		if(changeSceneFlagNum == 0){
			float x = ChangeSceneScreen.transform.localPosition.x;
			x += 0.2f;
			if (ChangeSceneScreen.transform.localPosition.x < 5.0f) {
				ChangeSceneScreen.transform.localPosition = new Vector3 (x, 0.0f, 0.0f);
			} else {
				ChangeSceneScreen.transform.localPosition = new Vector3 (5.0f, 0.0f, 0.0f);
				changeSceneFlagNum = 1;
				// The button is enabled in the step the cover reaches 5; step 1 below only counts
				// up to 31.
				guiFlag = true;
			}
		}else if(changeSceneFlagNum == 1){
			if(count <= 30){
				count++;
			}

			if(count == 1){
			}
		}else if (changeSceneFlagNum == 2) {
			// Clearing guiFlag on every step-2 pass keeps the button hidden for the whole slide
			// back.
			guiFlag = false;
			float x = ChangeSceneScreen.transform.localPosition.x;
			x -= 0.2f;
			if (ChangeSceneScreen.transform.localPosition.x > 0.0f) {
				ChangeSceneScreen.transform.localPosition = new Vector3 (x, 0.0f, 0.0f);
			} else {
				ChangeSceneScreen.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
				Application.LoadLevel (changeSceneName);
			}
		}
	}


	void OnGUI () {
		if (guiFlag) {
			// changeSceneName starts as Menu and is replaced only here, so the return button
			// always leads to Live2DMain.
			if (GUI.Button (new Rect (btnX - (btnSizeX/2), btnY + (200 * screenScale), btnSizeX, btnSizeY), string.Empty, btnReturn)) {
				changeSceneName = "Live2DMain"; // 関連付けをしていないため強制書き換え
				changeSceneFlagNum = 2;
				guiFlag = false;
			}
		}
	}


	void CheckTouch(){

		if (!(Input.touchCount > 0)) {
			return;
		}

		Touch touch = Input.GetTouch (0);
		if (touch.phase == TouchPhase.Began) {
		}

	}

}
