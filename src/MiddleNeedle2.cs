/*
 * Heads toward target, waits for Move, pauses, then fires three bursts of homing blue bullets from
 * each child of its second child, with 2 seconds between bursts, then accelerates downward.
 */
using UnityEngine;
using System.Collections;

//青ホーミング弾撃ちの針
public class MiddleNeedle2 : EnemyMiddleBlue
{

	public Vector3 target;

	void Start(){

		base.Start ();
		StartCoroutine ("Attack");

	}

	IEnumerator Attack(){

		GetComponent<Rigidbody>().velocity = (target - transform.position).normalized * 14;
		yield return StartCoroutine(Move(target, 14));

		yield return new WaitForSeconds (0.5f);

		// 撃つ
		for(int k =0; k < 3; k++) {
			// Five volleys 0.05 seconds apart, each one bullet per muzzle, so 3 muzzles give 15
			// bullets a burst.
			for (int i = 0; i < 5; i++) {
				foreach (Transform tr in transform.GetChild (1)) {
					bulletpool.homingBluebullet (5, 8, tr);
				}
				yield return new WaitForSeconds (0.05f);
			}

			yield return new WaitForSeconds (2);
		}

		StartCoroutine(Accel(Vector3.up * -1, 14));
	}
}
