/*
 * Attack waits for Move to reach target, starts Furafura, and fires two fans of fifty homing shots
 * with SetFire called around each fan. It then leaves upward through Accel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiddleNeedle1 : EnemyMiddleRed
{
	public Vector3 target;
	public GameObject bullet;
	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
	}
	
	IEnumerator Attack()
	{
		GetComponent<Rigidbody>().velocity = (target - transform.position).normalized*10f;
		
		yield return StartCoroutine(Move(target,10f));
		
		StartCoroutine(Furafura(0.5f,0.5f,5f,10f));
		
		SetFire(transform.GetChild(0).GetChild(1));
		yield return new WaitForSeconds(0.5f);
		
		for(int i=0; i<2; i++){
			for(int j=0; j<50; j++){
				bulletpool.homingGreenbullet(3,14f,transform.GetChild(1));
				transform.GetChild(1).Rotate(0f,0f,2f);
			}
			// Fifty turns of 2 degrees sweep 100 degrees, so turning back by 100 returns child 1
			// to its start and both fans cover the same arc.
			transform.GetChild(1).Rotate(0f,0f,-100f);
			
			yield return new WaitForSeconds(0.5f);
			SetFire(transform.GetChild(0).GetChild(1));
			yield return new WaitForSeconds(3f);
		}
		
		StartCoroutine(Accel(Vector3.up,10f));
	}
}
