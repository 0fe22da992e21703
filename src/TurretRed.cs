/*
 * Descends at 1.5 for waitTime seconds, calls SetFire, fires three rounds of five red bullets 0.2
 * seconds apart with 0.5-second pauses, then calls SetFire again.
 */
using UnityEngine;
using System.Collections;

//赤弾撃ち砲台
public class TurretRed : EnemyMiddleRed
{

	public float waitTime;

	void Start(){

		base.Start ();
		StartCoroutine ("Attack");

	}

	IEnumerator Attack(){


		//少し降りてから
		GetComponent<Rigidbody> ().velocity = Vector3.up * -1.5f;
		yield return new WaitForSeconds(waitTime);


		//撃つ
		SetFire (transform.GetChild (0).GetChild (0));
		yield return new WaitForSeconds(0.5f);


		for (int k = 0; k < 3; k++) {

			for (int i = 0; i < 5; i++) {
				// Fires from the second child itself rather than its children, so each shot is a
				// single call.
				bulletpool.getRedbullet (4, 6,transform.GetChild (1), 0);
				yield return new WaitForSeconds (0.2f);
			}

			yield return new WaitForSeconds (0.5f);

		}

		yield return new WaitForSeconds (0.5f);

		SetFire (transform.GetChild (0).GetChild (0));

	}

}
