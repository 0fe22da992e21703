/*
 * Reaches target, fires rotating fan bursts from child 1's muzzles for 80 rounds while FireWall
 * sweeps waves from child 2, then accelerates along dir.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//青い壁 大青
public class BigPyramid1 : EnemyBigBlue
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
		StartCoroutine("FireWall");

		// 80 rounds at 0.1 s apart; each muzzle turns 40 degrees per round, so it makes a full
		// turn every nine rounds.
		for(int i = 0; i < 80; i++){
			foreach(Transform tr in transform.GetChild(1)){
				Fire_ougired(5, 2, 4f, 180f, tr);
				tr.Rotate(0f, 0f, 40f);
			}
			yield return new WaitForSeconds(0.1f);
		}
		StartCoroutine(Accel(dir, 14f));
	}

	IEnumerator FireWall(){
		yield return new WaitForSeconds(1f);
		for(int i = 0; i < 3; i++){
			for(int j = 0; j < 15; j++){
				bulletpool.waveBluebullet(1, 15, transform.GetChild(2), 1.0f);
				transform.GetChild(2).Rotate(0f, 0f, 2);
				yield return new WaitForFixedUpdate();
			}

			yield return new WaitForSeconds(1f);
			// Turning back 30 degrees undoes the +2 x 15 sweep, and the matching +30 after the
			// second sweep restores the original angle.
			transform.GetChild(2).Rotate(0f, 0f, -30);
			for(int j = 0; j < 15; j++){
				bulletpool.waveBluebullet(1, 15, transform.GetChild(2), 1.0f);
				transform.GetChild(2).Rotate(0f, 0f, -2);
				yield return new WaitForFixedUpdate();
			}
			transform.GetChild(2).Rotate(0f, 0f, 30f);		

			yield return new WaitForSeconds(1f);
		}
	}
}
