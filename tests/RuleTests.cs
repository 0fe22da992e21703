/*
 * Each test loads a level with Play.Level, then advances it either with Play.For, which holds the
 * named inputs for a span of seconds, or frame by frame with Host.Frame. It then checks the ship,
 * GameManager, the enemy-bullet pool or the active objects. Some tests write GameManager fields
 * directly, such as life or ranking, to reach a state quickly. Setting life to 99 keeps long runs
 * from ending when the ship dies.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The ship's rules: boost, clamp, shield, graze, death and respawn.</summary>
public class ShipRules
{
    /// <summary>
    /// Looks the ship up by its "Player" tag on every call, so it throws while the ship is dead.
    /// </summary>
    static float X() { return Play.Ship.transform.position.x; }

    [Fact]
    public void BoostRunsAtSixteenWithAHalfSecondCooldownInsideTheClamp()
    {
        Play.Level("select");
        // A tenth of a second with nothing held settles the ship before the first reading.
        Play.For(0.1f);
        float x = X();
        Play.For(0.1f, "Fire3", "Horizontal=1");
        // At sixteen units a second, a 0.1 s boost would cover 1.6 units; 1.2 leaves room for
        // frame steps.
        Assert.True(X() - x > 1.2f);
        Play.For(0.2f);
        x = X();
        Play.For(0.1f, "Fire3", "Horizontal=-1");
        // Only 0.2 s after the first boost, the half-second cooldown still runs, so this is a
        // plain move: 0.8 units in 0.1 s is 8 units a second.
        Assert.Equal(-0.8f, X() - x, 2);
        Play.For(0.3f);
        x = X();
        Play.For(0.1f, "Fire3", "Horizontal=-1");
        // By now 0.7 s have passed since the first boost began, so the cooldown is over and the
        // boost works again.
        Assert.True(x - X() > 1.2f);
        Play.For(3f, "Horizontal=1", "Vertical=1");
        // Three seconds up and right pins the ship at the clamp's corner.
        Assert.Equal(new Vector3(7.8f, 9.7f, 0), Play.Ship.transform.position);
    }

    [Fact]
    public void ShieldGuardsTheFirstFiveSecondsThenAHitCostsALife()
    {
        Play.Level("select");
        // At 4.8 s the five-second shield still holds when the bullet lands.
        Play.For(4.8f);
        Play.Bullet(Play.Ship.transform);
        Play.For(0.1f);
        // The ship's sixth child is expected active while the shield takes the hit.
        Assert.True(Play.Ship.transform.GetChild(5).gameObject.activeSelf);
        Play.For(0.2f);
        Assert.Null(Play.Ship);
        // Life starts at 2, as the next test's loop also assumes, so one hit leaves 1.
        Assert.Equal(1, Play.Manager.life);
    }

    [Fact]
    public void AShipThatComesBackOntoAnEnemyKeepsItsLife()
    {
        Play.Level("select", "BigHex");
        // Steps frames until the enemy costs the ship a life; the 400-frame cap ends the loop if
        // that never happens.
        for (int frame = 0; frame < 400 && Play.Manager.life == 2; frame++) Host.Frame();
        Play.For(1.6f);
        Assert.NotNull(Play.Ship);
        // The ship is back but life is still 1, so reappearing on the enemy did not cost another.
        Assert.Equal(1, Play.Manager.life);
    }

    [Fact]
    public void GrazeOutsideABoostGivesNothing()
    {
        Play.Level("select");
        Play.For(0.1f);
        // The ship's seventh child is where the bullet lands, without any boost held.
        Play.Bullet(Play.Ship.transform.GetChild(6));
        Play.For(0.1f);
        Assert.Equal(0, Play.Manager.score);
        Assert.Equal(0, Play.Manager.combo);
    }

    [Fact]
    public void DeathStopsEnemyFireUntilTheShipComesBackAtLifeZero()
    {
        Play.Level("select", "MiddleGear1");
        Play.For(5.1f);
        // Life 1 means this death brings it to 0, which is still not game over.
        Play.Manager.life = 1;
        Play.Bullet(Play.Ship.transform);
        Play.For(0.1f);
        // Death clears the pool's fire flag, and the next assert finds every bullet gone 0.5 s
        // later.
        Assert.False(Play.Pool.flagFire);
        Play.For(0.5f);
        Assert.Equal(0, Play.Pool.bulletNum);
        Play.For(1f);
        Assert.Equal(0, Play.Manager.life);
        Assert.Equal(new Vector3(0, -4, 0), Play.Ship.transform.position);
        // The ship respawns at (0, -4, 0), and the pool has live bullets again.
        Assert.True(Play.Pool.bulletNum > 0);
    }
}

/// <summary>Where shots go: the pool's limit, the area's edge, walls, and what stops the beam.</summary>
public class ShotRules
{
    [Fact]
    public void AUsedUpColourDropsTheShot()
    {
        Play.Level("select");
        Play.For(0.1f);
        Transform at = GameObject.Find("HUD").transform;
        // Still bullets from the HUD's transform: 600 red requests leave 500, so the extra hundred
        // are dropped.
        for (int i = 0; i < 600; i++) Play.Pool.getRedbullet(0, 0f, at, 0f);
        Assert.Equal(500, Play.Pool.bulletNum);
        Play.Pool.getBluebullet(0, 0f, at, 0f);
        // A blue bullet is still taken, so the 500 limit counts red alone.
        Assert.Equal(501, Play.Pool.bulletNum);
    }

    [Fact]
    public void AShotAtAnEnemysLeftEdgeTakesOneHp()
    {
        Play.Level("select", "EnemyCube");
        // Moving right for 0.16 s lines a shot up with the cube's left edge.
        Play.For(0.16f, "Horizontal=1");
        Play.For(0.3f);
        Play.For(0.02f, "Fire1");
        Play.For(0.3f);
        // A 0.02 s tap fires one shot; 59 left means one hp came off.
        Assert.Equal(59, Play.All<Enemy>()[0].hp);
    }

    [Fact]
    public void BulletsGoBackOnWallsAndAtTheEdgeOfEitherArea()
    {
        Play.Level("select");
        Play.For(0.1f);
        Transform at = GameObject.Find("HUD").transform;
        Play.Pool.getRedbullet(0, 10f, at, 0f);
        // A bullet moving down at speed 10 is gone within 1.2 s.
        Play.For(1.2f);
        Assert.Equal(0, Play.Pool.bulletNum);
        // A muzzle above the top wall, firing upward (a negative speed) out of the area.
        at.position = new Vector3(0, 12, 0);
        Play.Pool.getRedbullet(0, -10f, at, 0f);
        Play.For(0.2f);
        // A bullet fired upward from above the top wall still exists 0.2 s later and is gone by
        // 0.7 s.
        Assert.Equal(1, Play.Pool.bulletNum);
        Play.For(0.5f);
        Assert.Equal(0, Play.Pool.bulletNum);
        Game.Place("BulletDestroy");
        Play.Pool.getRedbullet(0, -10f, at, 0f);
        Play.For(0.7f);
        // With BulletDestroy placed, the same shot is gone too, and no EnemyBullet is left active.
        Assert.Equal(0, Play.Pool.bulletNum);
        Assert.Empty(Play.All<EnemyBullet>());
    }

    [Fact]
    public void TheBeamPassesMiddleEnemiesButStopsOnBigOnes()
    {
        Play.Level("select", "EnemyCube", "MiddleGear1");
        // After 1.5 s both enemies stand at their targets.
        Play.For(1.5f);
        Play.For(0.375f, "Horizontal=-1");
        Play.For(0.3f, "Fire2");
        // From the left, some beam gets above y 7 while both enemies live, so it passes the middle
        // enemy.
        Assert.Contains(Play.All<PlayerBeam>(), b => b.transform.position.y > 7f);
        Assert.Equal(2, Play.All<Enemy>().Length);
        Play.For(0.1f);
        Play.For(0.75f, "Horizontal=1");
        Play.For(0.3f, "Fire2");
        // After moving 0.75 s right, no beam gets above 6.6, and BeamHit clones mark where it
        // stopped.
        Assert.DoesNotContain(Play.All<PlayerBeam>(), b => b.transform.position.y > 6.6f);
        Assert.True(Play.Count("BeamHit(Clone)") > 0);
    }
}

/// <summary>Score, combo and the ranking.</summary>
public class ScoreRules
{
    [Fact]
    public void EachKillScoresRaisedByTheComboBeforeIt()
    {
        Play.Level("select", "EnemyCube", "EnemyCube");
        Play.For(0.375f, "Horizontal=1");
        // Fire1 stays held across the frames stepped below.
        Host.Hold("Fire1");
        for (int frame = 0; frame < 500 && Play.All<Enemy>().Length > 0; frame++) Host.Frame();
        // The first kill at combo 0 gives 2000 and raises combo to 1; the second gives 2000 × 2 =
        // 4000.
        Assert.Equal(2000 + 4000, Play.Manager.score);
        Assert.Equal(2, Play.Manager.combo);
    }

    [Fact]
    public void GameOverRanksTheScoreInOrderAndStartsANewGame()
    {
        Play.Level("select");
        GameManager m = Play.Manager;
        m.ranking[0] = 900;
        m.ranking[1] = 500;
        m.rankingname[0] = "A";
        m.rankingname[1] = "B";
        m.score = 600;
        m.combo = 3;
        m.life = -1;
        m.gameOver();
        // 600 goes between 900 and 500, under the name "PLAYER".
        Assert.Equal(new[] { 900, 600, 500 }, m.ranking.Take(3));
        Assert.Equal(new[] { "A", "PLAYER", "B" }, m.rankingname.Take(3));
        // Game over clears score and combo and sets life back to 2.
        Assert.Equal(new[] { 0, 2, 0 }, new[] { m.score, m.life, m.combo });
        m.score = 500;
        m.gameOver();
        Assert.Equal(new[] { 900, 600, 500, 500 }, m.ranking.Take(4));
        // A second 500 goes after the first, so "B" keeps index 2.
        Assert.Equal("B", m.rankingname[2]);
        Play.For(0.02f);
        // One frame later the game is back on the title.
        Assert.Equal("title", Host.level);
    }
}

/// <summary>The title's menu and the fades.</summary>
public class ScreenRules
{
    [Fact]
    public void TitleSelectionFlipsOncePerPushAndTheRankingShowsTheTen()
    {
        Play.Level("title");
        Play.For(0.1f);
        Play.Manager.rankingname[0] = "ACE";
        Play.Manager.ranking[0] = 999;
        Transform title = GameObject.Find("Title").transform;
        Play.For(0.1f, "Fire1");
        // Vertical is held for 0.3 s, yet the selection flips only once.
        Play.For(0.3f, "Vertical=1");
        Assert.True(title.GetChild(1).GetChild(1).gameObject.activeSelf);
        Assert.False(title.GetChild(1).GetChild(0).gameObject.activeSelf);
        Play.For(0.1f, "Fire1");
        Transform table = title.GetChild(3);
        Assert.True(table.gameObject.activeSelf);
        // Ranking rows are filled from GameManager when the table opens, so the entry written
        // earlier shows: child 10 holds the first name and child 20 the first score.
        Assert.Equal("ACE", table.GetChild(10).GetComponent<Text>().text);
        Assert.Equal("999", table.GetChild(20).GetComponent<Text>().text);
        Play.For(0.1f, "Fire2");
        // Fire2 closes the table and shows the menu again.
        Assert.False(table.gameObject.activeSelf);
        Assert.True(title.GetChild(1).gameObject.activeSelf);
        Play.For(0.1f, "Escape");
        Assert.True(Host.quitAsked);
        // Escape only asks the host to quit; the level stays "title".
        Assert.Equal("title", Host.level);
    }

    [Fact]
    public void TheTitleFadesInThenDropsItsFadeCaller()
    {
        Play.Level("title");
        Play.For(0.5f);
        // The cover is about half gone at 0.5 s into the fade-in.
        Assert.InRange(Object.FindObjectOfType<FadeCamera>().cover, 0.45f, 0.55f);
        Play.For(0.6f);
        Assert.Equal(0f, Object.FindObjectOfType<FadeCamera>().cover);
        // Once the cover reaches 0, the FadeCameaCalled object is gone.
        Assert.Null(Object.FindObjectOfType<FadeCameaCalled>());
    }

    [Fact]
    public void TheSwitchFadesOutThenBackIn()
    {
        Play.Level("fade");
        FadeCamera cam = Object.FindObjectOfType<FadeCamera>();
        Play.For(1.1f);
        Play.For(0.1f, "click=switch");
        Play.For(1.1f);
        // IsFadeIn is static, so its value is read straight off the class.
        Assert.False(FadeSwitch.IsFadeIn);
        Assert.Equal(1f, cam.cover);
        Play.For(0.1f, "click=switch");
        Assert.True(FadeSwitch.IsFadeIn);
        Play.For(1.1f);
        Assert.Equal(0f, cam.cover);
    }
}

/// <summary>What the Enemy base gives every enemy: moves, fans, rings, turrets and snipers.</summary>
public class EnemyRules
{
    /// <summary>
    /// Vector3.Angle is unsigned, so headings mirrored left and right round to the same whole
    /// degree and are counted once.
    /// </summary>
    static float[] Angles(string bullet)
    {
        return Play.All<EnemyBullet>().Where(b => b.name.StartsWith(bullet))
            .Select(b => (float)Math.Round(Vector3.Angle(b.GetComponent<Rigidbody>().velocity, -Vector3.up))).Distinct().OrderBy(a => a).ToArray();
    }

    [Fact]
    public void MoveStopsOnTheTargetAndAccelLeavesTheArea()
    {
        Play.Level("select", "MiddleGear1", "HoverCube1");
        Play.For(1.5f);
        Enemy gear = Play.All<MiddleGear1>()[0];
        // The gear stops exactly on its target with zero velocity.
        Assert.Equal(new Vector3(-3, 6, 0), gear.transform.position);
        Assert.Equal(Vector3.zero, gear.GetComponent<Rigidbody>().velocity);
        Play.For(5f);
        Assert.Empty(Play.All<HoverCube1>());
        // HoverCube1 leaves the area without scoring.
        Assert.Equal(0, Play.Manager.score);
    }

    [Fact]
    public void AFanSpreadsEvenlyAcrossItsAngleAndARingRoundTheCircle()
    {
        Play.Level("select", "BigCube2");
        Play.For(2.6f);
        // The fan gives one bullet straight down and pairs 30° to either side.
        Assert.Equal(new[] { 0f, 30f }, Angles("Bullet_blue"));
        Play.Level("select", "BigHex");
        Play.For(2.05f);
        Assert.Equal(36, Play.All<EnemyBullet>().Count(b => b.name.StartsWith("Bullet_blue")));
        // 36 bullets spaced 10° apart fold onto the unsigned angles 0, 10, … 180, which is 19
        // values.
        Assert.Equal(19, Angles("Bullet_blue").Length);
    }

    [Fact]
    public void SwayStaysNearTheTarget()
    {
        Play.Level("select", "MiddleNeedle1");
        Play.For(1f);
        Vector3 target = new Vector3(-4, 6, 0);
        Vector3 before = Play.All<MiddleNeedle1>()[0].transform.position;
        Play.For(0.3f);
        Vector3 after = Play.All<MiddleNeedle1>()[0].transform.position;
        Assert.NotEqual(before, after);
        // The needle keeps moving yet stays within 0.75 units of its target.
        Assert.True(Vector3.Distance(after, target) < 0.75f);
    }

    [Fact]
    public void TurretsAnimateWhileFiringAndSnipersPauseForTheSweep()
    {
        Play.Level("select", "TurretRed", "MiddleHeli1");
        Play.For(1.5f);
        Snipe[] snipes = Play.All<Snipe>();
        // At 1.5 s every Snipe is off.
        Assert.All(snipes, s => Assert.False(s.enabled));
        Play.For(1.5f);
        // By 3 s every Snipe is back on.
        Assert.All(snipes, s => Assert.True(s.enabled));
        Animator turret = Play.All<TurretRed>()[0].transform.GetChild(0).GetChild(0).GetComponent<Animator>();
        Assert.Equal(1, turret.GetInteger("Fire"));
        Play.Manager.life = 99;
        // Life stays high so the run is not cut short while the turret finishes firing.
        Play.For(5f);
        // Once firing ends, the turret's "Fire" parameter drops back to 0.
        Assert.Equal(0, turret.GetInteger("Fire"));
    }

    [Fact]
    public void BezierCubesFlyTwoLegsThenGo()
    {
        Play.Level("select", "ParentBezierCube");
        Play.For(1.05f);
        Assert.True(Vector3.Distance(Play.All<BezierCube>()[0].transform.position, new Vector3(0, 4, 0)) < 0.2f);
        Play.For(2.5f);
        Assert.Empty(Play.All<BezierCube>());
        // The cubes leave without a kill, so the score stays 0.
        Assert.Equal(0, Play.Manager.score);
    }
}

/// <summary>A BezierCube1's curve, and Yamata's barrels from one cut-way to the next.</summary>
public class CurveAndBarrelRules
{
    [Fact]
    public void BezierCube1StaysOnAStraightPath()
    {
        Play.Level("select", "ParentBezierCube1");
        // The control point is set before any frame runs, so every cube flies with it.
        Play.All<ParentBezierCube1>()[0].controler = new Vector3(0, 12, 0);
        float dip = 0;
        int seen = 0;
        for (int frame = 0; frame < 80; frame++)
        {
            Host.Frame();
            // Records the largest drift from y 12 seen on any cube.
            foreach (BezierCube1 cube in Play.All<BezierCube1>()) dip = Math.Max(dip, Math.Abs(cube.transform.position.y - 12));
            seen = Math.Max(seen, Play.All<BezierCube1>().Length);
        }
        // Five cubes are out at once at most.
        Assert.Equal(5, seen);
        Assert.True(dip < 0.01f);
    }

    [Fact]
    public void YamataBarrelsOpenThirtyDegreesEveryCycle()
    {
        Play.Level("select", "Yamata");
        Play.Manager.life = 99;
        Transform head = Play.All<Yamata>()[0].transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0);
        float widest = 0;
        for (int frame = 0; frame < 4000; frame++)
        {
            Host.Frame();
            widest = Math.Max(widest, Vector3.Angle(head.up, head.GetChild(0).up));
            // Life is reset each frame so the 4000-frame run never hits game over.
            Play.Manager.life = 99;
        }
        // The widest angle between the head and its first barrel is 30° within a degree.
        Assert.InRange(widest, 29f, 31f);
    }
}
