/*
 * Keeps three pools of 500 enemy bullets, one per colour, under one object that is made lazily and
 * survives level loads, and hands out inactive bullets as shots. Instance creates that object on
 * first use, and Awake then fills the pools from resources. Each shot method calls Take for its
 * colour and, when Take returns a bullet, sets how that bullet moves. Take places and shows the
 * bullet and raises bulletNum through count. It returns null while flagFire is false, which is the
 * field's default, so no shot is fired until something sets it.
 */
using UnityEngine;

public class Pool_EnemyBullet : MonoBehaviour
{
    //色ごとの弾
    private GameObject[] pool_red;
    private GameObject[] pool_blue;
    private GameObject[] pool_green;

    //falseの間は弾を撃たない（自機が死んでいる間）
    public bool flagFire;

    //Fafnirの時間減速中はfalse
    public bool flgTime = true;

    //画面上の弾の数
    public int bulletNum;

    private static Pool_EnemyBullet mInstance = null;

    /// <summary>
    /// Built on first access, and AddComponent runs Awake at once, so the pools exist before the
    /// getter returns. DontDestroyOnLoad keeps the object and its 1500 child bullets across loads.
    /// </summary>
    public static Pool_EnemyBullet Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("Pool_EnemyBullet");
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<Pool_EnemyBullet>();
            }
            return mInstance;
        }
    }

    void Awake()
    {
        pool_red = Create("EnemyBullet/Bullet_red");
        pool_blue = Create("EnemyBullet/Bullet_blue");
        pool_green = Create("EnemyBullet/Bullet_green");
    }

    // 500 bullets of one colour, all copied from the first while it is inactive.
    GameObject[] Create(string path)
    {
        // The length is the ceiling: once all 500 bullets of one colour are live, the next shot of
        // that colour gets null from Take.
        GameObject[] pool = new GameObject[500];
        pool[0] = Instantiate(Resources.Load(path)) as GameObject;
        pool[0].transform.parent = transform;
        // The template is deactivated before it is copied, so every copy also starts inactive and
        // Take can find it.
        pool[0].SetActive(false);
        for (int i = 1; i < pool.Length; i++)
        {
            pool[i] = (GameObject)Instantiate(pool[0]);
            pool[i].transform.parent = transform;
        }
        return pool;
    }

    /// <summary>
    /// Adds n to bulletNum; Take calls it with 1 for each bullet it activates.
    /// </summary>
    public void count(int n)
    {
        bulletNum += n;
    }

    /// <summary>
    /// Every shot method follows the same pattern: take a bullet of the named colour at tr, then
    /// pass the remaining settings to it only if a bullet was taken.
    /// </summary>
    public void getRedbullet(int type, float speed, Transform tr, float angle)
    {
        EnemyBullet b = Take(pool_red, type, tr);
        if (b != null) b.setSpeed(speed, angle);
    }

    public void getBluebullet(int type, float speed, Transform tr, float angle)
    {
        EnemyBullet b = Take(pool_blue, type, tr);
        if (b != null) b.setSpeed(speed, angle);
    }

    public void getGreenbullet(int type, float speed, Transform tr, float angle)
    {
        EnemyBullet b = Take(pool_green, type, tr);
        if (b != null) b.setSpeed(speed, angle);
    }

    public void accelBluebullet(int type, float speed, float lastSpeed, Transform tr, float angle, float time)
    {
        EnemyBullet b = Take(pool_blue, type, tr);
        // SetAccel receives time before angle, which is not the order of this method's own
        // parameters.
        if (b != null) b.SetAccel(speed, lastSpeed, time, angle);
    }

    public void waveBluebullet(int type, float maxSpeed, Transform tr, float time)
    {
        EnemyBullet b = Take(pool_blue, type, tr);
        if (b != null) b.SetWave(maxSpeed, time);
    }

    public void homingGreenbullet(int type, float speed, Transform tr)
    {
        EnemyBullet b = Take(pool_green, type, tr);
        if (b != null) b.SetHoming(speed);
    }

    public void homingBluebullet(int type, float speed, Transform tr)
    {
        EnemyBullet b = Take(pool_blue, type, tr);
        if (b != null) b.SetHoming(speed);
    }

    /// <summary>
    /// Puts the first inactive bullet of the colour on the muzzle, showing shape type (child 0 to
    /// 5). While fire is off, or when every bullet of the colour is in play, the shot is dropped.
    /// </summary>
    private EnemyBullet Take(GameObject[] pool, int type, Transform tr)
    {
        if (!flagFire) return null;
        // A linear scan from index 0, so the earliest free slot is reused first; when the pool is
        // full, a dropped shot costs 500 checks.
        foreach (GameObject obj in pool)
        {
            if (obj.activeInHierarchy == false)
            {
                // Position and rotation are set while the bullet is still inactive, so it appears
                // at the muzzle as soon as it is shown.
                obj.transform.position = tr.position;
                obj.transform.rotation = tr.rotation;
                for (int i = 0; i < obj.transform.childCount; i++)
                {
                    // Only child number type stays on: type 2 shows child 2 and hides the rest,
                    // and a type outside 0 to childCount-1 hides every child.
                    obj.transform.GetChild(i).gameObject.SetActive(i == type);
                }
                obj.SetActive(true);
                count(1);

                EnemyBullet b = obj.GetComponent<EnemyBullet>();
                // Sets the bullet's pool field to this instance before handing the bullet back.
                b.pool = this;
                return b;
            }
        }
        return null;
    }
}
