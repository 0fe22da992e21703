/*
 * Attack moves the enemy along -up at speed 8, then after half a second fires from each muzzle
 * under child 1 every 0.05 seconds for about two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyIcosphere : EnemySmallBlue
{
	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
	}
	IEnumerator Attack()
	{
		GetComponent<Rigidbody>().velocity = transform.up*-8f;
		yield return new WaitForSeconds(0.5f);
		for(float t=0f; t<2f; t+=0.05f){
			foreach(Transform tr in transform.GetChild(1)){
				bulletpool.accelBluebullet(5,0.5f,8f,tr,0f,0.5f);
			}
			yield return new WaitForSeconds(0.05f);
		}
	}
}
