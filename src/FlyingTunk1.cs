/*
 * Fires one blue bullet from its second child half a second after Start, and does nothing more.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//飛んでくる戦車 中赤
public class FlyingTunk1 : EnemyMiddleRed
{
	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
  	}

	IEnumerator Attack(){
		yield return new WaitForSeconds(0.5f);
		bulletpool.getBluebullet(5, 8f, transform.GetChild(1), 0f);

	}
}
