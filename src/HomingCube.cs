/*
 * The enemy flies along -up at speed 10 and steers toward the player by two degrees on every other
 * frame until it comes within 2 units. After that it keeps its heading. Attack separately fires
 * iteleNum aimed shots once waitTime has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomingCube : EnemySmallBlue
{
	public int iteleNum = 2;
	public float waitTime = 2f;
	private int flameCount;
	bool flagHoming = true;
	GameObject player;
	void Start()
	{
		base.Start();
		player = GameObject.FindWithTag("Player");
		StartCoroutine("Attack");
		GetComponent<Rigidbody>().velocity = transform.up*-10f;
	}
	
	void Update()
	{
		base.Update();
		// The post-increment tests the old count, so steering runs on frames 0, 2, 4 and so on; a
		// missing player just skips steering.
		if(flameCount++%2 == 0 && flagHoming == true)
        {
			if(player == null)
            {
				return;
            }
			Vector3 dif = player.transform.position - transform.position;
			
			if(Vector3.Angle(transform.up*-1f, dif) > 2f){
				// The sign of the 2D cross product picks the turn side; for example up (0,1) and
				// dif (1,0) give 1, and the +2 degree turn swings -up toward +x.
				int s = transform.up.y * dif.x - transform.up.x *dif.y < 0 ? -1 : 1;
				transform.Rotate(0f, 0f, s * 2f);
				GetComponent<Rigidbody>().velocity = transform.up*-10f;
			}
			if(Vector3.Distance (player.transform.position, transform.position) < 2){
				flagHoming = false;
			}
		}
	}
	
	IEnumerator Attack()
	{
		yield return new WaitForSeconds(waitTime);
		for(int i=0; i<iteleNum; i++){
			Rotate_toPlayer(transform.GetChild(1));
			// All shots leave in the same frame, and only the second argument differs: 8, 8.2 and
			// so on.
			bulletpool.getRedbullet(5,8f+0.2f*i,transform.GetChild(1),5f);
		}
	}
}
