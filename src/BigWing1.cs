/*
 * Reaches target, then sways while firing blue wave fans from child 2 and randomly offset homing
 * green shots from child 1; FireHoming ends the sway and departs along dir.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//羽 大赤
public class BigWing1 : EnemyBigRed
{
	public Vector3 target;
	public Vector3 dir;

	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
	}

	IEnumerator Attack(){
		GetComponent<Rigidbody>().velocity = (target - transform.position).normalized * 14;


		yield return StartCoroutine(Move(target, 14));

		StartCoroutine(Furafura(0.5f, 0.2f, 10, 15));
		StartCoroutine("FireHoming");
		for(int i = 0; i < 4; i++){
			for(int j = 0; j < 3; j++){
				foreach(Transform tr in transform.GetChild(2)){
					// Sixteen shots 5 degrees apart turn each muzzle -80 degrees; the +80 undoes
					// that, so each fan starts at the same angle.
					for(int k = 0; k < 16; k++){
						bulletpool.waveBluebullet(0, 15, tr, 1.0f);
						tr.Rotate(0f, 0f, -5);
					}
					
					tr.Rotate(0f, 0f, 80);
				}
				yield return new WaitForSeconds(0.1f);
			}
			yield return new WaitForSeconds(2f);
			}		
	}

	IEnumerator FireHoming(){
		for(int i = 0; i < 7; i++){
			for(int j = 0; j < 10; j++){
				foreach(Transform tr in transform.GetChild(1)){
					// The integer Range excludes 10, so offsets run from -10 to 9 degrees and are
					// undone after each shot.
					float angle = Random.Range(-10, 10);
					
					tr.Rotate(0f, 0f, angle);
					bulletpool.homingGreenbullet(3, 8, tr);
					tr.Rotate(0f, 0f, -1 * angle);
				}
				yield return new WaitForSeconds(0.05f);
			}
			yield return new WaitForSeconds(1f);
		}

		flag_furafura = false;
		StartCoroutine(Accel(dir, 14));
	}
}
