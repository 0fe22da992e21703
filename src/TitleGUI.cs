/*
 * Runs the title screen in two phases. In phase 0, child 0 blinks every half second until any fire
 * button is pressed; phase 1 then shows the menu, where vertical input toggles select between -1
 * and 1. A press with -1 fades into the "select" scene, and a press with 1 fills and shows the
 * ranking panel, which the next press hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleGUI : MonoBehaviour {
	int phase = 0;
	float t = 0;
	bool viewRanking = false;
	bool isSelect = false;

	int select = -1;
	public Texture mask;
	GameManager manager;
	// Use this for initialization
	void Start () {
		manager = GameManager.Instance;
		SingletonMonoBehaviour<FadeCamera>.Instance.UpdateMaskTexture(mask);
	}
	
	// Update is called once per frame
	void Update () {
		if (phase == 0) {
			t += Time.deltaTime;	
			if (t > 0.5f) {
				t = 0;
				transform.GetChild(0).gameObject.SetActive(!transform.GetChild(0).gameObject.activeSelf);
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
		mygetAxis();
		bool btn = Input.GetButtonDown ("Fire1") || Input.GetButtonDown ("Fire2") || Input.GetButtonDown ("Fire3");
		if (phase == 0 && btn) {
			phase++;
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(true);
			transform.GetChild(2).gameObject.SetActive(true);
		} else if (phase == 1 && btn && !isSelect) {
			if (viewRanking) {
				transform.GetChild(1).gameObject.SetActive(true);
				transform.GetChild(2).gameObject.SetActive(true);
				transform.GetChild(3).gameObject.SetActive(false);
				viewRanking = !viewRanking;
				return;
			}

			if (select == -1 && !viewRanking) {
				// isSelect blocks further presses while the fade-out and scene load run.
				isSelect = true;
				LoadLevel("select");
			} else if (select == 1 && !viewRanking) {
				// Child 3 holds names at children 10 to 19 and scores at 20 to 29, one per rank.
				for (int i = 0; i < 10; i++) {
					transform.GetChild(3).GetChild(10+i).GetComponent<Text>().text = manager.rankingname[i];
					transform.GetChild(3).GetChild(20+i).GetComponent<Text>().text = manager.ranking[i].ToString();
				}
				transform.GetChild(1).gameObject.SetActive(false);
				transform.GetChild(2).gameObject.SetActive(false);
				transform.GetChild(3).gameObject.SetActive(true);
				viewRanking = !viewRanking;
			}
		}
	}

	void LoadLevel(string name) {
		float time = 0.5f;
		// The scene loads only after the 0.5 s fade-out finishes, and then the new scene fades in
		// over 0.5 s.
		SingletonMonoBehaviour<FadeCamera>.Instance.FadeOut (time, () => {
			Application.LoadLevel(name);
			SingletonMonoBehaviour<FadeCamera>.Instance.FadeIn (time, () => {});
		});
	}

	float lastY;
	void mygetAxis() {
		float y = Input.GetAxisRaw("Vertical");
		
		if (y != 0) {
			// select flips only on the frame the axis leaves zero, so holding up or down toggles
			// it just once.
			if (lastY == 0) {
				select *= -1;
			} else {
				return;
			}
			lastY = y;
			
			if (select == -1) {
				transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
				transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
			} else {
				transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
				transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
			}
		} else {
			lastY = 0;
		}
	}
}
