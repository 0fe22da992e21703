// The console host: builds the level named first (title, select or fade), places the enemy and
// spawner prefabs named after it, then reads lines: seconds to run, then what is held or clicked
// (Fire1, Escape, Horizontal=1, click=switch, slider=2). After each line it prints the state line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Game.Setup();
        Host.Load(args.Length > 0 ? args[0] : "title");
        foreach (string name in args.Skip(1)) Game.Place(name);
        Console.WriteLine(Game.State());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Host.Hold(words.Skip(1).ToArray());
            Host.Run(float.Parse(words[0], CultureInfo.InvariantCulture));
            Console.WriteLine(Game.State());
        }
    }
}
