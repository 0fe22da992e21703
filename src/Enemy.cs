using UnityEngine;
using System.Collections;

//敵の基本クラス
public class Enemy : MonoBehaviour
{
	public int hp;
	public int score;

	protected SoundPlayer se;
	protected GameObject explosion;
	protected Pool_EnemyBullet bulletpool;
	protected bool flag_furafura;

	protected void Start ()
	{
		bulletpool = Pool_EnemyBullet.Instance;
		se = SoundPlayer.Instance;
	}

	protected void Update ()
	{
		if (hp <= 0) {
			//スコア加算
			GameManager.Instance.addEnemyScore (score);

			//コンボ増加
			GameManager.Instance.combo++;

			//爆発エフェクト
			se.playSE ("explosion");
			Instantiate (explosion, transform.position, Quaternion.identity);
			//死亡
			Destroy (gameObject);
		}
	}

	//自機の弾かビームに当たったらHPが減る
	void OnTriggerEnter (Collider c)
	{
		if (c.gameObject.tag == "PlayerBullet" || c.gameObject.tag == "PlayerBeam") {
			hp--;
		}
	}

	/// <summary>
	/// Carries the body to target at speed, and stops it there.
	/// </summary>
	protected IEnumerator Move (Vector3 target, float speed)
	{
		Rigidbody r = GetComponent<Rigidbody> ();
		while (Vector3.Distance (transform.position, target) > speed * Time.fixedDeltaTime) {
			r.velocity = (target - transform.position).normalized * speed;
			yield return new WaitForFixedUpdate ();
		}
		r.velocity = Vector3.zero;
		transform.position = target;
	}

	/// <summary>
	/// The exit: speeds up from rest along dir, reaching speed after one second.
	/// </summary>
	protected IEnumerator Accel (Vector3 dir, float speed)
	{
		Rigidbody r = GetComponent<Rigidbody> ();
		for (float t = 0f; t < 1f; t += Time.fixedDeltaTime) {
			r.velocity = dir.normalized * speed * t;
			yield return new WaitForFixedUpdate ();
		}
		r.velocity = dir.normalized * speed;
	}

	/// <summary>
	/// Sways the body about where it is, width and height its reach and xSpeed and ySpeed the rates
	/// in radians per second, until flag_furafura is cleared. Only the change of the sway is added
	/// each frame, so a velocity set meanwhile still carries the body.
	/// </summary>
	protected IEnumerator Furafura (float width, float height, float xSpeed, float ySpeed)
	{
		flag_furafura = true;
		Vector3 last = Vector3.zero;
		for (float t = 0f; flag_furafura; t += Time.deltaTime) {
			Vector3 sway = new Vector3 (width * Mathf.Sin (xSpeed * t), height * Mathf.Sin (ySpeed * t), 0f);
			transform.position = transform.position + sway - last;
			last = sway;
			yield return null;
		}
	}

	//自機を狙う
	protected void Rotate_toPlayer (Transform tr)
	{
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if (player != null) {
			Rotate_toPos (player.transform.position, tr);
		}
	}

	// Shots fly along -up, so up points from the target to the muzzle.
	protected void Rotate_toPos (Vector3 pos, Transform tr)
	{
		tr.rotation = Quaternion.FromToRotation (Vector3.up, tr.position - pos);
	}

	protected void Fire_wayred (int type, int way, float speed, float angle, Transform tr)
	{
		Fire_way (true, type, way, speed, angle, tr);
	}

	protected void Fire_ougired (int type, int way, float speed, float angle, Transform tr)
	{
		Fire_way (true, type, way, speed, angle, tr);
	}

	protected void Fire_wayblue (int type, int way, float speed, float angle, Transform tr)
	{
		Fire_way (false, type, way, speed, angle, tr);
	}

	/// <summary>
	/// way bullets spread evenly across angle degrees about the muzzle's aim; a single one flies
	/// straight along it.
	/// </summary>
	void Fire_way (bool red, int type, int way, float speed, float angle, Transform tr)
	{
		Quaternion aim = tr.rotation;
		for (int i = 0; i < way; i++) {
			float a = way == 1 ? 0f : -angle / 2f + angle * i / (way - 1);
			tr.rotation = aim * Quaternion.Euler (0f, 0f, a);
			if (red) {
				bulletpool.getRedbullet (type, speed, tr, 0f);
			} else {
				bulletpool.getBluebullet (type, speed, tr, 0f);
			}
		}
		tr.rotation = aim;
	}

	/// <summary>
	/// way bullets evenly round the circle from the muzzle's aim, each spread at random by up to
	/// angle degrees.
	/// </summary>
	protected void Fire_circleblue (int type, int way, float speed, float angle, Transform tr)
	{
		Quaternion aim = tr.rotation;
		for (int i = 0; i < way; i++) {
			tr.rotation = aim * Quaternion.Euler (0f, 0f, 360f * i / way);
			bulletpool.getBluebullet (type, speed, tr, angle);
		}
		tr.rotation = aim;
	}

	//砲台のアニメーションを撃つ・撃たないで切り替える
	protected void SetFire (Transform tr)
	{
		Animator anim = tr.GetComponent<Animator> ();
		anim.SetInteger ("Fire", 1 - anim.GetInteger ("Fire"));
	}

	//狙い撃ちの砲台を止める・動かすで切り替える
	protected void SetSnipe (Transform tr)
	{
		foreach (Snipe s in tr.GetComponentsInChildren<Snipe> ()) {
			s.enabled = !s.enabled;
		}
	}
}
