using UnityEngine;

public class GUI_PlayerEnergy : MonoBehaviour {	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame, showing energy divided by 100.
		GetComponent<UnityEngine.UI.Text>().text = (GameManagerGod.energy / 100).ToString();
	}
}
