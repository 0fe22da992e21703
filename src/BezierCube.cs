using System.Collections;
using UnityEngine;

//ベジェ曲線を二回描いて飛ぶ小青
public class BezierCube : EnemySmallBlue
{
	public Vector3 goal1;
	public Vector3 controler1;
	public Vector3 goal2;
	public Vector3 controler2;
	public float waitTime;

	void Start()
	{
		base.Start();
		StartCoroutine("Attack");
	}

	IEnumerator Attack(){
		yield return StartCoroutine(Curve(transform.position, controler1, goal1));
		// Fires one aimed shot, waits, then flies the second leg and removes itself.
		Rotate_toPlayer(transform.GetChild(1));
		bulletpool.getRedbullet(5, 8f, transform.GetChild(1), 0f);
		yield return new WaitForSeconds(waitTime);
		yield return StartCoroutine(Curve(goal1, controler2, goal2));
		Destroy(gameObject);
	}

	// One quadratic Bezier leg, about a second long.
	IEnumerator Curve(Vector3 start, Vector3 controler, Vector3 goal){
		for(float t = 0f; t <= 1f; t += Time.deltaTime){
			transform.position = Mathf.Pow(1 - t, 2) * start + 2 * t * (1 - t) * controler + t * t * goal;
			yield return new WaitForEndOfFrame();
		}
	}
}
