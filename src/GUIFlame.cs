using System.Collections;
using UnityEngine;

//画面の枠　大型敵が死ぬと揺れる
public class GUIFlame : MonoBehaviour {
	Vector3 home;

	void Start () {
		home = transform.position;
	}

	/// <summary>
	/// Shakes the frame for half a second, then puts it back where it stood.
	/// </summary>
	IEnumerator Quake () {
		for (float t = 0f; t < 0.5f; t += Time.deltaTime) {
			transform.position = home + new Vector3 (Random.Range (-0.2f, 0.2f), Random.Range (-0.2f, 0.2f), 0f);
			yield return null;
		}
		transform.position = home;
	}
}
