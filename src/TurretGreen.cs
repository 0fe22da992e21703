/*
 * Descends at 1.5 for waitTime seconds, then three times: calls SetFire, waits, fires homing green
 * bullets from each child of its second child at random angles, calls SetFire again and rests 3
 * seconds.
 */
using UnityEngine;
using System.Collections;

//緑ホーミング弾撃ち砲台
public class TurretGreen : EnemyMiddleGreen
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
		for(int k=0; k<3; k++){
			SetFire (transform.GetChild (0).GetChild (0));
			yield return new WaitForSeconds (0.5f);

			// There is no yield inside, so all five volleys leave in the same frame.
			for (int i = 0; i < 5; i++) {
				foreach (Transform tr in transform.GetChild (1)) {
					// Integer Random.Range excludes the maximum, giving -80 to 79 degrees; the
					// reverse rotation afterwards restores the muzzle's aim.
					int angle = UnityEngine.Random.Range (-80, 80);

					tr.Rotate (new Vector3 (0, 0, angle));
					bulletpool.homingGreenbullet (3, 10, tr);
					tr.Rotate (new Vector3 (0, 0, -1 * angle));
				}
			}

		
			yield return new WaitForSeconds (0.5f);
			SetFire (transform.GetChild (0).GetChild (0));
			yield return new WaitForSeconds (3);

		
		}


	}

}
