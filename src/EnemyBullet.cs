/*
 * Drives a pooled enemy bullet along its local down axis: setSpeed fires it straight, while
 * SetAccel, SetWave and SetHoming start coroutines that reshape its Rigidbody velocity over time.
 * Touching a Wall or PlayerBom layer calls setFalse, which lowers the pool count, stops those
 * coroutines and hides the bullet.
 */
using UnityEngine;
using System.Collections;

public class EnemyBullet : MonoBehaviour
{
	public GameObject piece;
    private bool flagFalse;
	public Pool_EnemyBullet pool;

	void Start()
	{
		this.pool = Pool_EnemyBullet.Instance;
	}

    private void Update()
    {
        if (flagFalse)
        {
            flagFalse = false;
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Spins the bullet by a random amount in [-angle, angle] degrees about z, then moves it at
    /// speed along -up; angle 10 spreads shots up to 10 degrees either side.
    /// </summary>
    public void setSpeed(float speed, float angle)
    {
        //ベクトル
        this.transform.Rotate(0, 0, Random.Range(-1f * angle, angle));
        this.GetComponent<Rigidbody>().velocity = this.transform.up * -1 * speed;
    }

	public void setFalse()
	{
		//自動的に見えなくして、Poolで呼び出す。
		this.pool.count(-1);

        StopAllCoroutines();
        this.gameObject.SetActive(false);
	}

    public void SetAccel(float speed,float lastSpeed, float time,float angle)
    {
        StartCoroutine(Accel(speed,lastSpeed,time,angle));
    }

    public void SetWave(float maxSpeed, float time)
    {
        StartCoroutine(Wave(maxSpeed, time));
    }

    public void SetHoming(float speed)
    {
        // The coroutine is started by name, so it must keep the name Homing to run.
        StartCoroutine("Homing", speed);
    }
	
	void OnTriggerEnter(Collider c)
    {
        //壁にあたったら消える
        if(LayerMask.LayerToName(c.gameObject.layer) == "Wall")
        {
            this.setFalse();
        }

        if (LayerMask.LayerToName(c.gameObject.layer) == "PlayerBom")
        {
            this.setFalse();
        }
	}

    /// <summary>
    /// Starts like setSpeed, then each frame adds (lastSpeed - speed) × deltaTime / time along -up;
    /// speed 2, lastSpeed 8, time 3 gains about 2 units/s each second, ending near 8.
    /// </summary>
    IEnumerator Accel(float speed,float lastSpeed,float time,float angle)
    {
        //ベクトル
        this.transform.Rotate(0, 0, Random.Range(-1f*angle,angle));
        this.GetComponent<Rigidbody>().velocity = this.transform.up * -1 * speed;

        float t = 0;
        while(t < time)
        {
            this.GetComponent<Rigidbody>().velocity += this.transform.up * -1 * (lastSpeed - speed) * Time.deltaTime / time;
            yield return new WaitForEndOfFrame();
            t += Time.deltaTime;
        }
    }

    /// <summary>
    /// Speed drops linearly from maxSpeed toward zero over time seconds, then rises back toward
    /// maxSpeed over the same span; maxSpeed 6, time 2 gives about 3 at each midpoint.
    /// </summary>
    IEnumerator Wave(float maxSpeed,float time)
    {
        float t = 0;
        while(t < time)
        {
            this.GetComponent<Rigidbody>().velocity = this.transform.up * -1 * maxSpeed * (time-t) / time;
            yield return new WaitForEndOfFrame();
            t += Time.deltaTime;
        }

        t = 0;
        while (t < time)
        {
            this.GetComponent<Rigidbody>().velocity = this.transform.up * -1 * maxSpeed * t / time;
            yield return new WaitForEndOfFrame();
            t += Time.deltaTime;
        }
    }

    /// <summary>
    /// Brakes from 0.8 × speed to near zero over one second, then turns so -up faces the Player
    /// (dir runs from player to bullet), then ramps toward full speed over half a second; with no
    /// Player it keeps its heading.
    /// </summary>
    IEnumerator Homing(float speed)
    {
        this.GetComponent<Rigidbody>().velocity = this.transform.up * -speed * 0.8f;

        float t = 0;
        while (t < 1)
        {
            this.GetComponent<Rigidbody>().velocity = this.transform.up * -speed * 0.8f * (1-t);
            yield return new WaitForEndOfFrame();
            t += Time.deltaTime;
        }

        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if(player != null)
        {
            Vector3 dir = transform.position - player.transform.position;
            transform.rotation = Quaternion.FromToRotation(Vector3.up,dir);
        }

        t = 0;
        while (t < 0.5f)
        {
            this.GetComponent<Rigidbody>().velocity = this.transform.up * -speed * (t*2);
            yield return new WaitForEndOfFrame();
            t += Time.deltaTime;
        }
    }
}
