/*
 * Spawns cubeNum BezierCube1 copies from Resources at its own position and rotation, one every
 * 0.05 seconds, giving each the same goal and controler, then destroys itself.
 */
using UnityEngine;
using System.Collections;

//弾の親オブジェクト
//ベジエ曲線弾を順に生成
public class ParentBezierCube1 : MonoBehaviour
{

	public Vector3 goal;
	public Vector3 controler;
	public int cubeNum;

	IEnumerator Start ()
	{
		Object cube = Resources.Load ("Enemy/BezierCube1");
		// With cubeNum 0 or less nothing spawns and the parent is destroyed at once.
		for (int i = 0; i < cubeNum; i++) {
			GameObject go = Instantiate (cube, transform.position, transform.rotation)as GameObject;
			go.GetComponent<BezierCube1> ().goal = goal;
			go.GetComponent<BezierCube1> ().controler = controler;
			yield return new WaitForSeconds (0.05f);
		}

		Destroy (this.gameObject);
	}
}
