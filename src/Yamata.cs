/*
 * Attack moves the boss along a six-second entry path, enables the colliders under child 2, then
 * repeats four patterns forever. Each pattern is awaited through yield return StartCoroutine, with
 * pauses between them. Fire_8way turns child 1, Fire_snipe turns the eight arms under child 3,
 * Fire_cutway uses the eight muzzles under child 0, and FireStream uses the muzzles under child 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Yamata : Boss
{
	public GameObject stream;
	
	void Start ()
	{
		base.Start();
		
		StartCoroutine("Attack");
	}
	
	IEnumerator Attack()
	{
		float t = 0f;
		while(t<=6f){
			// The radius shrinks as t nears 6: t=0 puts the boss at about (15.4, 6), t=1 at (0, 1)
			// and t=6 at (0, 6), so it spirals in.
			transform.position = new Vector3(6.28f*Mathf.Sqrt(6f-t)*Mathf.Cos(Mathf.PI/2f*t),
				6f-(6f-t)*Mathf.Sin(Mathf.PI/2f*t), 0f);
			yield return new WaitForEndOfFrame();
			// t is checked before use, so 6-t never goes negative inside Sqrt, and the last
			// position is set at some t at or just below 6.
			t += Time.deltaTime;
		}
		
		foreach(Transform tr in transform.GetChild(2)){
			tr.GetComponent<BoxCollider>().enabled = true;
		}
		
		while(true){
			
			yield return new WaitForSeconds(0.5f);
			yield return StartCoroutine("Fire_8way");
			yield return new WaitForSeconds(2f);
			yield return StartCoroutine("Fire_snipe");
			yield return new WaitForSeconds(1.5f);
			yield return StartCoroutine("Fire_cutway");
			yield return new WaitForSeconds(2f);
			yield return StartCoroutine("FireStream");
			yield return new WaitForSeconds(1.5f);
		}
	}
	
	IEnumerator Fire_8way()
	{
		for(int i=0; i<36; i++){
			// Thirty-six 5-degree steps turn child 1 through 180 degrees in 7.2 seconds, and the
			// second loop turns it back by the same amount.
			Fire_wayred(4,8,7f,140f,transform.GetChild(1));
			transform.GetChild(1).Rotate(0f, 0f, 5f);
			yield return new WaitForSeconds(0.2f);
		}
		for(int i=0; i<36; i++){
			Fire_wayred(4,8,7f,140f,transform.GetChild(1));
			transform.GetChild(1).Rotate(0f, 0f, -5f);
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	IEnumerator Fire_snipe()
	{
		for(int x=0; x<5; x++){
			for(int i=0; i<30; i++){
				for(int j=0; j<8;j++){
					// Even arms fire blue shots and odd arms fire red ones.
					if(j%2 == 0){
						bulletpool.getBluebullet(3, 10f, transform.GetChild(3).GetChild(j).GetChild(0), 0f);
					}
					else{
						bulletpool.getRedbullet(3, 10f, transform.GetChild(3).GetChild(j).GetChild(0), 0f);
					}
				}
				for(int j=0; j<4; j++){
					// Arms 0 to 3 turn one way and 4 to 7 the other, one degree per frame, so each
					// arm swings 30 degrees and back five times; sweep speed depends on frame
					// rate.
					transform.GetChild(3).GetChild(j).Rotate(0f,0f,-1f);
					transform.GetChild(3).GetChild(j+4).Rotate(0f,0f,1f);
				}
				yield return new WaitForEndOfFrame();
			}
			
			for(int i=0; i<30; i++){
				for(int j=0; j<8;j++){
					if(j%2 == 0){
						bulletpool.getBluebullet(3, 10f, transform.GetChild(3).GetChild(j).GetChild(0), 0f);
					}
					else{
						bulletpool.getRedbullet(3, 10f, transform.GetChild(3).GetChild(j).GetChild(0), 0f);
					}
				}
				for(int j=0; j<4; j++){
					transform.GetChild(3).GetChild(j).Rotate(0f,0f,1f);
					transform.GetChild(3).GetChild(j+4).Rotate(0f,0f,-1f);
				}
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	IEnumerator Fire_cutway()
	{
		// The muzzles are handled one after another, each taking about one and a half seconds, so
		// the eight take about twelve seconds.
		Transform[] shotPos = new Transform[8];
		for(int i=0; i<8; i++){
			shotPos[i] = transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0);
		}
		
		// The two barrels open to plus and minus 30 degrees, sweep shut over one second and hold;
		// aiming by Snipe is paused meanwhile so it cannot turn the barrels.
		foreach(Transform tr in shotPos){
			tr.GetChild(0).Rotate(0f,0f,-30f);
			tr.GetChild(1).Rotate(0f,0f,30f);
			tr.GetComponent<Snipe>().enabled = false;
			
			for(float t=0f; t<1f; t+=Time.fixedDeltaTime){
				bulletpool.getGreenbullet(2, 24f, tr.GetChild(0), 0f);
				bulletpool.getGreenbullet(2, 24f, tr.GetChild(1), 0f);
				tr.GetChild(0).Rotate(0f,0f,Time.fixedDeltaTime*30f);
				tr.GetChild(1).Rotate(0f,0f,Time.fixedDeltaTime*-30f);
				yield return new WaitForFixedUpdate();
			}
			for(float t=0f; t<0.5f; t+=Time.deltaTime){
				bulletpool.getGreenbullet(2,24f,tr.GetChild(0),0f);
				bulletpool.getGreenbullet(2,24f,tr.GetChild(1),0f);
				yield return new WaitForFixedUpdate();
			}
			// The sweep leaves them about shut; both are put back on the muzzle's aim.
			tr.GetChild(0).rotation = tr.rotation;
			tr.GetChild(1).rotation = tr.rotation;
			tr.GetComponent<Snipe>().enabled = true;
		}
	}
	
	IEnumerator FireStream()
	{
		for(int i=0; i<3; i++){
			for(int k=0; k<5; k++){
				// Each burst fires a fan from child 4 and then three homing shots per muzzle,
				// turning each muzzle 20 degrees after each shot.
				Fire_wayred(0,8,12f,140f,transform.GetChild(4));
				for(int j=0; j<3; j++){
					foreach(Transform tr in transform.GetChild(4)){
						bulletpool.homingGreenbullet(0,12f,tr);
						tr.Rotate(0f,0f,20f);
					}
				}
				foreach(Transform tr in transform.GetChild(4)){
					// The turns +60, -10 and -50 add up to zero, so each muzzle fires at offsets
					// 0, 20, 40 and 50 and ends where it started.
					tr.Rotate(0f,0f,-10f);
					bulletpool.homingGreenbullet(0,12f,tr);
					tr.Rotate(0f,0f,-50f);
				}
				yield return new WaitForSeconds(0.05f);
			}
			yield return new WaitForSeconds(1.5f);
		}
	}
}
