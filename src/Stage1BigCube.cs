/*
 * Attack drifts along dir at speed 2 and after waitTime sets the Animator integer Fire to 1. Half
 * a second later it fires from the muzzles under child 1 until shotTime runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stage1BigCube : EnemyBigBlue
{
	public Vector3 dir;
	public float waitTime;
	public float shotTime;
	Animator anim;
	float speed = 2f;
	
	void Start()
	{
		base.Start();
		
		anim = transform.GetChild(1).GetComponent<Animator>();
		
		StartCoroutine("Attack");
	}
	
	IEnumerator Attack()
	{
		GetComponent<Rigidbody>().velocity = dir.normalized * speed;
		yield return new WaitForSeconds(waitTime);
		anim.SetInteger("Fire",1);
		yield return new WaitForSeconds(0.5f);
		float t=0f;
		while(t<shotTime){
			foreach(Transform tr in transform.GetChild(1)){
				bulletpool.getRedbullet(4,10f,tr,0f);
				// The yield is inside the foreach, so muzzles fire one per physics step and t
				// grows only per full pass; four muzzles with shotTime 1 take 20 passes, or 80
				// steps.
				yield return new WaitForFixedUpdate();
			}
			t += 0.05f;
		}
	}
}
