// The host's part: every enemy, boss and spawner prefab under "Enemy/<name>", with the children,
// colliders, layers and public fields that its script uses, blank art, placed above the screen or
// where its script expects to start.
using System;
using UnityEngine;

public static class Enemies
{
    /// <summary>
    /// Makes a point on the play plane with z fixed at 0. Every position and direction set in this
    /// class goes through it.
    /// </summary>
    static Vector3 V(float x, float y) { return new Vector3(x, y, 0); }

    /// <summary>
    /// Registers the builder under "Enemy/" plus the name. Game.Place and YamataPrefab pass that
    /// same path to Resources.Load.
    /// </summary>
    static void Add(string name, Func<GameObject> build) { Host.Asset("Enemy/" + name, build); }

    static GameObject Muzzles(GameObject group, int count)
    {
        // Spreads count muzzles 0.6 apart, centred on the group and 0.5 below it: two land at x
        // -0.3 and 0.3, three at -0.6, 0 and 0.6. The group is returned so a caller can chain
        // AddComponent on it.
        for (int i = 0; i < count; i++) Game.Child(group, "Muzzle" + i, (i - (count - 1) / 2f) * 0.6f, -0.5f);
        return group;
    }

    /// <summary>
    /// Base of every enemy and boss: a root named after T, tagged Enemy on the given layer, with a
    /// Rigidbody and the T script holding hp and score. That score later goes through
    /// GameManager.addEnemyScore, which multiplies it by combo plus one.
    /// </summary>
    static GameObject Root<T>(float x, float y, int hp, int score, int layer) where T : Enemy
    {
        var go = new GameObject(typeof(T).Name) { tag = "Enemy", layer = layer };
        go.transform.position = V(x, y);
        go.AddComponent<Rigidbody>();
        T e = go.AddComponent<T>();
        e.hp = hp;
        e.score = score;
        return go;
    }

    // Children: 0 the body with two animated parts, 1 an animated group of two muzzles, 2 a second
    // group of two. Muzzles aim down, the way shots fly.
    static GameObject Enemy<T>(float x, float y, int hp, int score, int layer, float size, Action<T> set) where T : Enemy
    {
        GameObject go = Root<T>(x, y, hp, score, layer);
        // A square collider of the given side, the enemy's only collider, since none of the
        // children built here get one.
        go.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
        GameObject body = Game.Child(go, "Body");
        Game.Child(body, "Part0").AddComponent<Animator>();
        Game.Child(body, "Part1").AddComponent<Animator>();
        // Only the first muzzle group gets an Animator; the second stays plain.
        Muzzles(Game.Child(go, "Muzzles"), 2).AddComponent<Animator>();
        Muzzles(Game.Child(go, "Muzzles2"), 2);
        // set runs after every child exists, so a callback can reach them by index, as the
        // MiddleGear entries do with GetChild(1).GetChild(1).
        set?.Invoke(go.GetComponent<T>());
        return go;
    }

    /// <summary>
    /// Small is hp 3, score 100, default layer 0, side 1; Middle is hp 20, score 500, side 2; Big
    /// is hp 60, score 2000 on Game.BigLayer, side 3. At combo 1 a Middle kill adds 500 * 2 = 1000.
    /// </summary>
    static GameObject Small<T>(float x, float y, Action<T> set = null) where T : Enemy { return Enemy(x, y, 3, 100, 0, 1, set); }
    static GameObject Middle<T>(float x, float y, Action<T> set = null) where T : Enemy { return Enemy(x, y, 20, 500, 0, 2, set); }
    static GameObject Big<T>(float x, float y, Action<T> set = null) where T : Enemy { return Enemy(x, y, 60, 2000, Game.BigLayer, 3, set); }

