/*
 * Spawns iteleNum CurveCube copies at its own pose, 0.2 seconds apart, gives each its dir, then
 * destroys itself; five cubes take about one second.
 */
using UnityEngine;
using System.Collections;

public class ParentCurveCube : MonoBehaviour {
	//キューブの親

	public Vector3 dir;//進行方向
	public int iteleNum=5;//キューブの数

	IEnumerator Start () {
		//キューブのPrefabの読み込み
		Object cube=Resources.Load("Enemy/CurveCube");
		
		//生成
		for(int i=0;i<iteleNum;i++){
			GameObject go=Instantiate(cube, transform.position,transform.rotation) as GameObject;
			//敵に向き(向かうベクトル)を与える
			go.GetComponent<CurveCube>().dir=dir;
			yield return new WaitForSeconds(0.2f);
		}
		//自身の削除
		Destroy (gameObject);
	}
}
