using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one scene for the whole run, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the console run does: the example's levels and prefabs, then frames.</summary>
static class Play
{
    static Play() { Game.Setup(); }

    public static void Level(string level, params string[] place)
    {
        Host.Reset();
        Host.Load(level);
        foreach (string name in place) Game.Place(name);
    }

    public static void For(float seconds, params string[] held)
    {
        Host.Hold(held);
        Host.Run(seconds);
    }

    public static GameObject Ship { get { return GameObject.FindWithTag("Player"); } }
    public static GameManager Manager { get { return GameManager.Instance; } }
    public static Pool_EnemyBullet Pool { get { return Pool_EnemyBullet.Instance; } }

    public static T[] All<T>() where T : Component
    {
        return Host.active.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    public static int Count(string name) { return Host.active.Count(g => g.name.StartsWith(name)); }

    // A still enemy bullet on the transform, as a muzzle would fire it.
    public static void Bullet(Transform at) { Pool.getRedbullet(0, 0f, at, 0f); }
}
