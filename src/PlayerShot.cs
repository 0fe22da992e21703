/*
 * Fires while Fire1 or Fire2 is held. Update records the mode, with Fire2 winning when both are
 * down, and starts a single Fire coroutine. That coroutine keeps spawning pooled shots until its
 * loop sees flagShot cleared. Beams fire once per fixed update, and bullets fire from every child
 * of the first child every 0.05 seconds.
 */
using UnityEngine;
using System.Collections;

public class PlayerShot : MonoBehaviour {

    private Pool_playerbullet pool;
    private bool is_firing;

    private bool flagShot;

    private SoundPlayer se;

    private bool flgBeam;


    void Start () {
        pool = Pool_playerbullet.Instance;
        se = SoundPlayer.Instance;
	}
	
	// Update is called once per frame
	void Update () {
        // Cleared every frame and set again only while a button is held; the coroutine's loop
        // reads it to know when to stop.
        flagShot = false;
        if (Input.GetButton("Fire1") || Input.GetButton("Fire2"))
        {
            if (Input.GetButton("Fire1"))
            {
                flgBeam = false;
            }

            if (Input.GetButton("Fire2"))
            {
                flgBeam = true;
            }

            // is_firing stops a second coroutine from starting while one is already running.
            if (is_firing == false)
            {               

                is_firing = true;
                
                flagShot = true;

                StartCoroutine("Fire");
            }
            else
            {
                flagShot = true;

            }
        }
	}


    IEnumerator Fire()
    {
 
        is_firing = true;



        // キーを押している間繰り返す
        do
        {
            if (flgBeam == true)
            {
                pool.getBeam(transform);

                se.playSE("shot");

                yield return new WaitForFixedUpdate();
            }
            else
            {
                // Each child of the first child is a muzzle; its position, rotation and up
                // direction set up one bullet.
                foreach (Transform tr in transform.GetChild(0))
                {

                    pool.getBlue(tr);


                }

                se.playSE("shot");

                yield return new WaitForSeconds(0.05f);
            }

        } while (flagShot);

        is_firing = false;
    }


}
