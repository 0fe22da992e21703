/*
 * Shows child 0 on init, then after three seconds calls GameManager's gameOver.
 */
using UnityEngine;
using System.Collections;

public class gameoverGUI : MonoBehaviour {
	

	public void init() {
		transform.GetChild(0).gameObject.SetActive(true);
		StartCoroutine ("gameover");
	}
	IEnumerator gameover() {
		yield return new WaitForSeconds (3);
		GameManager.Instance.gameOver();
	}
}
