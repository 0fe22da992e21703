/*
 * Each frame, once hp reaches zero or below, awards score and combo, plays the big explosion sound
 * and effect, starts the GUI frame's Quake coroutine, and destroys the object.
 */
using UnityEngine;

//大型敵の基本クラス
public class Big: Enemy
{

	protected GameObject piece;

	protected void Update ()
	{

		if (hp <= 0) {
			//スコア加算
			GameManager.Instance.addEnemyScore (score);

			//コンボ増加
			GameManager.Instance.combo++;



			//爆発エフェクト
			se.playSE ("explosion_big");
			Instantiate (explosion, transform.position, Quaternion.identity);
			FindObjectOfType<GUIFlame> ().StartCoroutine ("Quake");
			//死亡
			Destroy (gameObject);

		}

	}



}
