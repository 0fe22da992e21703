/*
 * While flg is set, each frame lays 21 children along a quadratic Bezier curve from a swaying
 * point near the parent to the parent's position plus baseGoal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZahhakHead : MonoBehaviour
{
	public Vector3 baseStart;
	public Vector3 baseControler;
	public Vector3 baseGoal;
	public int dir = 1;

	public bool flg = true;

	public IEnumerator Start()
	{
		baseStart = transform.localPosition;
		float t = 0f;

		while(true){
			if(flg){
				Vector3 goal = transform.parent.position + baseGoal;
				transform.position = transform.parent.position + baseStart
				+ new Vector3(dir * Mathf.Sin(Mathf.Deg2Rad * 45 * t), 0f, 0f);
				Vector3 controler = transform.position  + baseControler
				+ new Vector3(dir * Mathf.Sin(Mathf.Deg2Rad * 180 * t), dir * Mathf.Sin(Mathf.Deg2Rad * 90 * t), 0f);
				for(int i = 0; i <= 20; i++){
					// a steps by 0.05 from 0 to 1, placing child 0 at this object's position and
					// child 20 at goal; GetChild needs at least 21 children.
					float a = 1f / 20 * i;
					transform.GetChild(i).position = Mathf.Pow(1 - a, 2) * transform.position + 2 * (1 - a) * a * controler + a * a * goal;
				}
			}
			yield return new WaitForEndOfFrame();
			t += Time.deltaTime;
		}
	}
}
