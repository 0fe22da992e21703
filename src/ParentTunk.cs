using UnityEngine;

//弾の親オブジェクト
public class ParentTunk : MonoBehaviour
{

	GameObject p;
	private float angle = 2;

	bool flg = true;

	void Start ()
	{
		p = GameObject.FindGameObjectWithTag ("Player");

		//真下の方向に進む
		GetComponent<Rigidbody> ().velocity = (this.transform.up) * -8;
	}

	void Update ()
	{

		// The group lives only while it has child bullets.
		if (this.transform.childCount == 0) {
			Destroy (this.gameObject);
		}

		//プレイヤー確認、一定以上近づいたら狙わない
		if (p == null || !flg) {
			return;
		} else {
			if (Vector3.Distance (p.transform.position, transform.position) < 2) {
				// Within two units steering stops for good, since flg is never set back.
				flg = false;
			}
		}
	
		//プレイヤーを追いかける
		Vector3 p_ = p.transform.position - transform.position;
		if (Vector3.Angle ((transform.up) * -1, p_) > angle) {
			// The sign of the z cross product picks the turning side.
			int sign = (transform.up.y * p_.x - transform.up.x * p_.y  < 0)  ? -1 : 1;
			this.transform.Rotate (0, 0, sign * angle);

			//真下の方向に進む
			GetComponent<Rigidbody> ().velocity = (this.transform.up) * -8;
		}



	}
}
