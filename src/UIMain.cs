/*
 * Runs the main scene as a step machine in FixedUpdate keyed by changeSceneFlagNum. Step 0 slides
 * the ChangeSceneScreen cover left to x=-5 while spawning the model picked by the saved CharNum.
 * Step 1 shows the Menu and Twitter buttons, step 2 idles, and step 3, started by Menu, slides the
 * cover back to 0 and loads that scene. Twitter posts the time and a screenshot, then hides the
 * buttons until a touch begins. DragPointer writes count and charaStatus.
 */
using UnityEngine;

public class UIMain : MonoBehaviour {

	GameObject LogObject;
	Log LogClass;

	GameObject TwitterController;
	GameObject TwitterScreen;
	Animator TwitterScreenAnime;

	GameObject ChangeSceneScreen;
	GameObject Fukidashi1;
	GameObject Fukidashi;
	GameObject MainCamera, EmoteCamera;

	public int count;
	int changeSceneFlagNum;
	string changeSceneName;

	public string fukidashiText;
	public bool tapFlag;
	bool loopFlag;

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

	public GUIStyle btnMenu;
	public GUIStyle btnTwitter;
	public bool guiFlag;
	public bool twitterScreenFlag;

	public string charaStatus;
	string nowTimelineName;

	public bool touchFlag;//重複タッチ防止
	GameObject Live2DModel;
	GameObject Live2DModelObject;

	void Start () {
		LogObject = GameObject.Find("Log");
		LogClass = LogObject.GetComponent<Log>();

		TwitterController = GameObject.Find("TwitterController");
		TwitterScreen = GameObject.Find("TwitterScreen");
		TwitterScreenAnime = TwitterScreen.GetComponent<Animator>();


		ChangeSceneScreen = GameObject.Find("ChangeSceneScreen");

		count = 0;//カウンター
		changeSceneFlagNum = 0;

		changeSceneName = "Main";

		fukidashiText = "test";
		tapFlag = true;
		loopFlag = false;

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

		// The integer division runs first, so an odd width of 1081 gives 540.
		btnX = (int)Mathf.Floor(screenWidth/2);
		btnY = (int)Mathf.Floor(screenHeight/2);

		guiFlag = false;
		twitterScreenFlag = false;

		charaStatus = string.Empty;

		touchFlag = true;

		// PlayerPrefs returns 0 for a missing key, which falls to the else branch: 1 loads
		// Live2DModel3, 3 loads Live2DModel2, and any other value loads Live2DModel1.
		int num = PlayerPrefs.GetInt ("CharNum");
		if(num == 1){
			Live2DModel = (GameObject)Resources.Load("Live2DModel3", typeof(GameObject));
		}else if(num == 3){
			Live2DModel = (GameObject)Resources.Load("Live2DModel2", typeof(GameObject));
		}else{
			Live2DModel = (GameObject)Resources.Load("Live2DModel1", typeof(GameObject));
		}

	}

	void Update () {
		CheckTouch();
	}

	void FixedUpdate () {

		if(changeSceneFlagNum == 0){
			if(count < 10){
				count++;
			}

			// The drag pointer may reset count while the cover slides, so the model is
			// instantiated only when none has been yet.
			if(count == 1 && Live2DModelObject == null){
				Live2DModelObject = Instantiate (Live2DModel, new Vector2(0,-0.5f), Quaternion.identity) as GameObject;

			}
			float x = ChangeSceneScreen.transform.localPosition.x;
			x -= 0.2f;
			// x is read before this test, so from x=0 the cover moves 0.2 per fixed step for about
			// 25 steps, then snaps to -5 and enters step 1 with count reset and charaStatus set to
			// STAY.
			if (ChangeSceneScreen.transform.localPosition.x > -5.0f) {
				ChangeSceneScreen.transform.localPosition = new Vector3 (x, 0.0f, 0.0f);
			} else {
				ChangeSceneScreen.transform.localPosition = new Vector3 (-5.0f, 0.0f, 0.0f);
				changeSceneFlagNum = 1;
				count = 0;
				charaStatus = "STAY";
			}
		}else if(changeSceneFlagNum == 1){
			if(count <= 30){
				count++;
			}

			// Step 1 lasts two fixed steps: count becomes 1 and the buttons appear, then count
			// becomes 2 and the else branch moves on to step 2.
			if(count == 1){
				guiFlag = true;
			}else{
				count = 0;
				changeSceneFlagNum = 2;
			}

		}else if(changeSceneFlagNum == 2){

			if(this.charaStatus == "STAY"){
			}

		}else if (changeSceneFlagNum == 3) {
			float x = ChangeSceneScreen.transform.localPosition.x;
			x += 0.2f;
			if (ChangeSceneScreen.transform.localPosition.x < 0.0f) {
				ChangeSceneScreen.transform.localPosition = new Vector3 (x, 0.0f, 0.0f);
			} else {
				ChangeSceneScreen.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
				Application.LoadLevel (changeSceneName);
			}
		}
	}


	void OnGUI () {
		if (guiFlag) {
			// Both buttons sit 200 scaled pixels below the centre with a 40-scaled-pixel gap
			// between them; at 1080x1920 the scale is about 2.85, so each is 427 by 185.
			if (GUI.Button (new Rect (btnX - btnSizeX - (20 * screenScale), btnY + (200 * screenScale), btnSizeX, btnSizeY), string.Empty, btnMenu)) {
				changeSceneName = "Menu"; // 関連付けをしていないため強制書き換え
				changeSceneFlagNum = 3;
				guiFlag = false;
			}
			if (GUI.Button (new Rect (btnX + (20 * screenScale), btnY + (200 * screenScale), btnSizeX, btnSizeY), string.Empty, btnTwitter)) {

				System.DateTime now = System.DateTime.Now;
				TwitterController.GetComponent<TwitterAndroidUse> ().sendText ("「メイドさん時計2.5D」が"+ now.ToString("HH")+"時"+now.ToString("mm")+"分をお知らせします！ http://app-link.example/clock");

				TwitterController.GetComponent<TwitterAndroidUse> ().PostNativeScreenshot();

				TwitterScreenAnime.SetInteger ("flagNum", 1);

				guiFlag = false;
				twitterScreenFlag = true;
			}
		}
	}

	void CheckTouch(){

		if (!(Input.touchCount > 0)) {
			return;
		}

		Touch touch = Input.GetTouch (0);
		// Only a Began phase of the first touch closes the Twitter screen, and guiFlag is restored
		// so the buttons return.
		if (touch.phase == TouchPhase.Began  && twitterScreenFlag == true) {
			twitterScreenFlag = false;
			guiFlag = true;
			TwitterScreenAnime.SetInteger ("flagNum", 0);
		}

	}

}
