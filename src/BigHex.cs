/*
 * Start runs Attack, which drifts along dir at speed 3 and after two seconds starts FireMissile
 * beside it. Attack then fires two bursts of about twenty steps, one shot per muzzle under child 1
 * each 0.05 seconds, three seconds apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BigHex : EnemyBigRed
{
	public Vector3 dir;
	
	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
	}
	
	IEnumerator Attack()
	{
		GetComponent<Rigidbody>().velocity = dir.normalized*3f;
		yield return new WaitForSeconds(2f);
		StartCoroutine("FireMissile");
		for(int i=0; i<2; i++){
			for(float t=0f; t<1f; t+=0.05f){
				foreach(Transform tr in transform.GetChild(1)){
					Rotate_toPlayer(tr);
					bulletpool.getRedbullet(3,10f,tr,0f);
				}
				yield return new WaitForSeconds(0.05f);
			}
			yield return new WaitForSeconds(3f);
		}
	}
	
	IEnumerator FireMissile(){
		for(int i=0; i<4; i++){
			Fire_circleblue(4,18,6f,0f,transform.GetChild(2));
			// The ten-degree turn between the two rings offsets the second ring from the first,
			// and the turns add up over the four rounds to 40 degrees.
			transform.GetChild(2).Rotate(0f,0f,10f);
			Fire_circleblue(4,18,8f,0f,transform.GetChild(2));
			yield return new WaitForSeconds(2f);
		}
	}
}
