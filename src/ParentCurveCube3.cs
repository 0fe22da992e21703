/*
 * Spawns num CurveCube3 copies every 0.05 seconds, calling init with target on each and turning
 * itself by angle between spawns, then destroys itself.
 */
using UnityEngine;
using System.Collections;

//弾の親オブジェクト
//曲線弾を回転させながら順に生成
public class ParentCurveCube3 : MonoBehaviour
{

	public float angle;
	public int num;
	public Vector3 target;

	IEnumerator Start ()
	{
		Object cube = Resources.Load ("Enemy/CurveCube3");

		for (int i = 0; i < num; i++) {
			GameObject go = Instantiate (cube, transform.position, transform.rotation)as GameObject;
			go.GetComponent<CurveCube3> ().init(target);
			// Rotating after each spawn makes copy i start i times angle further round, e.g. angle
			// 10 gives 0, 10, 20 degrees.
			transform.Rotate (new Vector3 (0, 0, angle));
			yield return new WaitForSeconds (0.05f);
		}

		Destroy (this.gameObject);
	}
}
