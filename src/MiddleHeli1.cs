/*
 * Heads toward target and waits for Move to finish, then runs two sniping rounds, each followed by
 * a 1-second wait, and accelerates upward; in each round every child of its second child in turn
 * fires 40 blue bullets, one per physics step.
 */
using UnityEngine;
using System.Collections;

//青弾撃ちのヘリコプター
public class MiddleHeli1 : EnemyMiddleRed
{

	public Vector3 target;

	void Start ()
	{

		base.Start ();
		StartCoroutine ("Attack");

	}

	IEnumerator Attack ()
	{

		GetComponent<Rigidbody> ().velocity = (target - transform.position).normalized * 10;
		yield return StartCoroutine (Move (target, 16));

		yield return new WaitForSeconds (0.5f);
	
		for (int k = 0; k < 2; k++) {
			SetSnipe(transform);
			foreach (Transform tr in transform.GetChild(1)) {

				//狙い撃ち
				for (int i = 0; i < 40; i++) {
					bulletpool.getBluebullet (3, 10, tr, 0);
					// Turns the muzzle 1 degree clockwise per shot, a 40-degree sweep that the
					// later +40 rotation undoes.
					tr.Rotate (new Vector3 (0, 0, -1));
					yield return new WaitForFixedUpdate ();
				}


				//戻す
				tr.Rotate (new Vector3 (0, 0, 40));
			}
			// Pairs with the SetSnipe call made before the children fire.
			SetSnipe(transform);
			yield return new WaitForSeconds(1);
		}

		//撃ち終わり

		StartCoroutine (Accel (Vector3.up, 8));
	}
}
