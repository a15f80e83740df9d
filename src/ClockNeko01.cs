/*
 * Turns a press on any 2D collider into a brief animator pulse: unless the object is named
 * Charactor, its Animator gets flagNum 2, then flagNum 1 after 21 Update calls (the tap frame
 * included), and further taps are ignored until then.
 */
using UnityEngine;

public class ClockNeko01 : MonoBehaviour {

	GameObject ClockUI;
	Animator anime;
	string hitObjectName;
	bool tapFlag;
	int countNum;

	// Use this for initialization
	void Start () {
		ClockUI = GameObject.Find ("ClockUI");
		tapFlag = true;
		countNum = 0;
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
			
			Vector2 tapPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Collider2D collision2d = Physics2D.OverlapPoint (tapPoint);
			if (collision2d) {
				RaycastHit2D hitObject = Physics2D.Raycast (tapPoint, -Vector2.up);
				if (hitObject && tapFlag == true) {
					hitObjectName = hitObject.collider.gameObject.name;

					if (hitObjectName == "Charactor") {
						Debug.Log ("Charactor Hit!");
					} else {
						anime = hitObject.collider.gameObject.GetComponent<Animator> ();
						anime.SetInteger ("flagNum", 2);
					}

					tapFlag = false;
				}
			}
		}

		// The countdown starts in the tap frame itself, because tapFlag was cleared just above.
		if (tapFlag == false) {
			countNum++;
			if (countNum > 20) {
				if (hitObjectName == "Charactor") {

				} else {
					anime.SetInteger ("flagNum", 1);
				}

				countNum = 0;
				tapFlag = true;
			}

		}
	}
}
