/*
 * Start does not begin the attack; init stores the turn rate, duration and fire delay and then
 * starts Attack. Each physics step the enemy turns by angle degrees per second along a curve. Fire
 * shoots one aimed ring 0.5 + waitTime seconds after init.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CurveCube2 : EnemySmallRed
{
	float angle,time,waitTime;
	
	void Start()
	{
		base.Start();	
	}
	
	public void init(float a, float t, float wt){
		angle = a; time = t; waitTime = wt;
		StartCoroutine("Attack");
	}
	
	IEnumerator Attack(){
		GetComponent<Rigidbody>().velocity = transform.up * -15f;
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("Fire");
		for(float t=0f; t<time; t+=Time.fixedDeltaTime){
			// Rotating the transform leaves the Rigidbody velocity as it was, so the velocity is
			// set again along the new heading every step.
			GetComponent<Rigidbody>().velocity = transform.up*-15f;
			transform.Rotate(0f,0f,angle*Time.fixedDeltaTime);
			yield return new WaitForFixedUpdate();
		}
	}
	
	IEnumerator Fire(){
		yield return new WaitForSeconds(waitTime);
		Rotate_toPlayer(transform.GetChild(1));
		Fire_circleblue(3,4,10f,2f,transform.GetChild(1));
	}
}
