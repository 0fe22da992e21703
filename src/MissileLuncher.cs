/*
 * Enemy that flies a quadratic Bezier curve from its start through controler toward goal, then
 * destroys itself. One second in, it fires one loaded missile from each child of its second child.
 */
using UnityEngine;
using System.Collections;

public class MissileLuncher : EnemySmallBlue {
	Object missile;
	public Vector3 controler;
	public Vector3 goal;
	public int right=1;

	// Use this for initialization
	void Start () {
		base.Start();
		//ミサイルの読み込み
		missile = Resources.Load ("EnemyBullet/MissileBlue");
		
		//ベジェ曲線を描かせる
		StartCoroutine("Attack");
		//発射
		StartCoroutine("Fire");
	}

	IEnumerator Attack() {
		Vector3 start = transform.position;	
		float t=0f;
		//ベジェ曲線
		while (t < 1f) {
			transform.position=Mathf.Pow(1-t, 2)*start+2*(1-t)*t*controler+Mathf.Pow(t, 2)*goal;
			yield return new WaitForEndOfFrame();
			// t grows by half the frame time, so the flight takes about 2 seconds.
			t+=Time.deltaTime/2;
		}

		Destroy(gameObject);
	}

	IEnumerator Fire() {
		yield return new WaitForSeconds(1f);
		//発射位置の取得
		foreach (Transform tr in transform.GetChild(1)) {
			Instantiate(missile,tr.position,tr.rotation);
		}
	}
}
