// The start: loads the menu, then runs the game frame by frame on the player's typed commands,
// at 30 frames a second of real time. Everything the game prints goes to standard output.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
    static readonly Stopwatch clock = Stopwatch.StartNew();

    public static void Main(string[] args)
    {
        int prefs = Array.IndexOf(args, "--prefs"), seed = Array.IndexOf(args, "--seed");
        PlayerPrefs.Open(prefs >= 0 ? args[prefs + 1] : null);
        if (seed >= 0) UnityEngine.Random.seed = int.Parse(args[seed + 1]);
        Scenes.Register();
        Host.LoadScene("MenuController");
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0) continue;
            try { Command(word, line); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("? " + line);
            }
        }
    }

    static void Command(string[] word, string line)
    {
        switch (word[0])
        {
            case "frames": Frames(int.Parse(word[1])); break;
            case "click":
                Host.Click(float.Parse(word[1]), float.Parse(word[2]));
                Frames(2);
                break;
            case "key":
                int frames = word.Length > 2 ? int.Parse(word[2]) : 1;
                Host.HoldKey(Enum.Parse<KeyCode>(word[1]), frames);
                Frames(frames + 1);
                break;
            case "swipe":
                Host.Touches(Swipe(word[1]));
                Frames(3);
                break;
            case "tilt": Input.acceleration = new Vector3(float.Parse(word[1]), 0, 0); break;
            case "type": Host.Type(line.Substring(line.IndexOf(' ') + 1)); break;
            case "screen": foreach (Drawn d in Host.Screen) Console.WriteLine(d); break;
            case "world":
                Console.WriteLine("scene " + Application.loadedLevelName);
                foreach (GameObject o in Host.ActiveObjects()) Console.WriteLine(o.name + " " + o.tag + " " + o.transform.position);
                break;
            case "background": Host.Pause(true); break;
            case "foreground": Host.Pause(false); break;
            case "quit": Host.QuitRequested = true; break;
            default: Console.WriteLine("? " + line); break;
        }
    }

    /// <summary>A touch that begins, moves 100 px that way a frame later, and ends: three frames of touches.</summary>
    public static Touch[][] Swipe(string direction)
    {
        Vector2 start = new Vector2(240, 400);
        Vector2 move = direction == "up" ? new Vector2(0, 100) : direction == "down" ? new Vector2(0, -100)
            : direction == "left" ? new Vector2(-100, 0) : direction == "right" ? new Vector2(100, 0) : throw new ArgumentException(direction);
        return new[]
        {
            new[] { new Touch { phase = TouchPhase.Began, position = start } },
            new[] { new Touch { phase = TouchPhase.Moved, position = start + move, deltaPosition = move } },
            new[] { new Touch { phase = TouchPhase.Ended, position = start + move } },
        };
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Host.QuitRequested; i++)
        {
            double wait = 1000.0 / 30 - clock.Elapsed.TotalMilliseconds;
            if (wait > 0) Thread.Sleep((int)wait);
            clock.Restart();
            Host.Frame();
        }
    }
}
