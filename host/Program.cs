/*
 * Reads the start options, sets up the game with them and loads the chosen scene for one frame,
 * then passes each line read from stdin to Game.Command and prints its answer. The loop ends when
 * the game ends, a quit is requested or input runs out; bad options or an unknown scene return 2.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The console start: dotnet run --project host [-- SCENE] [--prefs FILE] [--seed N], SCENE Menu or Test.
/// Loads SCENE (default Menu), then runs the commands read from stdin, one per line.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = "Menu";
        string prefs = null;
        int seed = 0;
        // "--prefs" and "--seed" take the next argument; a bare word names the scene, and the last
        // one wins. Any other "--" word, or either flag with nothing after it, prints the usage.
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs" && i + 1 < args.Length)
            {
                prefs = args[++i];
            }
            else if (args[i] == "--seed" && i + 1 < args.Length)
            {
                // The invariant culture keeps the parse the same on every locale, so "--seed 42"
                // gives 42.
                if (!int.TryParse(args[++i], NumberStyles.Integer, CultureInfo.InvariantCulture, out seed))
                {
                    Console.WriteLine("bad number for --seed: " + args[i]);
                    return 2;
                }
            }
            else if (!args[i].StartsWith("--"))
            {
                scene = args[i];
            }
            else
            {
                Console.WriteLine("usage: dotnet run --project host [-- SCENE] [--prefs FILE] [--seed N]");
                return 2;
            }
        }
        Game.Setup(prefs, seed);
        // GamePlay is reached from the menu, which sets up the battle it reads.
        if (scene != "Menu" && scene != "Test")
        {
            Console.WriteLine("no scene to start named '" + scene + "' (Menu, Test)");
            return 2;
        }
        Engine.LoadScene(scene);
        Engine.Frame();
        Console.WriteLine("scene " + Engine.SceneName + " (commands: click PATH, key escape, tap X Y, wait SECONDS, show [PATH], scene, quit)");
        foreach (Exception e in Engine.Errors)
        {
            Console.WriteLine("error: " + e.Message);
        }
        // Piped input gets no prompt; each line is echoed after "> " instead, so the output reads
        // as a transcript.
        bool echo = Console.IsInputRedirected;
        while (!Game.Ended && !Engine.QuitRequested)
        {
            if (!echo)
            {
                Console.Write("> ");
            }
            string line = Console.ReadLine();
            // ReadLine returns null at end of input, which ends the run like a quit.
            if (line == null)
            {
                break;
            }
            if (echo)
            {
                Console.WriteLine("> " + line);
            }
            string result = Game.Command(line);
            // Commands with nothing to report print no empty line.
            if (result.Length > 0)
            {
                Console.WriteLine(result);
            }
        }
        if (Engine.QuitRequested)
        {
            Console.WriteLine("the game quit");
        }
        return 0;
    }
}
