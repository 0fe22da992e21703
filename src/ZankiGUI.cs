using UnityEngine;

public class ZankiGUI : MonoBehaviour {
	GameManager manager;

	// Use this for initialization
	void Start () {
		manager = GameManager.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		// Child i is shown only while i < life: with life 2, icons 0 and 1 show, and life 0 hides
		// all.
		for (int i = 0; i < transform.childCount; i++) {
			if (i < manager.life){
				transform.GetChild(i).gameObject.SetActive(true);
			} else {
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
}
