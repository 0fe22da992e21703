/*
 * Sets the Animator's Fire integer to 1 while Fire2 is held and to 0 while only Fire1 is held;
 * with neither held, the last value stays.
 */
using UnityEngine;

public class PlayerTurret : MonoBehaviour {

	void Update () {
        if (Input.GetButton("Fire2"))
        {
            GetComponent<Animator>().SetInteger("Fire", 1);
        }
        else if (Input.GetButton("Fire1"))
        {
            GetComponent<Animator>().SetInteger("Fire", 0);
        }
    }
}
