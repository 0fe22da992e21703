/*
 * Started by init rather than Start: goes to the given position, accelerates along its own
 * downward axis, and fires one aimed blue shot half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//曲がる緑キューブ
public class CurveCube3 : EnemySmallGreen
{
	Vector3 target;

	public void init(Vector3 pos){
		target = pos;
		StartCoroutine("Attack");
  	}

    IEnumerator Attack(){
		GetComponent<Rigidbody>().velocity = (target - transform.position).normalized * 16;

		yield return StartCoroutine(Move(target, 16));

		StartCoroutine(Accel(transform.up * -1, 16));

		yield return new WaitForSeconds(0.5f);
		Rotate_toPlayer(transform.GetChild(1));
		bulletpool.getBluebullet(4, 8, transform.GetChild(1), 0f);
	}
}
