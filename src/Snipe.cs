using UnityEngine;

//自機を狙い続ける砲台
public class Snipe : MonoBehaviour {

	void Update () {
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (player != null) {
			// Shots fly along -up, so up points from the player to the muzzle.
			transform.rotation = Quaternion.FromToRotation (Vector3.up, transform.position - player.transform.position);
		}
	}
}
