/*
 * Reads one command per line from standard input, turns it into scene input and, after each
 * command, calls Report to compare the scene with the label texts and object states saved by the
 * previous report. The loop ends at end of input, on quit, or when the game raises
 * Application.quitting. A malformed number or a missing argument prints an error line and the loop
 * goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays the game from typed commands; after each one prints the labels whose text changed, the
// objects shown, hidden or moved, the sprites changed, the log lines (as they come) and the sounds played.
var scene = new Scene();
var quit = false;
// Lets the game end the session itself, for example through its own quit button.
Application.quitting += () => quit = true;
// Last printed text of each label, so that Report prints only changes.
var shown = new Dictionary<Text, string>();
// Per object: visible, local position and sprite name at the last report.
var states = new Dictionary<GameObject, (bool, Vector3, string)>();
// The first report runs half a second after startup, once the opening animations have had time to
// play. It prints every active label, since none is known yet, and only records the object states
// as a baseline.
scene.Wait(0.5f);
Report(false);
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    // Echoes the command when it is read from a file, so the output reads as a transcript.
    if (Console.IsInputRedirected)
        Console.WriteLine("> " + line);
    // Uses the invariant culture so that "0.5" parses the same in every locale; a bad number
    // throws FormatException and a missing word throws IndexOutOfRangeException, both caught
    // below.
    float F(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
    try
    {
        switch (words[0])
        {
            case "swipe":
                scene.Swipe(F(1), F(2), F(3), F(4), words.Length > 5 ? F(5) : 0.1f);
                break;
            case "wait":
                scene.Wait(F(1));
                break;
            case "click":
                // N counts from 1, so "click Play 2" picks the second active object named Play.
                if (!scene.Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 1))
                    Console.WriteLine("nothing to click: " + words[1]);
                break;
            case "back":
                scene.Back();
                break;
            case "show":
                Report(true);
                break;
            case "quit":
                quit = true;
                break;
            default:
                Console.WriteLine("commands: swipe X1 Y1 X2 Y2 [SECONDS], wait SECONDS, click NAME [N], back, show, quit");
                break;
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("bad command: " + line);
    }
    Report(false);
}

void Report(bool all)
{
    foreach (var label in scene.Labels.ToList())
    {
        if (all || !shown.TryGetValue(label, out var old) || old != label.text)
            Console.WriteLine(label.gameObject.name + ": " + label.text);
        shown[label] = label.text;
    }
    foreach (var gameObject in Host.Objects.ToList())
    {
        var state = (Visible(gameObject.transform), gameObject.transform.localPosition, gameObject.GetComponent<Image>()?.sprite?.name);
        var known = states.TryGetValue(gameObject, out var old);
        // A visibility change is reported instead of a move, and a move is reported only while the
        // object is visible.
        if (known && old.Item1 != state.Item1)
            Console.WriteLine(gameObject.name + (state.Item1 ? ": shown" : ": hidden"));
        else if (known && state.Item1 && !old.Item2.Equals(state.Item2))
            Console.WriteLine(gameObject.name + ": moved to " + state.Item2);
        if (known && old.Item3 != state.Item3)
            Console.WriteLine(gameObject.name + ": sprite " + state.Item3);
        states[gameObject] = state;
    }
    // Repeated sounds collapse into one entry, such as "Button x3".
    var sounds = AudioSource.Played.GroupBy(name => name).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key);
    if (AudioSource.Played.Count > 0)
        Console.WriteLine("sounds: " + string.Join(", ", sounds));
    // Cleared here so that each report lists only the sounds of its own command.
    AudioSource.Played.Clear();
}

// Active in the hierarchy, and neither it nor a parent scaled to zero.
bool Visible(Transform transform)
{
    // Walks up through the parents, so a hidden or zero-width ancestor hides the object.
    for (var t = transform; t != null; t = t.parent)
        if (!t.gameObject.activeSelf || t.localScale.x == 0)
            return false;
    return true;
}
