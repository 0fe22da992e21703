/*
 * Spawns a prefab copy here every interval seconds indefinitely and spins it with torque. Each
 * copy loses its ConstantForce after 1 second and is destroyed after 30.
 */
using UnityEngine;
using System.Collections;

public class InstantateObjects : MonoBehaviour {
	public GameObject prefab;//破片のprefab
	[Range(0.1f,1f)]
	public float interval=1f;//生成間隔

	void Awake(){
		prefab.SetActive (false);//間違って生成される場合があるので
	}

	IEnumerator Start () {

		while (true) {
			//指定した場所から破片を生成する
			GameObject obj=(GameObject)Instantiate(prefab,transform.position,Quaternion.identity);
			//力を加える
			obj.GetComponent<Rigidbody> ().AddTorque (Vector3.forward*1000);
			// Copies start inactive because Awake deactivated the prefab.
			obj.SetActive(true);
			//破片が30秒後に消滅
			Destroy(obj,30f);
			Destroy(obj.GetComponent<ConstantForce>(),1f);

			//interval秒待つ
			yield return new WaitForSeconds(interval);
		}
	}
}
