/*
 * Attack waits for Move to reach target, spins child 1 by angle degrees each physics step while
 * firing from its first child, and then leaves upward through Accel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyWinder1 : EnemySmallGreen
{
	public int angle;
	public Vector3 target;
	float speed = 14f;
	
	void Start()
	{
		base.Start();	
		StartCoroutine("Attack");
	}
	
	IEnumerator Attack(){
		GetComponent<Rigidbody>().velocity = (target-transform.position).normalized;
		yield return StartCoroutine(Move(target,speed));
		
		yield return new WaitForSeconds(0.5f);
		// i counts degrees turned, so the spin covers two full turns; angle 10 gives 72 shots, and
		// angle must be positive for the loop to end.
		for(int i=0; i<720; i+=angle){
			bulletpool.getRedbullet(3,8f,transform.GetChild(1).GetChild(0),0f);
			transform.GetChild(1).Rotate(0f, 0f, angle);
			yield return new WaitForFixedUpdate();
		}
		
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(Accel(Vector3.up, speed));
	}
}
