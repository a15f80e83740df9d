/*
 * Runs a speech bubble that reveals UIMain.fukidashiText, read once in Start, one character at a
 * time into the child TextMesh named MessageText, wrapped at 12 characters per line. FixedUpdate
 * waits about ten steps, then adds a character every textWaitCountMax+1 steps. A click on the
 * bubble completes the text at once, and the bubble destroys itself in any step where
 * UIMain.tapFlag is false.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour {

	private GameObject Log;

	private GameObject MessageText;
	private GameObject NextSign;

	private GameObject UIController;
	private Animator NextSignAnime;

	// Message box 関連
	private string textString;
	private string viewString;
	private int textLength;

	// 1文字表示までのフレーム数
	private int textWaitCount;
	/// <summary>
	/// Public, yet Start sets it to 5, so the reveal takes one character per six fixed steps
	/// whatever the inspector holds.
	/// </summary>
	public int textWaitCountMax;

	// 吹き出しの1行当たりの最大文字数
	private int MessageLengthX;


	//出現までにかかるフレーム数
	private int startCount;

	void Start () {
		this.Log = GameObject.Find ("Log");
		MessageText = this.gameObject.transform.FindChild ("MessageText").gameObject;

		// UIMainの方に移して、表示に依存しないように変更
		UIController = GameObject.Find("UIController");
		textString = UIController.GetComponent<UIMain>().fukidashiText;
		MessageLengthX = 12;

		//初期化
		viewString = string.Empty;
		textLength = 0;
		textWaitCount = 0;
		textWaitCountMax = 5;

		startCount = 0;

	}

	void Update () {
	}

	void FixedUpdate () {
		// この処理はふきだしのシーン切り替え時にまとめ処理
		if(UIController.GetComponent<UIMain>().tapFlag == false){
			Object.Destroy( this.gameObject );
		}
		//ふきだしの開始
		if(startCount < 30){
			startCount ++;
		}
		if(startCount == 10){
			// この処理は吹き出しのエフェクト登場に使う
			startCount ++;
		}else if(startCount > 10){
			// ここから流れる処理
			textWaitCount++;
			if(textWaitCount>textWaitCountMax){
				textWaitCount = 0;
				if(textLength<textString.Length){
					textLength ++;
				}
				viewString = textString.Substring(0,textLength);
				MessageText.GetComponent<TextMesh>().text = TextProcess(viewString);
			}
		}
	}

	void OnMouseDown(){
		if(textLength<textString.Length){
			// Setting the wait to its maximum makes the very next FixedUpdate pass the threshold
			// and redraw the full text.
			textWaitCount = textWaitCountMax;
			textLength = textString.Length;
		}
	}

	/// <summary>
	/// Inserts a newline after every MessageLengthX characters, up to four lines; with a width of
	/// 12, a 30-character string becomes lines of 12, 12 and 6, while a string longer than 48
	/// characters returns empty.
	/// </summary>
	string TextProcess(string str){
		string str2 = string.Empty;

		if(str.Length <= MessageLengthX){
			str2 = str.Substring(0,str.Length);
		}else if(str.Length <= MessageLengthX*2){
			str2 = str.Substring(0,MessageLengthX);
			str2 += "\n";
			str2 += str.Substring(MessageLengthX,str.Length - MessageLengthX);
		}else if(str.Length <= MessageLengthX*3){
			str2 = str.Substring(0,MessageLengthX);
			str2 += "\n";
			str2 += str.Substring(MessageLengthX,MessageLengthX);
			str2 += "\n";
			str2 += str.Substring(MessageLengthX*2,str.Length - MessageLengthX*2);
		}else if(str.Length <= MessageLengthX*4){
			str2 = str.Substring(0,MessageLengthX);
			str2 += "\n";
			str2 += str.Substring(MessageLengthX,MessageLengthX);
			str2 += "\n";
			str2 += str.Substring(MessageLengthX*2,MessageLengthX);
			str2 += "\n";
			str2 += str.Substring(MessageLengthX*3,str.Length - MessageLengthX*3);
		}
		return str2;
	}
}
