/*
 * Each frame, maps raw horizontal input to the Animator's Direction integer: 1 for positive, -1
 * for negative, 0 with no input.
 */
using UnityEngine;

public class PlayerBody : MonoBehaviour {

    void Update()
    {

        float x = Input.GetAxisRaw("Horizontal");

        if (x > 0)
        {
            GetComponent<Animator>().SetInteger("Direction", 1);
        }
        else if (x < 0)
        {
            GetComponent<Animator>().SetInteger("Direction", -1);
        }
        else
        {
            GetComponent<Animator>().SetInteger("Direction", 0);
        }
    }


}
