/*
 * Reaches target, fires blue volleys from child 1's muzzles while turning that group by angle each
 * step, then descends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//弾を青くなめながら撃つ歯車
public class MiddleGear1 : EnemyMiddleBlue
{

	public Vector3 target;

	public float angle;
	// Start is called before the first frame update
	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
	}

	IEnumerator Attack(){
		GetComponent<Rigidbody>().velocity = (target - transform.position).normalized * 8;


		yield return StartCoroutine(Move(target, 8));
		// t counts 0.05 per step, so there are about 200 volleys; with an angle of 3 the group
		// turns about 600 degrees in all.
		for(float t = 0; t < 10; t += 0.05f){
			foreach(Transform tr in transform.GetChild(1)){
				bulletpool.getBluebullet(4, 8f, tr, 0f);
			}
			

			transform.GetChild(1).Rotate(0, 0, angle);
			
			yield return new WaitForSeconds(0.05f);
		}
		yield return new WaitForSeconds(2f);


		StartCoroutine(Accel(Vector3.up * -1, 8));


	}
}
