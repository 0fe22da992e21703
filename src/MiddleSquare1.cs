/*
 * Attack moves the enemy along -up at speed 4, then after waitTime fires two full rings. SetFire
 * is called before and after each ring.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiddleSquare1 : EnemyMiddleBlue
{
	public float waitTime;
	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
	}
	
	IEnumerator Attack()
	{
		GetComponent<Rigidbody>().velocity = transform.up*-4f;
		yield return new WaitForSeconds(waitTime);
		
		for(int i=0;i<2;i++){
			SetFire(transform.GetChild(0).GetChild(1));
			yield return new WaitForSeconds(0.5f);
			for(int j=0; j<72; j++){
				bulletpool.getRedbullet(3,6f,transform.GetChild(1).GetChild(0),0f);
				// Seventy-two steps of 5 degrees make exactly 360, so child 1 ends where it began
				// and both rings line up.
				transform.GetChild(1).Rotate(0f,0f,5f);
			}
			yield return new WaitForSeconds(0.5f);
			SetFire(transform.GetChild(0).GetChild(1));
			yield return new WaitForSeconds(2f);
		}
	}
}
