/*
 * Loads the BezierCube prefab and creates cubeNum copies at its own position and rotation, 0.1
 * seconds apart. It gives each copy its two goal and control points and waitTime, then destroys
 * itself.
 */
using UnityEngine;
using System.Collections;

public class ParentBezierCube : MonoBehaviour {
	//ベジェ曲線を描く親
	public Vector3 goal1;
	public Vector3 controler1;
	public Vector3 goal2;
	public Vector3 controler2;
	/// <summary>
	/// Zero or a negative value spawns nothing, and the spawner is destroyed at once.
	/// </summary>
	public int cubeNum;
	public float waitTime;
	
	IEnumerator Start () {
		//Prefabの読み込み
		Object cube = Resources.Load ("Enemy/BezierCube");

		//生成
		for (int i=0; i<cubeNum; i++) {
			GameObject go=Instantiate(cube, transform.position,transform.rotation) as GameObject;
			//特性を与える
			go.GetComponent<BezierCube>().goal1=goal1;
			go.GetComponent<BezierCube>().controler1=controler1;
			go.GetComponent<BezierCube>().goal2=goal2;
			go.GetComponent<BezierCube>().controler2=controler2;
			go.GetComponent<BezierCube>().waitTime=waitTime;
			yield return new WaitForSeconds(0.1f);
		}
		//自身の削除
		Destroy (gameObject);
	}
}
