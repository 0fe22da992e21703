/*
 * Drops to a randomized height, fires a few red shots in place, then accelerates down and away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//その場で小赤発射の小緑
public class HoverCube1 : EnemySmallGreen
{
	public float target;
	int iteleNum = 5;
	float speed = 10;
	void Start()
	{
		base.Start();
		// The stop height varies by up to 2 units either way; for example, a target of 5 gives
		// anywhere from 3 to 7.
		target += Random.Range(-2f, 2f);
		StartCoroutine("Attack");
	}

	IEnumerator Attack(){

		GetComponent<Rigidbody>().velocity = Vector3.up * -1 * speed;
		yield return StartCoroutine(Move(new Vector3(transform.position.x, target, 0), speed));
		yield return new WaitForSeconds(0.2f);

		for(int i = 0; i < iteleNum; i++){
			bulletpool.getRedbullet(5, 10, transform.GetChild(1), 0f);
			yield return new WaitForSeconds(0.2f);
		}

		StartCoroutine(Accel(transform.up * -1, speed));
	}
}
