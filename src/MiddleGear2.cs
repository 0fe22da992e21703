/*
 * Heads toward target and waits for Move to finish, then for about 10 seconds fires red bullets
 * from every child of its second child, rotating that group by angle after each volley, then waits
 * 2 seconds and accelerates downward.
 */
using UnityEngine;
using System.Collections;

//赤弾撃ち歯車
public class MiddleGear2 : EnemyMiddleBlue
{

	public Vector3 target;

	public float angle;

	void Start(){

		base.Start ();
		StartCoroutine ("Attack");

	}

	IEnumerator Attack(){

		GetComponent<Rigidbody>().velocity = (target - transform.position).normalized * 8;
		yield return StartCoroutine(Move(target, 8));


		// 撃つ
		float t = 0;
		// t grows by 0.05 per pass, so this gives about 200 volleys at 0.05-second spacing.
		while(t < 10){
			foreach(Transform tr in transform.GetChild (1)){
				bulletpool.getRedbullet(4,8,tr,0);
			}

			transform.GetChild(1).Rotate(new Vector3(0, 0, angle));

			yield return new WaitForSeconds(0.05f);
			t += 0.05f;
		}

		yield return new WaitForSeconds(2);

		StartCoroutine(Accel(Vector3.up * -1, 8));
	}
}
