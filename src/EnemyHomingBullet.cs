/*
 * Self-starting homing shot with a fixed speed of 14: Start looks up the Player once and runs
 * Homing, which brakes from 11.2 to near zero over one second, aims -up at the player, then ramps
 * toward 14 over half a second.
 */
using UnityEngine;
using System.Collections;

public class EnemyHomingBullet : MonoBehaviour {

    private GameObject player;

    float speed = 14;

    // Use this for initialization
    void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        StartCoroutine("Homing");
    }

    IEnumerator Homing() 
    {
        this.GetComponent<Rigidbody>().velocity = this.transform.up * -speed * 0.8f;

        float t = 0;
        while (t < 1)
        {
            this.GetComponent<Rigidbody>().velocity = this.transform.up * -speed * 0.8f * (1 - t);
            yield return new WaitForEndOfFrame();
            t += Time.deltaTime;
        }

        // The Player is looked up only in Start; if none was found, the shot keeps its spawn
        // heading.
        if (player != null)
        {
            Vector3 dir = transform.position - player.transform.position;
            transform.rotation = Quaternion.FromToRotation(Vector3.up, dir);
        }

        t = 0;
        while (t < 0.5f)
        {
            this.GetComponent<Rigidbody>().velocity = this.transform.up * -speed * (t * 2);
            yield return new WaitForEndOfFrame();
            t += Time.deltaTime;
        }
    }
}
