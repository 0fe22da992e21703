/*
 * xUnit tests that each load a level through Play.Level, sometimes with one named spawn, and then
 * advance simulated time. Time moves either with Play.For, which takes the inputs to hold such as
 * "Fire1", "Horizontal=1", "slider=2" or "click=switch", or with single Host.Frame calls. The
 * tests then check the scene objects, the manager, the bullet pool and the logs, sounds, labels
 * and errors that Host collects.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One short test for each thing the game does, each from its own start.</summary>
public class GameTests
{
    [Fact]
    public void TitleBlinksOpensTheMenuAndStartsTheStageThroughTheFade()
    {
        Play.Level("title");
        Transform title = GameObject.Find("Title").transform;
        // By 0.6 s the first child of Title has blinked off.
        Play.For(0.6f);
        Assert.False(title.GetChild(0).gameObject.activeSelf);
        Play.For(0.1f, "Fire1");
        Assert.True(title.GetChild(1).gameObject.activeSelf && title.GetChild(2).gameObject.activeSelf);
        // Fire1 is let go between the two presses, so the second hold starts a new press.
        Play.For(0.1f);
        Play.For(0.1f, "Fire1");
        Assert.True(Object.FindObjectOfType<FadeCamera>().fading);
        Play.For(0.5f);
        Assert.Equal("select", Host.level);
        Play.For(0.6f);
        // The fade that carried the game into select has run back to a cover of 0, and the ship is
        // in place.
        Assert.Equal(0f, Object.FindObjectOfType<FadeCamera>().cover);
        Assert.NotNull(Play.Ship);
    }

    [Fact]
    public void FadeSwitchFadesTheOtherWayOverTheSliderTime()
    {
        Play.Level("fade");
        FadeCamera cam = Object.FindObjectOfType<FadeCamera>();
        // After 1.1 s the opening fade has cleared, logged "finished" and drawn the slider label
        // with its default time of 1.
        Play.For(1.1f);
        Assert.Equal(0f, cam.cover);
        Assert.Contains("finished", Host.logs);
        Assert.Contains("fade time:1", Host.labels);
        Play.For(0.1f, "slider=2");
        Assert.Contains("fade time:2", Host.labels);
        Host.logs.Clear();
        Play.For(0.1f, "click=switch");
        Assert.True(cam.fading);
        // Labels are cleared at the start of each OnGUI phase, so an empty list means nothing was
        // drawn while the fade runs.
        Assert.Empty(Host.labels);
        Play.For(0.9f);
        // The switch fade lasts the slider's 2 s. About 1.0 s into it, counting the 0.1 s of the
        // click frame and the 0.9 s after it, the cover is near half.
        Assert.InRange(cam.cover, 0.45f, 0.55f);
        Play.For(1.1f);
        Assert.Equal(1f, cam.cover);
        Assert.Contains("finished", Host.logs);
    }

    [Fact]
    public void MusicRisesPlaysLoopingAndFallsToAStop()
    {
        Play.Level("select");
        AudioSource source = GameObject.Find("BGMPlayer").GetComponent<AudioSource>();
        Play.For(0.5f);
        Assert.Equal("Future_City", source.clip.name);
        Assert.True(source.loop && source.isPlaying);
        // Halfway through a one-second rise toward 0.2, the volume is near 0.1.
        Assert.InRange(source.volume, 0.09f, 0.11f);
        Play.For(0.6f);
        Assert.Equal(0.2f, source.volume, 3);
        Assert.True(BGMPlayer.Instance.stopBGM(1f));
        Play.For(1.1f);
        Assert.False(source.isPlaying);
        // After a one-second stop the source is silent and not playing; an unknown track name then
        // returns false.
        Assert.Equal(0f, source.volume, 3);
        Assert.False(BGMPlayer.Instance.playBGM("nothing"));
        // A track started while a fade-out runs plays on, with or without its own fade-in.
        BGMPlayer.Instance.stopBGM(1f);
        Play.For(0.5f);
        Assert.True(BGMPlayer.Instance.playBGM("titlebgm", 0.2f));
        Play.For(1.5f);
        Assert.True(source.isPlaying);
        Assert.Equal(0.2f, source.volume, 3);
        BGMPlayer.Instance.stopBGM(1f);
        Play.For(0.5f);
        Assert.True(BGMPlayer.Instance.playBGM("stage1bgm"));
        Play.For(1.5f);
        Assert.True(source.isPlaying);
        Assert.Equal(0.2f, source.volume, 3);
        // A fade-out asked for during a fade-in falls at once.
        BGMPlayer.Instance.playBGM("titlebgm", 1f);
        Play.For(0.5f);
        BGMPlayer.Instance.stopBGM(1f);
        Play.For(0.8f);
        Assert.InRange(source.volume, 0.03f, 0.05f);
    }

    [Fact]
    public void ShipMovesDiagonallyNormalisedAndSlowerWhileFire2IsHeld()
    {
        Play.Level("select");
        Play.For(0.1f);
        Play.For(0.5f, "Horizontal=1", "Vertical=1");
        Vector3 p = Play.Ship.transform.position;
        // The expectations imply a start at (0, -4) and a diagonal path of length 4 in the half
        // second, split equally over both axes: 4/√2 ≈ 2.83 each.
        Assert.Equal(4f / Mathf.Sqrt(2), p.x, 2);
        Assert.Equal(-4f + 4f / Mathf.Sqrt(2), p.y, 2);
        Assert.Equal(1, Play.Ship.transform.GetChild(4).GetComponent<Animator>().GetInteger("Direction"));
        Play.For(0.02f, "Fire2");
        Play.For(0.5f, "Horizontal=-1", "Fire2");
        // With Fire2 held, the leftward move over 0.5 s is 1.5 units, slower than the 4 units of
        // the free move.
        Assert.Equal(4f / Mathf.Sqrt(2) - 1.5f, Play.Ship.transform.position.x, 2);
        Assert.Equal(1, Play.Ship.transform.GetChild(0).GetComponent<Animator>().GetInteger("Fire"));
        Assert.Equal(MeshTopology.LineStrip, Play.Ship.transform.GetChild(5).GetComponent<MeshFilter>().mesh.GetTopology(0));
    }

    [Fact]
    public void ShotsFlyAndArePutBackAtTheWall()
    {
        Play.Level("select");
        Play.For(0.3f, "Fire1");
        Assert.True(Play.All<PlayerBullet>().Length > 0);
        Assert.Contains("shot", Host.sounds);
        Play.For(0.5f);
        Assert.Empty(Play.All<PlayerBullet>());
        Play.For(0.1f, "Fire2");
        Assert.True(Play.All<PlayerBeam>().Length > 0);
    }

    [Fact]
    public void GrazeDuringABoostScoresAndMarks()
    {
        Play.Level("select");
        Play.For(0.1f);
        Play.For(0.04f, "Fire3");
        // A bullet is placed on the ship's seventh child while the boost from Fire3 runs, which
        // gives a graze of 500 points rather than a hit.
        Play.Bullet(Play.Ship.transform.GetChild(6));
        Play.For(0.1f);
        Assert.Equal(500, Play.Manager.score);
        Assert.Equal(1, Play.Manager.combo);
        Assert.Contains("score", Host.sounds);
        Assert.Equal(1, Play.Count("pointGUI(Clone)"));
        Assert.NotNull(Play.Ship);
    }

    [Fact]
    public void ShotEnemyDiesWithScoreComboAndExplosion()
    {
        Play.Level("select", "EnemyCube");
        // Moves right for 0.375 s to line up with the EnemyCube before firing.
        Play.For(0.375f, "Horizontal=1");
        Host.Hold("Fire1");
        // Holds Fire1 frame by frame, stopping when no Enemy is left or after 150 frames, so a
        // miss fails the next assert instead of running on.
        for (int frame = 0; frame < 150 && Play.All<Enemy>().Length > 0; frame++) Host.Frame();
        Assert.Empty(Play.All<Enemy>());
        Play.For(0.1f);
        // The flame marker leaves the origin while the kill is shown and is back at the origin
        // half a second later.
        Assert.NotEqual(Vector3.zero, Object.FindObjectOfType<GUIFlame>().transform.position);
        Assert.Equal(2000, Play.Manager.score);
        Assert.Equal(1, Play.Manager.combo);
        Assert.Contains("explosion_big", Host.sounds);
        Assert.Equal(1, Play.Count("Explosion_greenbig(Clone)"));
        Play.For(0.5f);
        Assert.Equal(Vector3.zero, Object.FindObjectOfType<GUIFlame>().transform.position);
    }

    [Fact]
    public void LastLifeLostShowsGameOverThenRanksTheScoreOnTheTitle()
    {
        Play.Level("select");
        Play.For(5.1f);
        // With no lives left, the next hit ends the game; life drops to -1 and every enemy bullet
        // is cleared.
        Play.Manager.life = 0;
        Play.Manager.score = 1234;
        Play.Bullet(Play.Ship.transform);
        Play.For(0.1f);
        Assert.Null(Play.Ship);
        Assert.Equal(-1, Play.Manager.life);
        Assert.Empty(Play.All<EnemyBullet>());
        Play.For(1f);
        Assert.True(GameObject.Find("GameOver").transform.GetChild(0).gameObject.activeSelf);
        Play.For(3f);
        Assert.Equal("title", Host.level);
        Assert.Equal(1234, Play.Manager.ranking[0]);
        // After the title shows, 1234 heads the ranking and life is back at 2 for a new game.
        Assert.Equal(2, Play.Manager.life);
    }

    [Fact]
    public void EnemyBulletsComeFromThePoolCountedAndShaped()
    {
        Play.Level("select", "MiddleGear1");
        Play.For(3f);
        EnemyBullet[] bullets = Play.All<EnemyBullet>();
        Assert.True(bullets.Length > 10);
        // The pool's count matches the enemy bullets in the scene, so each live bullet came from
        // the pool.
        Assert.Equal(bullets.Length, Play.Pool.bulletNum);
        Transform shapes = bullets[0].transform;
        Assert.True(shapes.GetChild(4).gameObject.activeSelf && !shapes.GetChild(3).gameObject.activeSelf);
    }

    [Theory]
    [InlineData("EnemyIcosphere", true)]
    [InlineData("EnemyWinder1", true)]
    [InlineData("HoverCube1", true)]
    [InlineData("HomingCube", true)]
    [InlineData("ParentCurveCube", false)]
    [InlineData("ParentCurvercube2", true)]
    [InlineData("ParentCurveCube3", true)]
    [InlineData("ParentBezierCube", true)]
    [InlineData("ParentBezierCube1", true)]
    [InlineData("ParentTunk", true)]
    [InlineData("TurretBlue", true)]
    [InlineData("TurretGreen", true)]
    [InlineData("TurretRed", true)]
    [InlineData("MiddleGear1", true)]
    [InlineData("MiddleGear2", true)]
    [InlineData("MiddleHeli1", true)]
    [InlineData("MiddleNeedle1", true)]
    [InlineData("MiddleNeedle2", true)]
    [InlineData("MiddleSquare1", true)]
    [InlineData("MiddleWide1", true)]
    [InlineData("BigCrystal1", true)]
    [InlineData("BigCube2", true)]
    [InlineData("BigHex", true)]
    [InlineData("BigPyramid1", true)]
    [InlineData("BigWing1", true)]
    [InlineData("Stage1BigCube", true)]
    public void EachEnemyAndSpawnerMovesAndFires(string name, bool fires)
    {
        // Each spawn must move at least once in 250 frames and must put bullets into the pool
        // exactly when fires is true.
        Play.Level("select", name);
        int fired = 0;
        bool moved = false;
        for (int frame = 0; frame < 250; frame++)
        {
            Vector3[] before = Play.All<Enemy>().Select(e => e.transform.position).ToArray();
            Host.Frame();
            // Zip pairs positions by index and stops at the shorter list, so a frame where enemies
            // appear or die compares only the common prefix.
            moved |= Play.All<Enemy>().Select(e => e.transform.position).Zip(before, (a, b) => a != b).Any(m => m);
            // The maximum is kept because the pool count falls again as bullets are put back.
            fired = Math.Max(fired, Play.Pool.bulletNum);
        }
        Assert.True(moved);
        Assert.Equal(fires, fired > 0);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void YamataSpiralsInThenFiresWithItsTailFollowing()
    {
        Play.Level("select", "Yamata");
        Transform yamata = Play.All<Yamata>()[0].transform;
        Play.For(6.1f);
        // After 6.1 s the spiral entry has ended within 0.05 of (0, 6, 0) and the hit box is on.
        Assert.True(Vector3.Distance(new Vector3(0, 6, 0), yamata.position) < 0.05f);
        Assert.True(yamata.GetChild(2).GetChild(0).GetComponent<BoxCollider>().enabled);
        // The first and fourth tail segments are at different positions, so the tail trails rather
        // than stacking.
        Assert.NotEqual(yamata.GetChild(5).GetChild(0).position, yamata.GetChild(5).GetChild(3).position);
        int green = 0;
        for (int frame = 0; frame < 2000; frame++)
        {
            Host.Frame();
            green = Math.Max(green, Play.Count("Bullet_green"));
        }
        Assert.True(green > 0);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void FafnirSlowsTimeDuringItsLattice()
    {
        Play.Level("select", "Fafnir");
        // A large life count keeps the ship alive through up to 6000 frames of the boss pattern.
        Play.Manager.life = 99;
        bool slowed = false;
        for (int frame = 0; frame < 6000 && !slowed; frame++)
        {
            Host.Frame();
            // The lattice counts as slowing time when the time scale is 0.5 while the pool's
            // flgTime is false.
            slowed = Time.timeScale == 0.5f && !Play.Pool.flgTime;
        }
        Assert.True(slowed);
        Assert.True(Play.Pool.bulletNum > 0);
    }

    [Fact]
    public void ZahhakSinksThenItsHeadsSnipe()
    {
        Play.Level("select", "Zahhak");
        Transform zahhak = Play.All<Zahhak>()[0].transform;
        Play.For(6.3f);
        Assert.Equal(3f, zahhak.position.y, 1);
        Assert.True(zahhak.GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled);
        Transform muzzle = zahhak.GetChild(1).GetChild(0);
        // The head's muzzle fires along -up, so its aim is checked as an angle of under 1° to the
        // ship.
        Assert.True(Vector3.Angle(-muzzle.up, Play.Ship.transform.position - muzzle.position) < 1f);
        Assert.True(Play.Pool.bulletNum > 0);
    }

    [Fact]
    public void MissilesLeaveTheLauncherAndHomeOnTheShip()
    {
        Play.Level("select", "MissileLuncher");
        Play.For(1.1f);
        EnemyHomingBullet[] missiles = Play.All<EnemyHomingBullet>();
        Assert.Equal(2, missiles.Length);
        Play.For(1.3f);
        Vector3 toShip = Play.Ship.transform.position - missiles[0].transform.position;
        // After 2.4 s in all, the first missile's velocity points within 5° of the ship.
        Assert.True(Vector3.Angle(missiles[0].GetComponent<Rigidbody>().velocity, toShip) < 5f);
    }

    [Fact]
    public void DebrisFallsSpunPushedForASecondAndGoesAfterThirty()
    {
        Play.Level("select", "InstantateObjects");
        Play.For(0.5f);
        GameObject piece = GameObject.Find("Debris(Clone)");
        Assert.NotNull(piece.GetComponent<ConstantForce>());
        Assert.NotEqual(Quaternion.identity, piece.transform.rotation);
        Play.For(1f);
        // The push lasts a second: by 1.5 s the ConstantForce is gone and a second piece has been
        // made.
        Assert.Null(piece.GetComponent<ConstantForce>());
        Assert.Equal(2, Play.Count("Debris(Clone)"));
        Play.For(29f);
        // By 30.5 s in all the first piece has been destroyed.
        Assert.True(piece == null);
    }

    [Fact]
    public void HudShowsEnergyLivesAndTheBoostGauge()
    {
        Play.Level("select");
        GameManagerGod.energy = 1234;
        Play.Manager.life = 1;
        Play.For(0.1f, "Fire3");
        // An energy of 1234 is shown as "12".
        Assert.Equal("12", GameObject.Find("Energy").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(1, GameObject.Find("Zanki").transform.GetComponentsInChildren<UnityEngine.UI.Text>().Length);
        // One life left shows one Text under Zanki; holding Fire3 for 0.1 s drains the boost gauge
        // below half.
        Assert.True(Play.Ship.transform.GetChild(3).GetChild(1).GetComponent<UnityEngine.UI.Image>().fillAmount < 0.5f);
    }
}
