/*
 * Start, as a coroutine, loads the CurveCube2 prefab and spawns iteleNum copies at this object's
 * pose 0.05 seconds apart. It gives each copy the shared settings through init and then destroys
 * itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParentCurvercube2 : MonoBehaviour
{
	public int iteleNum;
	public float angle, waitTime, time;
	
	IEnumerator Start ()
	{
		Object cube = Resources.Load("Enemy/CurveCube2");
		for(int i=0; i<iteleNum; i++){
			GameObject go = Instantiate(cube, transform.position, transform.rotation) as GameObject;
			go.GetComponent<CurveCube2>().init(angle, time, waitTime);
			yield return new WaitForSeconds(0.05f);
		}
		Destroy(gameObject);
	}
}
