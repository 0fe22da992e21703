/*
 * Drives the boss: after moving to (0, 9.5) it loops ellipse sweeps, aimed 3-way volleys,
 * center-aimed volleys, and Move2 passes with FireBody's aimed blue streams, plus a slow-motion
 * red lattice. Muzzles are the first child of each child of shotpos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fafnir : Boss
{
	/// <summary>
	/// Set by FireBody, which is started without waiting; Attack clears it after each Move2, and
	/// FireBody checks it only between muzzles.
	/// </summary>
	bool flgFire;

	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
	}

	IEnumerator Attack(){
		yield return StartCoroutine(Move(new Vector3(0, 9.5f, 0), 6));
		while(true){
			yield return StartCoroutine("Move1");
			yield return new WaitForSeconds(1f);
			yield return StartCoroutine("Fire3way");
			yield return new WaitForSeconds(2f);
			for(int i = 0; i < 2; i++){
				yield return StartCoroutine("FireCenter");
			}
			StartCoroutine("FireBody");
			yield return StartCoroutine("Move2", 1);
			flgFire = false;
			yield return StartCoroutine("Move3");
			yield return StartCoroutine("FireLattice");
			yield return new WaitForSeconds(1f);

			StartCoroutine("FireBody");
			yield return StartCoroutine("Move2", -1);
			flgFire = false;
		}
	}


	IEnumerator Fire3way(){
		Transform shotpos = transform.GetChild(0).GetChild(0);
		// Every fourth muzzle, from 4 to 28, is aimed once, then fires five volleys 0.05 s apart.
		for(int i = 1; i < 8; i++){
			Rotate_toPlayer(shotpos.GetChild(i * 4).GetChild(0));
			for(int j = 0; j < 5; j++){
				Fire_wayblue(5, 5, 8, 60, shotpos.GetChild(i * 4).GetChild(0));
				yield return new WaitForSeconds(0.05f);
			}
			yield return new WaitForSeconds(0.5f);
		}
	}

	IEnumerator FireLattice(){
		// Not awaited: two seconds in, timeDeccel halves Time.timeScale and clears
		// bulletpool.flgTime; the end of this method restores both.
		StartCoroutine("timeDeccel");
		Transform shotpos = transform.GetChild(0).GetChild(0);
		// Rotate_toPos gets a point one unit below muzzles 2-5 and 29-31, left of 6-12, above
		// 13-21 and right of 22-28.
		for(int i = 2; i < 6; i++){
			Transform tr = shotpos.GetChild(i).GetChild(0);
			Rotate_toPos(tr.position - Vector3.up, tr);
		}
		for(int i = 6; i < 13; i++){
			Transform tr = shotpos.GetChild(i).GetChild(0);
			Rotate_toPos(tr.position - Vector3.right, tr);
		}
		for(int i = 13; i < 22; i++){
			Transform tr = shotpos.GetChild(i).GetChild(0);
			Rotate_toPos(tr.position + Vector3.up, tr);
		}
		for(int i = 22; i < 29; i++){
			Transform tr = shotpos.GetChild(i).GetChild(0);
			Rotate_toPos(tr.position + Vector3.right, tr);
		}
		for(int i = 29; i < 32; i++){
			Transform tr = shotpos.GetChild(i).GetChild(0);
			Rotate_toPos(tr.position - Vector3.up, tr);
		}
		// Even muzzles fire each second, turning +10 degrees for 5 volleys, -10 for 10, then +10
		// for 2, a net turn of -30.
		for(int i = 0; i < 5; i++){
			for(int j = 2; j < 32; j += 2){
				bulletpool.getRedbullet(4, 3, shotpos.GetChild(j).GetChild(0), 0f);
				shotpos.GetChild(j).GetChild(0).Rotate(0, 0, 10);
			}
			yield return new WaitForSeconds(1f);
		}
		for(int i = 0; i < 10; i++){
			for(int j = 2; j < 32; j += 2){
				bulletpool.getRedbullet(4, 3, shotpos.GetChild(j).GetChild(0), 0f);
				shotpos.GetChild(j).GetChild(0).Rotate(0, 0, -10);
			}
			yield return new WaitForSeconds(1f);
		}
		for(int i = 0; i < 2; i++){
			for(int j = 2; j < 32; j += 2){
				bulletpool.getRedbullet(4, 3, shotpos.GetChild(j).GetChild(0), 0f);
				shotpos.GetChild(j).GetChild(0).Rotate(0, 0, 10);
			}
			yield return new WaitForSeconds(1f);
		}
		bulletpool.flgTime = true;
		Time.timeScale = 1;
	}

	IEnumerator FireCenter(){
		Transform shotpos = transform.GetChild(0).GetChild(0);

		// All 30 muzzles get Vector3.zero; they then fire one per frame from 2 to 31, back from 31
		// to 2, then in 15 pairs from both ends inward.
		for(int i = 2; i < 32; i++){
			Rotate_toPos(Vector3.zero, shotpos.GetChild(i).GetChild(0));
		}

		for(int i = 2; i < 32; i++){
			bulletpool.getRedbullet(0, 6, shotpos.GetChild(i).GetChild(0), 2);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(2f);
		for(int i = 31; i > 1; i--){
			bulletpool.getRedbullet(0, 6, shotpos.GetChild(i).GetChild(0), 2);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(2f);
		for(int i = 0; i < 15; i++){
			bulletpool.getRedbullet(0, 6, shotpos.GetChild(i + 2).GetChild(0), 2);
			bulletpool.getRedbullet(0, 6, shotpos.GetChild(31 - i).GetChild(0), 2);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(2f);
	}


	IEnumerator FireBody(){
		flgFire = true;
		Transform shotpos = transform.GetChild(0).GetChild(0);
		yield return new WaitForSeconds(1f);
		while(true){
		// Before each of its ten shots, a muzzle is re-aimed at the player and turned 0.5 * j more
		// degrees, from 0 to 4.5.
		for(int i = 2; i < 32; i++){
			if(!flgFire) yield break;
			for(int j = 0; j < 10; j++){
				Rotate_toPlayer(shotpos.GetChild(i).GetChild(0));
				shotpos.GetChild(i).GetChild(0).Rotate(0, 0, 0.5f * j);
				bulletpool.getBluebullet(1, 6 + j, shotpos.GetChild(i).GetChild(0), 0f);
				yield return new WaitForSeconds(0.05f);
			}
			yield return new WaitForSeconds(0.3f);
		}
		}
 	}

	//両サイドの移動
	IEnumerator Move1(){
		// t counts physics steps in seconds; x = 7.5 sin(60t) and y = 9.5 cos(60t) in degrees
		// trace one ellipse in 6 s, starting at the top and going right first.
		for(float t = 0f; t < 6; t += Time.fixedDeltaTime){
			transform.position = new Vector3(7.5f * Mathf.Sin(Mathf.Deg2Rad * 60 * t), 9.5f * Mathf.Sin(Mathf.Deg2Rad * (60 * t + 90)), 0);
			yield return new WaitForFixedUpdate();
		}
	}

	IEnumerator Move2(int dir){
		// Over 10 s, x makes one full swing of width 9 (right first when dir is 1) while y = 9.5
		// cos(9t) drops to 0.
		for(float t = 0f; t < 10; t += Time.fixedDeltaTime){
			transform.position = new Vector3(dir * 9f * Mathf.Sin(Mathf.Deg2Rad * 36 * t), 9.5f * Mathf.Sin(Mathf.Deg2Rad * (9 * t + 90)), 0);
			yield return new WaitForFixedUpdate();
		}

		// y = 9.5 sin(9t) climbs back to 9.5 as x swings out once and returns to 0.
		for(float t = 0f; t < 10; t += Time.fixedDeltaTime){
			transform.position = new Vector3(dir * 9f * Mathf.Sin(Mathf.Deg2Rad * 18 * t), 9.5f * Mathf.Sin(Mathf.Deg2Rad * (9 * t)), 0);
			yield return new WaitForFixedUpdate();
		}
	}

	IEnumerator Move3(){
		// Move1 mirrored: x is negated, so the ellipse goes left first.
		for(float t = 0f; t < 6; t += Time.fixedDeltaTime){
			transform.position = new Vector3(-7.5f * Mathf.Sin(Mathf.Deg2Rad * 60 * t), 9.5f * Mathf.Sin(Mathf.Deg2Rad * (60 * t + 90)), 0);
			yield return new WaitForFixedUpdate();
		}
	}

	IEnumerator timeDeccel(){
		yield return new WaitForSeconds(2f);
		bulletpool.flgTime = false;	
		Time.timeScale = 0.5f;
	}
}
