/*
 * Drives the player ship each frame. It reads raw axis input, moves the ship inside a clamped
 * rectangle, starts a short boost on Fire3 once a cooldown has passed, and slows the ship while
 * Fire2 is held. A collision only sets flgDeath; the next Update then clears enemy bullets, costs
 * a life, spawns the explosion and destroys the ship.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Player : MonoBehaviour {
	private Animator turretAnim;
	private Animator shotposAnim;
	private Animator anim;

	private float speed = 5.0f;

	float fastSpeed = 8f;
	float slowSpeed = 3f;
	
	/// <summary>
	/// Seconds since the last boost; it starts at 1.0, above interbalBoost, so the first boost can
	/// fire at once.
	/// </summary>
	float timeAction = 1.0f;
	/// <summary>
	/// True only during the 0.2 s of a boost; Move and OnTriggerEnter both read it.
	/// </summary>
	public bool flagAction = false;

	//移動範囲の制限用の値
	float maxHight = 9.7f;		//縦
	float maxWidth = 7.8f;		//横

	public bool flgDeath = false;

	float interbalBoost = 0.5f;
	GameObject explosion;
	SoundPlayer se;

	void Start () {
		speed = fastSpeed;
		Pool_EnemyBullet.Instance.flagFire = true;
		se = SoundPlayer.Instance;
		explosion = Resources.Load ("Effect/PlayerExplosion") as GameObject;
		// The ship spawns invulnerable because Guard disables the collider for 5 seconds.
		StartCoroutine ("Guard");
	}
	// Update is called once per frame
	void Update (){
		float x = Input.GetAxisRaw("Horizontal");
		float y = Input.GetAxisRaw("Vertical");
		
		Vector2 vec = new Vector2(x, y);
		
		// Normalizing keeps diagonal speed equal to straight speed; for input (1,1) each axis gets
		// about 0.71 times speed and deltaTime.
		Move(vec.normalized);
		
		if (timeAction < interbalBoost) {
			timeAction += Time.deltaTime;
		}

		// Reset every frame so slowSpeed applies only in frames where Fire2 is held.
		speed = fastSpeed;
		if (Input.GetButtonDown ("Fire3") && timeAction >= interbalBoost) {
			Vector3 moveDir = new Vector3 (x, y, 0);
			StartCoroutine ("QuickBoost", moveDir.normalized);
		} 

		if (Input.GetButton ("Fire1") || Input.GetButton ("Fire2")) {
			if (Input.GetButton ("Fire2")) {
				speed = slowSpeed;				
			}			
		}

		// This is the cooldown gauge: timeAction climbs from 0 to 0.5, so doubling it maps it to a
		// 0 to 1 fill.
		transform.GetChild(3).GetChild (1).GetComponent<Image>().fillAmount = timeAction * 2f;

		if (flgDeath) {
			GameObject[] enemyBullets = GameObject.FindGameObjectsWithTag ("EnemyBullet");
			foreach(GameObject bullet in enemyBullets) {
				if(bullet.GetComponent<EnemyBullet>() != null) bullet.GetComponent<EnemyBullet>().setFalse();
			}
			GameManager.Instance.life--;
			Pool_EnemyBullet.Instance.flagFire = false;
			Instantiate(explosion, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		
	}

	//x,yの移動
	void Move (Vector2 dir){
		if (! flagAction) {
			Vector3 pos = transform.position;
			pos.x += dir.x * Time.deltaTime * speed;
			pos.y += dir.y * Time.deltaTime * speed;

			transform.position = new Vector3 (Mathf.Clamp (pos.x, maxWidth*-1f, maxWidth), Mathf.Clamp (pos.y, maxHight*-1f, maxHight), 0f);
		} else {
			Vector3 pos = transform.position;
			// During a boost the ship moves at twice the fast speed, ignoring speed, but stays
			// clamped.
			pos.x += dir.x * Time.deltaTime * fastSpeed*2f;
			pos.y += dir.y * Time.deltaTime * fastSpeed*2f;			

			transform.position = new Vector3 (Mathf.Clamp (pos.x, maxWidth*-1f, maxWidth), Mathf.Clamp (pos.y, maxHight*-1f, maxHight), 0f);
		}
	}	

	//危なくなったら飛ぶやつ
	IEnumerator QuickBoost(Vector3 dir){
		se.playSE ("boost");
		flagAction = true;
		// Zeroing starts the cooldown that Update refills by deltaTime until it reaches
		// interbalBoost.
		timeAction = 0f;
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).GetComponent<PartileParent> ().init ();
		transform.GetChild (4).GetComponent<Animator> ().SetFloat ("Action", 1);
		yield return new WaitForSeconds (0.2f);
		transform.GetChild (4).GetComponent<Animator> ().SetFloat ("Action", 0);

		transform.GetChild (2).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (false);
		flagAction = false;
	}

	void OnTriggerEnter(Collider c) {
		if (c.gameObject.tag == "Enemy" || c.gameObject.tag == "EnemyBullet") {
			if (!flagAction) flgDeath = true;						
		}
	}

	IEnumerator Guard() {
		transform.GetChild(5).gameObject.SetActive(true);
		GetComponent<BoxCollider>().enabled = false;
		yield return new WaitForSeconds(5);
		transform.GetChild (5).gameObject.SetActive (false);
		GetComponent<BoxCollider> ().enabled = true;
	}
}
