/*
 * Moves along its own down direction at speed 8 and steers toward the Player-tagged object by 2
 * degrees per frame until within 2 units, then flies straight; it destroys itself once it has no
 * children.
 */
using UnityEngine;

//弾の親オブジェクト
public class ParentTunk : MonoBehaviour
{

	GameObject player;
	private float angle = 2;

	/// <summary>
	/// Cleared once the player comes within 2 units, after which steering stops for good.
	/// </summary>
	bool flg = true;

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");

		//真下の方向に進む
		GetComponent<Rigidbody> ().velocity = (this.transform.up) * -8;
	}

	void Update ()
	{

		if (this.transform.childCount == 0) {
			Destroy (this.gameObject);
		}

		//プレイヤー確認、一定以上近づいたら狙わない
		if (player == null || !flg) {
			return;
		} else {
			if (Vector3.Distance (player.transform.position, transform.position) < 2) {
				flg = false;
			}
		}
	
		//プレイヤーを追いかける
		Vector3 dif = player.transform.position - transform.position;
		// Turns only when the down direction is more than 2 degrees off the player, so it does not
		// overshoot back and forth.
		if (Vector3.Angle ((transform.up) * -1, dif) > angle) {
			// The sign of this 2D cross term tells which side of the up axis dif lies on, choosing
			// the turn direction.
			int sign = (transform.up.y * dif.x - transform.up.x * dif.y  < 0)  ? -1 : 1;
			this.transform.Rotate (0, 0, sign * angle);

			//真下の方向に進む
			GetComponent<Rigidbody> ().velocity = (this.transform.up) * -8;
		}



	}
}
