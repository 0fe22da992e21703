/*
 * Descends at 1.5 for waitTime seconds, calls SetFire on its first grandchild, fires five rounds
 * of five blue volleys from every child of its second child, turning that group 2 degrees per
 * volley and 40 between rounds, then calls SetFire again.
 */
using UnityEngine;
using System.Collections;

//青弾撃ち砲台
public class TurretBlue : EnemyMiddleBlue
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


		for (int k = 0; k < 5; k++) {
			for (int i = 0; i < 5; i++) {
				foreach (Transform tr in transform.GetChild(1)) {
					// The second argument rises per volley: 4, 4.1, 4.2, 4.3, 4.4.
					bulletpool.getBluebullet (3, 4 + i * 0.1f, tr, 0);
				}

				yield return new WaitForSeconds (0.05f);
				transform.GetChild(1).Rotate(new Vector3(0, 0, 2));
			}

			yield return new WaitForSeconds (1);
			transform.GetChild(1).Rotate(new Vector3(0, 0, 40));
		}

		SetFire (transform.GetChild (0).GetChild (0));

	}

}
