using System.Collections;
using UnityEngine;

//向きを与えられて曲がりながら飛ぶ小赤
public class CurveCube : EnemySmallRed
{
	public Vector3 dir;

	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
	}

	IEnumerator Attack(){
		// Sets off along dir (the cube flies along its -up), then turns 30 degrees a second until
		// it leaves the area.
		transform.rotation = Quaternion.FromToRotation(Vector3.up, dir * -1);
		while(true){
			GetComponent<Rigidbody>().velocity = transform.up * -10f;
			transform.Rotate(0f, 0f, 30f * Time.fixedDeltaTime);
			yield return new WaitForFixedUpdate();
		}
	}
}
