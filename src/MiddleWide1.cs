/*
 * Attack flies to target through Move and starts Furafura. It then fires two volleys waitTime
 * apart from each muzzle under child 1, clears flag_furafura and leaves along dir through Accel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiddleWide1 : EnemyMiddleBlue
{
	public Vector3 target,dir;
	public float waitTime = 3f;
	float speed = 18f;
	
	void Start()
	{
		base.Start();
		
		StartCoroutine("Attack");
	}
	
	IEnumerator Attack()
	{
		GetComponent<Rigidbody>().velocity = (target - transform.position).normalized * speed;
		
		yield return StartCoroutine(Move(target,speed));
		
		StartCoroutine(Furafura(0.5f, 0.2f, 10f, 20f));
		
		yield return new WaitForSeconds(0.5f);
		for(int i=0; i<2; i++){
			// Only the first muzzle is aimed at the player; the others keep their own rotation.
			Rotate_toPlayer(transform.GetChild(1).GetChild(0));
			foreach(Transform tr in transform.GetChild(1)){
				for(int j=0; j<3; j++){
					// j sets the second argument to 8, 9, 10 and the third argument of the fan to
					// 6, 7, 8.
					bulletpool.getRedbullet(5,8+j,tr,0f);
					Fire_wayblue(5,2,6+j,10f,tr);
				}
			}
			yield return new WaitForSeconds(waitTime);
		}
		
		flag_furafura = false;
		StartCoroutine(Accel(dir, speed));
	}
}
