// The host's part of the game, what the engine's editor holds: the prefabs, levels, layers and
// tags that the scripts load, built in code with blank art (empty textures, silent clips), and the
// state line that the console run prints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
    /// <summary>
    /// Layer numbers named through Host.Layer in Setup. Enemies puts Big enemies on BigLayer and
    /// boss roots and hit boxes on BossLayer; Block puts the walls on Wall.
    /// </summary>
    public const int Wall = 8, BigLayer = 9, BossLayer = 10, PlayerBom = 11;

    /// <summary>
    /// Background clip names, each registered under "BGM/" in Setup.
    /// </summary>
    static readonly string[] bgm = { "Future_City", "My_Seventh_World_", "Run_through_the_rainbow", "ゴッドロード", "Magical_Sky", "Ne-ネオンサイン", "HAL_Says_Goodbye_to_Astronaut" };

    public static void Setup()
    {
        Host.Layer(Wall, "Wall");
        Host.Layer(BigLayer, "Big");
        Host.Layer(BossLayer, "Boss");
        Host.Layer(PlayerBom, "PlayerBom");
        // Each sound is an empty AudioClip named after the last part of its path. That name is
        // what State prints after bgm=.
        foreach (string clip in new[] { "boost", "shot", "score", "explosion", "explosion_big" })
            Host.Asset("SE/" + clip, () => new AudioClip { name = clip });
        foreach (string clip in bgm)
            Host.Asset("BGM/" + clip, () => new AudioClip { name = clip });
        foreach (string colour in new[] { "blue", "green", "red" })
        {
            // Names join colour and size, as in Explosion_bluesmall: nine explosions in all, the
            // paths that the EnemySmall and EnemyMiddle colour classes load from "Effect/".
            foreach (string size in new[] { "small", "middle", "big" }) Effect("Explosion_" + colour + size, null);
            Effect("Piece_" + colour + "small", null);
            Host.Asset("EnemyBullet/Bullet_" + colour, () => EnemyBulletPrefab(colour));
        }
        // Boss.Start loads this effect. It and PlayerExplosion are the only effects given an extra
        // script.
        Effect("Explosion_boss", go => go.AddComponent<BossExplosion>());
        Effect("PlayerExplosion", go => go.AddComponent<PlayerExplosion>());
        Effect("BeamHit", null);
        Host.Asset("PlayerBullet/pointGUI", () => Particle("pointGUI", 1f));
        Host.Asset("PlayerBullet/Player", PlayerPrefab);
        // Player shots carry the PlayerBullet or PlayerBeam tag. Enemy.OnTriggerEnter takes a hit
        // point for either tag, and State counts both as shots.
        Host.Asset("PlayerBullet/Bullet_blue", () => Shot<PlayerBullet>("Bullet_blue", "PlayerBullet", 0.3f));
        Host.Asset("PlayerBullet/PlayerBeam", () =>
        {
            // The beam's collider is 2 long, against 0.3 for a bullet.
            GameObject beam = Shot<PlayerBeam>("PlayerBeam", "PlayerBeam", 2f);
            beam.AddComponent<Animator>();
            // BeamHit is the effect registered above through Effect, so the path has the "Effect/"
            // prefix.
            beam.GetComponent<PlayerBeam>().particle = (GameObject)Resources.Load("Effect/BeamHit");
            return beam;
        });
        Host.Asset("EnemyBullet/MissileBlue", () =>
        {
            // Tagged Enemy, so that the area removes it and it takes the ship on contact.
            var missile = new GameObject("MissileBlue") { tag = "Enemy" };
            missile.AddComponent<Rigidbody>();
            missile.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.6f, 1);
            missile.AddComponent<EnemyHomingBullet>();
            return missile;
        });
        // The 21 by 25 area is placed by name through Place's fallback to a bare path.
        Host.Asset("BulletDestroy", () => Area<BulletDestroy>(21, 25));
        Enemies.Register();
        // These level names are the ones Program loads (title when none is given) and the one
        // GameManager.gameOver reloads.
        Host.Level("title", Title);
        Host.Level("select", Stage);
        Host.Level("fade", Fade);
    }

    /// <summary>Places the prefab "Enemy/name" (or an area by its name) where the prefab stands.</summary>
    public static GameObject Place(string name)
    {
        // The enemy path is tried first. For example, Place("BulletDestroy") finds nothing under
        // "Enemy/BulletDestroy" and then loads the area.
        Object prefab = Resources.Load("Enemy/" + name) ?? Resources.Load(name);
        if (prefab == null) throw new ArgumentException("no prefab " + name);
        return (GameObject)Object.Instantiate(prefab);
    }

    public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        // Parent is set before localPosition, so x and y are offsets from the parent rather than
        // world coordinates.
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Label(GameObject parent, string name, string text, bool shown = true)
    {
        GameObject go = Child(parent, name);
        go.AddComponent<Text>().text = text;
        // With shown false the label starts inactive, as the title's menu and ranking do.
        go.SetActive(shown);
        return go;
    }

    static GameObject Particle(string name, float duration)
    {
        var go = new GameObject(name);
        go.AddComponent<ParticleSystem>().duration = duration;
        return go;
    }

    static void Effect(string name, Action<GameObject> extra)
    {
        Host.Asset("Effect/" + name, () =>
        {
            // Every effect is a particle system lasting one second, and extra may be null.
            GameObject go = Particle(name, 1f);
            extra?.Invoke(go);
            return go;
        });
    }

    static GameObject Shot<T>(string name, string tag, float length) where T : Component
    {
        // The tag tells enemies what hit them. The collider is 0.3 wide and length tall.
        var go = new GameObject(name) { tag = tag };
        go.AddComponent<Rigidbody>();
        go.AddComponent<BoxCollider>().size = new Vector3(0.3f, length, 1);
        go.AddComponent<T>();
        return go;
    }

    // Six shapes as children; the pool shows the one asked for.
    static GameObject EnemyBulletPrefab(string colour)
    {
        // The prefab is tagged EnemyBullet, but State counts enemy bullets by their EnemyBullet
        // script.
        GameObject go = Shot<EnemyBullet>("Bullet_" + colour, "EnemyBullet", 0.3f);
        for (int i = 0; i < 6; i++) Child(go, "Shape" + i).AddComponent<SpriteRenderer>();
        return go;
    }

    public static GameObject Area<T>(float width, float height) where T : Component
    {
        // An area is a box collider, width by height, centred where it is made, plus the T script
        // and no Rigidbody. Stage uses it for DestroyArea and Setup for BulletDestroy.
        var go = new GameObject(typeof(T).Name);
        go.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
        go.AddComponent<T>();
        return go;
    }

    // Children: 0 turret and muzzles, 1 boost effect, 2 after-boost effect, 3 gauge, 4 body,
    // 5 shield, 6 the larger collider that grazes.
    static GameObject PlayerPrefab()
    {
        var ship = new GameObject("Player") { tag = "Player" };
        // The ship's own collider is 0.3 square, much smaller than the 2 by 2 Action collider
        // added at the end.
        ship.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 1);
        ship.AddComponent<Player>();
        GameObject turret = Child(ship, "Turret");
        turret.AddComponent<PlayerShot>();
        turret.AddComponent<PlayerTurret>();
        turret.AddComponent<Animator>();
        GameObject muzzles = Child(turret, "Muzzles");
        Child(muzzles, "Left", -0.3f, 0.5f);
        Child(muzzles, "Right", 0.3f, 0.5f);
        // Boost, AfterBoost and Shield start inactive, so State first reports shield=off.
        Child(ship, "Boost").SetActive(false);
        GameObject after = Child(ship, "AfterBoost");
        after.AddComponent<PartileParent>();
        after.SetActive(false);
        // State reads this child's child 1, the Fill image, for gauge=. Adding a child ahead of
        // Gauge or Fill would move that index.
        GameObject gauge = Child(ship, "Gauge");
        Child(gauge, "Frame");
        Child(gauge, "Fill").AddComponent<Image>();
        GameObject body = Child(ship, "Body");
        body.AddComponent<PlayerBody>();
        body.AddComponent<Animator>();
        GameObject shield = Child(ship, "Shield");
        // Six indices form two triangles over vertices 0 to 3.
        shield.AddComponent<MeshFilter>().mesh.SetIndices(new[] { 0, 1, 2, 0, 2, 3 }, MeshTopology.Triangles, 0);
        shield.AddComponent<PlayerShield>();
        shield.SetActive(false);
        GameObject action = Child(ship, "Action");
        action.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 1);
        action.AddComponent<PlayerActionCollider>();
        return ship;
    }

    // Children: 0 the blinking prompt, 1 the menu with its two cursors, 2 the second menu item,
    // 3 the ranking: ten places, ten names, ten scores.
    static void Title()
    {
        var title = new GameObject("Title");
        title.AddComponent<TitleGUI>().mask = new Texture();
        Label(title, "Prompt", "PRESS BUTTON");
        GameObject menu = Label(title, "Menu", "START", false);
        Label(menu, "CursorStart", "<START>");
        Label(menu, "CursorRanking", "<RANKING>", false);
        Label(title, "Ranking", "RANKING", false);
        GameObject ranking = Child(title, "RankingTable");
        // Cells 0 to 9 hold the places 1 to 10. Cells 10 to 29 start empty, and State leaves empty
        // texts out.
        for (int i = 0; i < 30; i++) Label(ranking, "Cell" + i, i < 10 ? (i + 1).ToString() : "");
        ranking.SetActive(false);
        FadeCameaCalled fade = new GameObject("FadeCameaCalled").AddComponent<FadeCameaCalled>();
        fade.texture = new Texture2D();
        fade.maskTexture = new Texture2D();
        BGMPlayer.Instance.playBGM("titlebgm");
    }

    // No select screen exists, so the level that the title starts is the stage.
    static void Stage()
    {
        // The ship starts at (0, -4), inside the walls.
        Object.Instantiate(Resources.Load("PlayerBullet/Player"), new Vector3(0, -4, 0), Quaternion.identity);
        var hud = new GameObject("HUD");
        GameObject zanki = Child(hud, "Zanki");
        zanki.AddComponent<ZankiGUI>();
        for (int i = 0; i < 5; i++) Label(zanki, "Icon" + i, "ship");
        Label(hud, "Energy", "").AddComponent<GUI_PlayerEnergy>();
        GameObject over = Child(hud, "GameOver");
        over.AddComponent<gameoverGUI>();
        Label(over, "Display", "GAME OVER", false);
        new GameObject("Frame").AddComponent<GUIFlame>();
        // DestroyArea spans x -13 to 13 and y -17 to 17, reaching past the walls and the rows at y
        // 12 and 13 where most enemies start.
        Area<DestroyArea>(26, 34);
        // The side walls span y -12 to 12 at x ±9. The top and bottom walls span x -9.5 to 9.5 at
        // y ±11, so the corners are closed.
        Block("WallLeft", -9, 0, 1, 24);
        Block("WallRight", 9, 0, 1, 24);
        Block("WallTop", 0, 11, 19, 1);
        Block("WallBottom", 0, -11, 19, 1);
        BGMPlayer.Instance.playBGM("stage1bgm", 1f);
    }

    static void Block(string name, float x, float y, float width, float height)
    {
        // Walls get only a box collider on the Wall layer, no script.
        var go = new GameObject(name) { layer = Wall };
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
    }

    static void Fade()
    {
        var gui = new GameObject("FadeGUI") { tag = "GameController" };
        gui.AddComponent<FadeGUI>().maskTexture = new Texture();
        new GameObject("FadeCamera").AddComponent<FadeSwitch>();
    }

    /// <summary>
    /// Two decimals in invariant culture, so 1.5 prints as 1.50 on every machine.
    /// </summary>
    static string F(float v) { return v.ToString("0.00", CultureInfo.InvariantCulture); }
    /// <summary>
    /// z is dropped: (1, 2, 3) prints as (1.00,2.00).
    /// </summary>
    static string P(Vector3 v) { return "(" + F(v.x) + "," + F(v.y) + ")"; }

    /// <summary>One line of what the run shows now.</summary>
    public static string State()
    {
        // One snapshot of Host.active serves every count in the line.
        List<GameObject> shown = Host.active.ToList();
        GameObject ship = GameObject.FindWithTag("Player");
        GameManager manager = Object.FindObjectOfType<GameManager>();
        Pool_EnemyBullet pool = Object.FindObjectOfType<Pool_EnemyBullet>();
        FadeCamera fade = Object.FindObjectOfType<FadeCamera>();
        GameObject music = GameObject.Find("BGMPlayer");
        AudioSource source = music == null ? null : music.GetComponent<AudioSource>();
        GUIFlame frame = Object.FindObjectOfType<GUIFlame>();
        Yamata yamata = Object.FindObjectOfType<Yamata>();
        // Heads, CutWay, Head0, ShotPos, the order built by Enemies.YamataPrefab. barrel= is the
        // angle between ShotPos and its child Barrel0.
        Transform barrel = yamata == null ? null : yamata.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0);
        // Instantiate appends (Clone) to names, and it is stripped here, so an entry reads like
        // TurretRed:20@(3.00,11.00).
        var enemies = shown.Select(g => g.GetComponent<Enemy>()).Where(e => e != null)
            .Select(e => e.name.Replace("(Clone)", "") + ":" + e.hp + "@" + P(e.transform.position));
        // Without a ship, shield and gauge are left out. With one, child 5 is Shield and child 3's
        // child 1 is the Fill from PlayerPrefab. A missing manager or frame drops its part; a
        // missing pool or fade prints 0 or none.
        string line = "t=" + F(Host.time) + " level=" + Host.level
            + " ship=" + (ship == null ? "none" : P(ship.transform.position)
                + " shield=" + (ship.transform.GetChild(5).gameObject.activeSelf ? "on" : "off")
                + " gauge=" + F(ship.transform.GetChild(3).GetChild(1).GetComponent<Image>().fillAmount))
            + (manager == null ? "" : " life=" + manager.life + " score=" + manager.score + " combo=" + manager.combo)
            + " enemies=[" + string.Join(" ", enemies) + "]"
            + " ebullets=" + shown.Count(g => g.GetComponent<EnemyBullet>() != null) + " count=" + (pool == null ? 0 : pool.bulletNum)
            + " shots=" + shown.Count(g => g.tag == "PlayerBullet" || g.tag == "PlayerBeam")
            + " texts=[" + string.Join(",", shown.Select(g => g.GetComponent<Text>()).Where(t => t != null && t.text != "").Select(t => t.text)) + "]"
            + " labels=[" + string.Join(",", Host.labels) + "]"
            + " cover=" + (fade == null ? "none" : F(fade.cover))
            + " bgm=" + (source == null || !source.isPlaying ? "none" : source.clip.name + "@" + F(source.volume))
            + (frame == null ? "" : " frame=" + P(frame.transform.position))
            + (barrel == null ? "" : " barrel=" + F(Vector3.Angle(barrel.up, barrel.GetChild(0).up)))
            + " se=[" + string.Join(",", Host.sounds.Distinct().Select(n => n + "*" + Host.sounds.Count(s => s == n))) + "]"
            + " log=[" + string.Join(";", Host.logs) + "]"
            + " quit=" + Host.quitAsked;
        // Sounds and logs are cleared after each line, so se= and log= cover only what happened
        // since the previous call; three shot sounds print as shot*3.
        Host.sounds.Clear();
        Host.logs.Clear();
        return line;
    }
}
