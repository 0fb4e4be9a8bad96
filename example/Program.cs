/*
 * Drives the game from text: Main starts the engine with a prefs file, loads Splash and runs one
 * frame, then passes each input line to Command until input ends or Command returns false. Command
 * splits a line into words, parses any number arguments with the invariant culture and turns each
 * command into one Engine call.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts the game on Splash and turns typed commands into taps, touches and
/// frames.
/// </summary>
public static class Game
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "playerprefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!Command(line)) break;
        }
    }

    public static void Start(string prefsFile)
    {
        Engine.Start(prefsFile);
        Scenes.Register();
        Engine.Load("Splash");
        Engine.Frame();
    }

    /// <summary>Carries out one command; false once the player quits.</summary>
    public static bool Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var rest = string.Join(" ", words.Skip(1));
        float x = 0, y = 0;
        // numbers is true only when every word after the first parses as a float, so "touch 3 x"
        // leaves x and y at 0, fails the touch guard and falls to the usage message.
        bool numbers = words.Skip(1).All(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out _));
        if (numbers && words.Length > 1) x = float.Parse(words[1], CultureInfo.InvariantCulture);
        if (numbers && words.Length > 2) y = float.Parse(words[2], CultureInfo.InvariantCulture);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "quit":
                return false;
            case "tap":
                // A tap finds the first active button whose object name or child text equals the
                // rest of the line, e.g. "tap Jugar" matches the Jugar object.
                var button = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Button>())
                    .FirstOrDefault(b => b != null && (b.name == rest || b.GetComponentInChildren<Text>()?.text == rest));
                if (button == null)
                {
                    Engine.Log("no button " + rest + " on screen");
                    break;
                }
                // Objects hands back the scene list itself, so a changed reference after the click
                // frame means a new scene was loaded, and the extra frame runs its Start methods.
                var scene = Engine.Objects;
                Engine.Frame(button.onClick.Invoke);
                if (Engine.Objects != scene) Engine.Frame();
                break;
            // wait takes exactly one number, e.g. wait 1 runs 50 frames of 0.02 s.
            case "wait" when numbers && words.Length == 2:
                Engine.Run(x);
                break;
            case "touch" when numbers && words.Length == 3:
                Engine.Touch = new Vector3(x, y, 0);
                break;
            case "release":
                Engine.Touch = null;
                break;
            case "background":
            case "foreground":
                Engine.Pause(words[0] == "background");
                break;
            case "show":
                foreach (var shown in Engine.Show()) Engine.Log(shown);
                break;
            default:
                Engine.Log("cannot do \"" + line.Trim() + "\": commands are tap NAME, wait SECONDS, touch X Y, release, background, foreground, show, quit");
                break;
        }
        return true;
    }
}
