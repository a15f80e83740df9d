/*
 * Runs the menu scene: FixedUpdate slides the ChangeSceneScreen cover right to x=5, then enables a
 * return button that slides it back to 0 and loads Live2DMain. Taps on the four menuCharBtn
 * objects, identified by the name the downward raycast from the tap point reports, store the
 * choice in PlayerPrefs, play a random sound and refresh the button animators through ViewBtn.
 * CharNum holds the selected character 1 to 3, while CharNum2 toggles between 0 and 1 for the
 * fourth button on its own.
 */
using UnityEngine;

public class UIMenu : MonoBehaviour {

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

	// se
	public AudioClip se01,se02,se03,se04,se05;
	public AudioClip se06,se07,se08,se09,se10;
	AudioSource audioSource;

	// CharSelect
	GameObject menuCharBtn1,menuCharBtn2,menuCharBtn3,menuCharBtn4;
	Animator menuCharBtn1Anime,menuCharBtn2Anime,menuCharBtn3Anime,menuCharBtn4Anime;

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

		// se
		audioSource = GetComponent<AudioSource>();

		// charSelect
		menuCharBtn1 = GameObject.Find ("menuCharBtn1");
		menuCharBtn2 = GameObject.Find ("menuCharBtn2");
		menuCharBtn3 = GameObject.Find ("menuCharBtn3");
		menuCharBtn4 = GameObject.Find ("menuCharBtn4");
		menuCharBtn1Anime = menuCharBtn1.GetComponent<Animator>();
		menuCharBtn2Anime = menuCharBtn2.GetComponent<Animator>();
		menuCharBtn3Anime = menuCharBtn3.GetComponent<Animator>();
		menuCharBtn4Anime = menuCharBtn4.GetComponent<Animator>();
		ViewBtn ();

	}

	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			Vector2 tapPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Collider2D collision2d = Physics2D.OverlapPoint (tapPoint);
			if (collision2d) {
				RaycastHit2D hitObject = Physics2D.Raycast (tapPoint, -Vector2.up);
				if (hitObject) {
					string hitObjectName = hitObject.collider.gameObject.name;

					if (hitObjectName == "menuCharBtn1") {
						PlayerPrefs.SetInt ("CharNum", 1);
						PlaySE ();
						ViewBtn ();
					} else if (hitObjectName == "menuCharBtn2") {
						PlayerPrefs.SetInt ("CharNum", 2);
						PlaySE ();
						ViewBtn ();
					} else if (hitObjectName == "menuCharBtn3") {
						PlayerPrefs.SetInt ("CharNum", 3);
						PlaySE ();
						ViewBtn ();
					} else if (hitObjectName == "menuCharBtn4") {
						// PlayerPrefs gives 0 for a missing key, so the first tap on button 4
						// stores 1 and later taps flip between 1 and 0.
						if (PlayerPrefs.GetInt ("CharNum2") == 0) {
							PlayerPrefs.SetInt ("CharNum2", 1);
						} else {
							PlayerPrefs.SetInt ("CharNum2", 0);
						}
						PlaySE ();
						ViewBtn ();
					} else if (hitObjectName == "menuOnseiText2") {
						// This object opens an external page in the browser and, unlike the
						// buttons, plays no sound.
						Application.OpenURL ("http://voice-credits.example/happy/");
					}
				}
			}
		}
	}

	void FixedUpdate () {

		if(changeSceneFlagNum == 0){
			// x is read before this test, so the cover moves 0.2 per fixed step until it has
			// passed 5, then snaps to exactly 5; from x=0 that takes about 25 steps.
			float x = ChangeSceneScreen.transform.localPosition.x;
			x += 0.2f;
			if (ChangeSceneScreen.transform.localPosition.x < 5.0f) {
				ChangeSceneScreen.transform.localPosition = new Vector3 (x, 0.0f, 0.0f);
			} else {
				ChangeSceneScreen.transform.localPosition = new Vector3 (5.0f, 0.0f, 0.0f);
				changeSceneFlagNum = 1;
				count = 0;
			}
		}else if(changeSceneFlagNum == 1){
			if(count <= 30){
				count++;
			}

			// count stops at 31, so guiFlag is set once, on the first step after the slide; step 1
			// is left only by the button in OnGUI.
			if(count == 1){
				guiFlag = true;
			}
		}else if (changeSceneFlagNum == 2) {
			float x = ChangeSceneScreen.transform.localPosition.x;
			x -= 0.2f;
			// Mirror of step 0: the cover moves back 0.2 per step and the scene loads once it
			// reaches 0.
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
			// btnX - btnSizeX/2 centres the button horizontally, 200 scaled pixels below the
			// screen's middle.
			if (GUI.Button (new Rect (btnX - (btnSizeX/2), btnY + (200 * screenScale), btnSizeX, btnSizeY), string.Empty, btnReturn)) {
				changeSceneName = "Live2DMain"; // 関連付けをしていないため強制書き換え
				changeSceneFlagNum = 2;
				guiFlag = false;
			}
		}
	}
	/// <summary>
	/// Lights one of buttons 1 to 3 from CharNum; an unset or out-of-range value falls to the
	/// default case, which lights button 2 and saves CharNum as 2 so the stored value matches what
	/// is shown. Button 4 follows CharNum2 alone.
	/// </summary>
	void ViewBtn(){
		int num = PlayerPrefs.GetInt ("CharNum");
		switch (num) {
		case 1:
			menuCharBtn1Anime.SetInteger ("flagNum", 1);
			menuCharBtn2Anime.SetInteger ("flagNum", 0);
			menuCharBtn3Anime.SetInteger ("flagNum", 0);
			break;
		case 2:
			menuCharBtn1Anime.SetInteger ("flagNum", 0);
			menuCharBtn2Anime.SetInteger ("flagNum", 1);
			menuCharBtn3Anime.SetInteger ("flagNum", 0);
			break;
		case 3:
			menuCharBtn1Anime.SetInteger ("flagNum", 0);
			menuCharBtn2Anime.SetInteger ("flagNum", 0);
			menuCharBtn3Anime.SetInteger ("flagNum", 1);
			break;
		default:
			menuCharBtn1Anime.SetInteger ("flagNum", 0);
			menuCharBtn2Anime.SetInteger ("flagNum", 1);
			menuCharBtn3Anime.SetInteger ("flagNum", 0);
			PlayerPrefs.SetInt ("CharNum", 2);
			break;
		}
		int num2 = PlayerPrefs.GetInt ("CharNum2");
		if (num2 == 1) {
			menuCharBtn4Anime.SetInteger ("flagNum", 1);
		} else {
			menuCharBtn4Anime.SetInteger ("flagNum", 0);
		}
	}

	void PlaySE(){
		// The integer overload of Random.Range excludes the upper bound, so rnd is 1 to 10, each
		// clip has an equal chance, and 10 lands in the default case.
		int rnd = Random.Range (1, 11);
		switch (rnd) {
		case 1:
			audioSource.PlayOneShot (se01);
			break;
		case 2:
			audioSource.PlayOneShot (se02);
			break;
		case 3:
			audioSource.PlayOneShot (se03);
			break;
		case 4:
			audioSource.PlayOneShot (se04);
			break;
		case 5:
			audioSource.PlayOneShot (se05);
			break;
		case 6:
			audioSource.PlayOneShot (se06);
			break;
		case 7:
			audioSource.PlayOneShot (se07);
			break;
		case 8:
			audioSource.PlayOneShot (se08);
			break;
		case 9:
			audioSource.PlayOneShot (se09);
			break;
		default:
			audioSource.PlayOneShot (se10);
			break;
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