    /// <summary>
    /// Spawners get no tag, layer, collider or Rigidbody, only the T script. set is called without
    /// a null check, so a caller must pass a lambda even when it sets nothing, as ParentTunk does.
    /// </summary>
    static GameObject Spawner<T>(float x, float y, Action<T> set) where T : MonoBehaviour
    {
        var go = new GameObject(typeof(T).Name);
        go.transform.position = V(x, y);
        set(go.AddComponent<T>());
        return go;
    }

    // Boss hit boxes start off; the boss turns them on when its entry ends.
    static void HitBoxes(GameObject group, int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Boxes sit 2 apart around the group's centre: three at x -2, 0 and 2, two at -1 and
            // 1. Each is 2 wide, so neighbours meet edge to edge.
            GameObject box = Game.Child(group, "HitBox" + i, (i - (count - 1) / 2f) * 2f, 0);
            // Tag and layer are set on each box itself, since a child does not take them from the
            // boss root.
            box.tag = "Enemy";
            box.layer = Game.BossLayer;
            box.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
            box.GetComponent<BoxCollider>().enabled = false;
        }
    }

    public static void Register()
    {
        // Most entries start at y 12 or 13, above the top wall, whose collider spans y 10.5 to
        // 11.5 in Game.Stage. EnemyCube starts inside the field at (3, 5), the turrets at y 11,
        // and MissileLuncher and InstantateObjects at y 10.
        Add("EnemyCube", () => Big<EnemyCube>(3, 5));
        Add("EnemyIcosphere", () => Small<EnemyIcosphere>(-3, 12));
        Add("EnemyWinder1", () => Small<EnemyWinder1>(-4, 12, e => { e.target = V(-4, 5); e.angle = 10; }));
        Add("HoverCube1", () => Small<HoverCube1>(2, 12, e => e.target = 5));
        Add("HomingCube", () => Small<HomingCube>(0, 12));
        Add("CurveCube", () => Small<CurveCube>(0, 12));
        Add("CurveCube2", () => Small<CurveCube2>(0, 12));
        Add("CurveCube3", () => Small<CurveCube3>(0, 12));
        Add("BezierCube", () => Small<BezierCube>(0, 12));
        Add("BezierCube1", () => Small<BezierCube1>(0, 12));
        Add("MissileLuncher", () => Small<MissileLuncher>(-6, 10, e => { e.controler = V(0, 0); e.goal = V(6, 10); }));
        Add("TurretBlue", () => Middle<TurretBlue>(-3, 11, e => e.waitTime = 2));
        Add("TurretGreen", () => Middle<TurretGreen>(0, 11, e => e.waitTime = 2));
        Add("TurretRed", () => Middle<TurretRed>(3, 11, e => e.waitTime = 2));
        // Child 1 is the first muzzle group. Turning its second muzzle 180 degrees points it up,
        // while the first muzzle still aims down.
        Add("MiddleGear1", () => Middle<MiddleGear1>(-3, 12, e => { e.target = V(-3, 6); e.angle = 3; e.transform.GetChild(1).GetChild(1).Rotate(0, 0, 180); }));
        Add("MiddleGear2", () => Middle<MiddleGear2>(3, 12, e => { e.target = V(3, 6); e.angle = 5; e.transform.GetChild(1).GetChild(1).Rotate(0, 0, 180); }));
        Add("MiddleHeli1", () => Middle<MiddleHeli1>(0, 12, e =>
        {
            e.target = V(0, 6);
            // Each muzzle of child 1, the animated group, gets a Snipe. Enemy.SetSnipe finds these
            // through GetComponentsInChildren and toggles them.
            foreach (Transform muzzle in e.transform.GetChild(1)) muzzle.gameObject.AddComponent<Snipe>();
        }));
        Add("MiddleNeedle1", () => Middle<MiddleNeedle1>(-4, 12, e => e.target = V(-4, 6)));
        Add("MiddleNeedle2", () => Middle<MiddleNeedle2>(4, 12, e => e.target = V(4, 6)));
        Add("MiddleSquare1", () => Middle<MiddleSquare1>(0, 12, e => e.waitTime = 2));
        Add("MiddleWide1", () => Middle<MiddleWide1>(0, 12, e => { e.target = V(0, 5); e.dir = V(0, 1); }));
        Add("BigCrystal1", () => Big<BigCrystal1>(0, 13, e => e.target = V(0, 5)));
        Add("BigCube2", () => Big<BigCube2>(0, 13, e => e.target = V(0, 5)));
        Add("BigHex", () => Big<BigHex>(0, 13, e => e.dir = V(0, -1)));
        Add("BigPyramid1", () => Big<BigPyramid1>(0, 13, e => { e.target = V(0, 5); e.dir = V(0, 1); }));
        Add("BigWing1", () => Big<BigWing1>(0, 13, e => { e.target = V(0, 5); e.dir = V(1, 1); }));
        Add("Stage1BigCube", () => Big<Stage1BigCube>(0, 13, e => { e.dir = V(0, -1); e.waitTime = 2; e.shotTime = 3; }));
        Add("ParentCurveCube", () => Spawner<ParentCurveCube>(-6, 12, s => { s.dir = V(1, -1); s.iteleNum = 5; }));
        Add("ParentCurvercube2", () => Spawner<ParentCurvercube2>(-5, 12, s => { s.iteleNum = 5; s.angle = 60; s.time = 2; s.waitTime = 1; }));
        Add("ParentCurveCube3", () => Spawner<ParentCurveCube3>(5, 12, s => { s.angle = 10; s.num = 4; s.target = V(0, 4); }));
        Add("ParentBezierCube", () => Spawner<ParentBezierCube>(6, 12, s =>
        {
            s.goal1 = V(0, 4);
            s.controler1 = V(6, 4);
            s.goal2 = V(-6, 12);
            s.controler2 = V(-6, 4);
            s.cubeNum = 5;
            s.waitTime = 0.5f;
        }));
        Add("ParentBezierCube1", () => Spawner<ParentBezierCube1>(-6, 12, s => { s.goal = V(6, 12); s.controler = V(0, -4); s.cubeNum = 5; }));
        Add("ParentTunk", () =>
        {
            GameObject group = Spawner<ParentTunk>(0, 12, s => { });
            // The group gets a Rigidbody of its own, and each tank keeps the one that Root gave
            // it.
            group.AddComponent<Rigidbody>();
            // i = -1, 0 and 1 puts three Middle FlyingTunk1 at x -2.5, 0 and 2.5. Setting parent
            // keeps their world position, so they sit at those offsets under the group at (0, 12).
            for (int i = -1; i <= 1; i++) Middle<FlyingTunk1>(i * 2.5f, 12).transform.parent = group.transform;
            return group;
        });
        // A new debris piece is built for each spawner that this builder makes, with a constant
        // force of 5 pulling it down.
        Add("InstantateObjects", () => Spawner<InstantateObjects>(0, 10, s => s.prefab = Debris()));
        Add("YamataStream", StreamPrefab);
        Add("Yamata", YamataPrefab);
        Add("Fafnir", FafnirPrefab);
        Add("Zahhak", ZahhakPrefab);
    }

    static GameObject Debris()
    {
        var piece = new GameObject("Debris");
        piece.AddComponent<Rigidbody>();
        piece.AddComponent<ConstantForce>().force = V(0, -5);
        return piece;
    }

    static GameObject StreamPrefab()
    {
        // The stream has no Enemy script, tag, collider or Rigidbody. It sits at (0, 6) with a
        // Charge sprite and three muzzles at x -0.6, 0 and 0.6.
        var go = new GameObject("YamataStream");
        go.transform.position = V(0, 6);
        go.AddComponent<YamataStream>();
        Game.Child(go, "Charge").AddComponent<SpriteRenderer>();
        Muzzles(Game.Child(go, "Muzzles"), 3);
        return go;
    }

    // Children: 0 the cut-way heads (each a Snipe muzzle with two barrels), 1 the 8-way muzzle,
    // 2 hit boxes, 3 the snipe muzzles, 4 the stream muzzles, 5 the tail.
    static GameObject YamataPrefab()
    {
        // Root at (0, 20) with hp 300 and score 10000 on the boss layer, but with no collider of
        // its own; its three hit boxes are its colliders.
        GameObject go = Root<Yamata>(0, 20, 300, 10000, Game.BossLayer);
        // stream comes back null unless the "Enemy/YamataStream" entry from Register resolves when
        // this builder runs.
        go.GetComponent<Yamata>().stream = (GameObject)Resources.Load("Enemy/YamataStream");
        GameObject heads = Game.Child(Game.Child(go, "Heads"), "CutWay");
        for (int i = 0; i < 8; i++)
        {
            // Heads sit from x -3.5 to 3.5 in steps of 1, one unit below. Game.State walks child 0
            // four levels down to Head0's ShotPos and measures its angle to Barrel0, so this
            // nesting and order must stay as they are.
            GameObject shotPos = Game.Child(Game.Child(heads, "Head" + i, i - 3.5f, -1), "ShotPos");
            shotPos.AddComponent<Snipe>();
            Game.Child(shotPos, "Barrel0");
            Game.Child(shotPos, "Barrel1");
        }
        Game.Child(go, "Muzzle8way", 0, -1);
        HitBoxes(Game.Child(go, "HitBoxes"), 3);
        GameObject snipes = Game.Child(go, "Snipes");
        // The snipe holders use the same x spacing as the heads, but sit 1.5 below the root.
        for (int i = 0; i < 8; i++) Game.Child(Game.Child(snipes, "Snipe" + i, i - 3.5f, -1.5f), "Muzzle");
        Muzzles(Game.Child(go, "Stream"), 2);
        GameObject tail = Game.Child(go, "Tail", 0, 1);
        tail.AddComponent<YamataTail>().length = 20;
        for (int i = 0; i < 4; i++) Game.Child(tail, "Segment" + i);
        return go;
    }

    // Child 0, child 0 holds 32 points, each with its muzzle as child 0.
    static GameObject FafnirPrefab()
    {
        GameObject go = Root<Fafnir>(0, 13, 300, 10000, Game.BossLayer);
        // Unlike Yamata and Zahhak, the root carries its own 4 by 3 collider, enabled from the
        // start.
        go.AddComponent<BoxCollider>().size = new Vector3(4, 3, 1);
        GameObject shotPos = Game.Child(Game.Child(go, "Body"), "ShotPos");
        // Points run 0.25 apart from x -3.875 to 3.875, centred because 15.5 is the midpoint of 0
        // and 31.
        for (int i = 0; i < 32; i++) Game.Child(Game.Child(shotPos, "Point" + i, (i - 15.5f) * 0.25f, -1), "Muzzle");
        return go;
    }

    // Children: 0 hit boxes, 1 and 2 the heads: 21 children each along the neck, the first the
    // Snipe muzzle.
    static GameObject ZahhakPrefab()
    {
        GameObject go = Root<Zahhak>(0, 12, 300, 10000, Game.BossLayer);
        HitBoxes(Game.Child(go, "HitBoxes"), 2);
        // side takes 1 and then -1. Side 1 makes HeadLeft at x -3 with its control and goal at x
        // -1; side -1 makes HeadRight at x 3 with its control and goal at x 1.
        for (int side = 1; side >= -1; side -= 2)
        {
            ZahhakHead head = Game.Child(go, side > 0 ? "HeadLeft" : "HeadRight", -3 * side, -2).AddComponent<ZahhakHead>();
            // dir keeps the side as given: 1 for HeadLeft, -1 for HeadRight.
            head.dir = side;
            head.baseControler = V(-side, 3);
            head.baseGoal = V(-side, 1);
            Game.Child(head.gameObject, "Muzzle").AddComponent<Snipe>();
            for (int i = 1; i <= 20; i++) Game.Child(head.gameObject, "Neck" + i);
        }
        return go;
    }
}
