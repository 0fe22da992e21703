/*
 * Start runs Attack, which flies to target through Move and starts Furafura and the endless Fire
 * loop. It then fires five rounds two seconds apart, stops Fire and leaves upward through Accel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BigCube2 : EnemyBigRed
{
	public Vector3 target;
	
	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
	}
	
	IEnumerator Attack()
	{
		GetComponent<Rigidbody>().velocity = (target - transform.position).normalized * 14f;
		
		yield return StartCoroutine(Move(target,14f));
		
		StartCoroutine(Furafura(2f, 1f, 10f, 20f));
		
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("Fire");
		
		for(int i=0; i<5; i++){
			for(int j=0; j<5; j++){
				// Only the third argument changes within a round: 8, 8.4, 8.8, 9.2, 9.6.
				Fire_wayblue(5,3,8f+0.4f*j,60f,transform.GetChild(2));
			}
			yield return new WaitForSeconds(2f);
		}
		
		yield return new WaitForSeconds(2f);
		flag_furafura = false;
		// Fire never ends by itself, so it has to be stopped by the same string name it was
		// started with.
		StopCoroutine("Fire");
		StartCoroutine(Accel(Vector3.up, 14f));
	}
	
	IEnumerator Fire()
	{
		while(true){
			foreach(Transform tr in transform.GetChild(1)){
				Fire_wayred(5,3,6f,90f,tr);
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
}
