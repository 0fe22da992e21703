/*
 * Update toggles the sprite under child 0 every 0.2 seconds. FireStream waits half a second, fires
 * from each muzzle under child 1 every physics step for two seconds, then destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class YamataStream : MonoBehaviour
{
	float t;
	void Start ()
	{
		StartCoroutine("FireStream");
	}
	
	void Update ()
	{
		t += Time.deltaTime;
        if (t > 0.2f)
        {
			transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = !transform.GetChild(0).GetComponent<SpriteRenderer>().enabled;
			t = 0f;
        }
	}
	
	IEnumerator FireStream()
	{
		Pool_EnemyBullet bulletpool = Pool_EnemyBullet.Instance;
		yield return new WaitForSeconds(0.5f);
		
		// This loop's t is a local that hides the field t, so the blink timer in Update is
		// untouched.
		for(float t=0f; t<2f; t+=Time.fixedDeltaTime){
			foreach(Transform tr in transform.GetChild(1)){
				bulletpool.getBluebullet(3,18f,tr,5f);
			}
			yield return new WaitForFixedUpdate();
		}
		Destroy(gameObject);
	}
}
