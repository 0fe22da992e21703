/*
 * Moves the enemy along a quadratic Bezier curve from its spawn position, bent by controler, to
 * goal, then destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//出現した後弧を描きながら飛んでくる小青
public class BezierCube1 : EnemySmallBlue
{
	public Vector3 goal;

	public Vector3 controler;

	void Start()
	{
		base.Start();
		start = transform.position;
		StartCoroutine("Attack");
	}

	Vector3 start;

	bool flagFire;

	IEnumerator Attack(){
		for(float t = 0f; t <= 1f; t += Time.deltaTime){
			transform.position = Mathf.Pow(1 - t, 2) * start + 2 * t * (1 - t) * controler + t * t * goal;

			yield return new WaitForEndOfFrame();
			// flagFire limits the aimed shot to one, fired once t passes 0.2, about a fifth of a
			// second in.
			if(!flagFire && t > 0.2f){
				Rotate_toPlayer(transform.GetChild(1));
				bulletpool.getRedbullet(5, 8f, transform.GetChild(1), 0f);
				flagFire = true;
			}
		}
		Destroy(gameObject);
	}
}
