/*
 * Moves to target, then fires aimed red bursts while FireDevine sprays blue shots in parallel,
 * then stops the spray and accelerates downward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//赤弾と青弾を撃った後
//下へ移動して消える大青
public class BigCrystal1 : EnemyBigBlue
{

	public Vector3 target;
	// Start is called before the first frame update
	void Start()
    {
        base.Start();
		StartCoroutine("Attack");
    }

	IEnumerator Attack(){
		GetComponent<Rigidbody>().velocity = (target - transform.position).normalized * 6;
		yield return StartCoroutine(Move(target, 6));
		StartCoroutine("FireDevine");
		// Ten rounds: each muzzle under child 1 is aimed at the player, then fires five red
		// bullets with the second argument rising from 4 to 8.
		for(int i = 0; i < 10; i++){
			foreach(Transform tr in transform.GetChild(1)){
				Rotate_toPlayer(tr);
				for(int j = 0; j < 5; j++){
					bulletpool.getRedbullet(5, 4 + j, tr, 0f);
					yield return new WaitForSeconds(0.05f);
				}
			}
			yield return new WaitForSeconds(0.5f);
		}
		
		yield return new WaitForSeconds(1f);
		StopCoroutine("FireDevine");
		StartCoroutine(Accel(Vector3.up * -1, 6));
	}

	IEnumerator FireDevine(){
		while(true){
			// Muzzles under child 2 turn -0.5 degrees per physics step for 40 steps (20 degrees)
			// and then back, looping until StopCoroutine ends it.
			for(int i = 0; i < 40; i++){
				foreach(Transform tr in transform.GetChild(2)){
					bulletpool.getBluebullet(1, 10, tr, 0f);
					tr.Rotate(0, 0, -0.5f);
				}
				yield return new WaitForFixedUpdate();
			}
			for(int i = 0; i < 40; i++){
				foreach(Transform tr in transform.GetChild(2)){
					bulletpool.getBluebullet(1, 10, tr, 0f);
					tr.Rotate(0, 0, 0.5f);
				}
				yield return new WaitForFixedUpdate();
			}
		}
	}
}
