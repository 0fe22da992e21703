/*
 * Attack drifts down while swinging sideways for six seconds, stops, enables the colliders under
 * child 0, then loops forever. The loop runs FireSnipe between each of FireWinder1, FireWeb,
 * FireWinder2 and FireWeb, and waits for each with pauses. The two muzzles are the first children
 * of child 2 and child 1. Patterns that turn them or widen their fans switch their Snipe
 * components off and back on at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Zahhak : Boss
{
	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
	}
	
	IEnumerator Attack()
	{
		GetComponent<Rigidbody>().velocity = Vector3.up*-1.5f;
		float t = 0f;
		while(t<=6f){
			Vector3 pos = transform.position;
			// Only x is written; y comes from the velocity. x is 8 at t=1, 0 at t=2 and -8 at t=3,
			// so six seconds make one and a half swings that end near x=0.
			pos.x = 8f*Mathf.Sin(Mathf.PI/2f*t);
			transform.position = pos;
			yield return new WaitForEndOfFrame();
			t += Time.deltaTime;
		}
		
		// Without this the boss would keep sinking at 1.5 while the patterns play.
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		foreach(Transform tr in transform.GetChild(0)){
			tr.GetComponent<BoxCollider>().enabled = true;
		}
		
		while(true){
			yield return StartCoroutine("FireSnipe");
			yield return new WaitForSeconds(1f);
			yield return StartCoroutine("FireWinder1");
			yield return new WaitForSeconds(2f);
			yield return StartCoroutine("FireSnipe");
			yield return new WaitForSeconds(1f);
			yield return StartCoroutine("FireWeb");
			yield return new WaitForSeconds(2f);
			
			yield return StartCoroutine("FireSnipe");
			yield return new WaitForSeconds(1f);
			yield return StartCoroutine("FireWinder2");
			yield return new WaitForSeconds(2f);
			yield return StartCoroutine("FireSnipe");
			yield return new WaitForSeconds(1f);
			yield return StartCoroutine("FireWeb");
			yield return new WaitForSeconds(2f);
		}
	}
	
	IEnumerator FireSnipe(){
		Transform[] shotPos = new Transform[2];
		shotPos[0] = transform.GetChild(2).GetChild(0);
		shotPos[1] = transform.GetChild(1).GetChild(0);
		
		for(int i=0; i<3; i++){
			foreach(Transform tr in shotPos){
				for(int j=0; j<10;j++){
					// The second argument runs 6 to 9.6 and the fan's third 4 to 7.6; the
					// one-second wait sits inside the foreach, so the muzzles take turns for six
					// seconds in all.
					bulletpool.getBluebullet(5,6f+0.4f*j,tr,0f);
					Fire_wayblue(5,4,4f+0.4f*j,120f,tr);
				}
				
				yield return new WaitForSeconds(1f);
			}
		}
	}
	
	IEnumerator FireWinder1(){
		Transform[] shotPos = new Transform[2];
		shotPos[0] = transform.GetChild(2).GetChild(0);
		shotPos[1] = transform.GetChild(1).GetChild(0);
		
		// Forty steps of 0.05 seconds take about two seconds, and the red fan from the body fires
		// once halfway through.
		for(int i=0; i<40; i++){
			foreach(Transform tr in shotPos){
				Fire_wayblue(3,2,12f,60f,tr);
			}
			yield return new WaitForSeconds(0.05f);
			if(i == 19){
				Fire_wayred(3,8,6f,10f,transform);
			}
		}
		
		foreach(Transform tr in shotPos){
			tr.GetComponent<Snipe>().enabled = false;
		}
		// With Snipe off, the fourth argument narrows from 60 to 2 over 30 steps, and the next
		// loop widens it from 0 to 58.
		for(int i=0; i<30; i++){
			foreach(Transform tr in shotPos){
				Fire_wayblue(3,2,12f,60-i*2,tr);
			}
			yield return new WaitForSeconds(0.05f);
		}
		Fire_wayred(3,8,6f,10f,transform);
		for(int i=0; i<30; i++){
			foreach(Transform tr in shotPos){
				Fire_wayblue(3,2,12f,i*2,tr);
			}
			yield return new WaitForSeconds(0.05f);
		}
		Fire_wayred(3,8,6f,10f,transform);
		// Sixty one-degree turns one way and then sixty back leave both muzzles where they began
		// before Snipe is switched on again.
		for(int i=0; i<60; i++){
			foreach(Transform tr in shotPos){
				Fire_wayblue(3,2,12f,60f,tr);
			}
			shotPos[0].Rotate(0f,0f,-1f);
			shotPos[1].Rotate(0f,0f,-1f);
			yield return new WaitForSeconds(0.05f);
		}
		Fire_wayred(3,8,6f,10f,transform);
		for(int i=0; i<60; i++){
			foreach(Transform tr in shotPos){
				Fire_wayblue(3,2,12f,60f,tr);
			}
			shotPos[0].Rotate(0f,0f,1f);
			shotPos[1].Rotate(0f,0f,1f);
			yield return new WaitForSeconds(0.05f);
		}
		foreach(Transform tr in shotPos){
			tr.GetComponent<Snipe>().enabled = true;
		}
	}
	
	IEnumerator FireWinder2(){
		Transform[] shotPos = new Transform[2];
		shotPos[0] = transform.GetChild(2).GetChild(0);
		shotPos[1] = transform.GetChild(1).GetChild(0);
		
		for(int i=0; i<40; i++){
			foreach(Transform tr in shotPos){
				Fire_wayblue(3,2,12f,60f,tr);
			}
			yield return new WaitForSeconds(0.05f);
			if(i == 19){
				Fire_wayred(3,8,6f,10f,transform);
			}
		}
		
		foreach(Transform tr in shotPos){
			tr.GetComponent<Snipe>().enabled = false;
		}
		for(int i=0; i<30; i++){
			foreach(Transform tr in shotPos){
				Fire_wayblue(3,2,12f,60-i*2,tr);
			}
			yield return new WaitForSeconds(0.05f);
		}
		Fire_wayred(3,8,6f,10f,transform);
		for(int i=0; i<30; i++){
			foreach(Transform tr in shotPos){
				Fire_wayblue(3,2,12f,i*2,tr);
			}
			yield return new WaitForSeconds(0.05f);
		}
		Fire_wayred(3,8,6f,10f,transform);
		for(int i=0; i<60; i++){
			foreach(Transform tr in shotPos){
				Fire_wayblue(3,2,12f,60f,tr);
			}
			// The same as FireWinder1 except that the two final sweeps go the other way, +1 degree
			// first and then -1.
			shotPos[0].Rotate(0f,0f,1f);
			shotPos[1].Rotate(0f,0f,1f);
			yield return new WaitForSeconds(0.05f);
		}
		Fire_wayred(3,8,6f,10f,transform);
		for(int i=0; i<60; i++){
			foreach(Transform tr in shotPos){
				Fire_wayblue(3,2,12f,60f,tr);
			}
			shotPos[0].Rotate(0f,0f,-1f);
			shotPos[1].Rotate(0f,0f,-1f);
			yield return new WaitForSeconds(0.05f);
		}
		foreach(Transform tr in shotPos){
			tr.GetComponent<Snipe>().enabled = true;
		}
	}
	
	IEnumerator FireWeb(){
		Transform[] shotPos = new Transform[2];
		shotPos[0] = transform.GetChild(2).GetChild(0);
		shotPos[1] = transform.GetChild(1).GetChild(0);
		
		foreach(Transform tr in shotPos){
			tr.GetComponent<Snipe>().enabled = false;
		}
		// FireWeb only changes the fan: 90 for two seconds, then 90 down to 46 at third argument
		// 12, then 45 up to 89 at third argument 20.
		for(int i=0; i<40; i++){
			foreach(Transform tr in shotPos){
				Fire_wayred(4,4,12f,90f,tr);
			}
			yield return new WaitForSeconds(0.05f);
		}
		for(int i=0; i<45; i++){
			foreach(Transform tr in shotPos){
				Fire_wayred(4,4,12f,90-i,tr);
			}
			yield return new WaitForSeconds(0.05f);
		}
		for(int i=0; i<40; i++){
			foreach(Transform tr in shotPos){
				Fire_wayred(4,4,20f,45f,tr);
			}
			yield return new WaitForSeconds(0.05f);
		}
		for(int i=0; i<45; i++){
			foreach(Transform tr in shotPos){
				Fire_wayred(4,4,20f,45+i,tr);
			}
			yield return new WaitForSeconds(0.05f);
		}
		foreach(Transform tr in shotPos){
			tr.GetComponent<Snipe>().enabled = true;
		}
	}	
}
