// The start's input: each command a line, played on the stand-in engine one frame (1/60 s) at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Session
{
    /// <summary>Starts a run on the first scene, StartUI.</summary>
    public Session()
    {
        Scenes.Register();
        Engine.Boot("StartUI");
    }

    /// <summary>Plays one command and returns what it did.</summary>
    public string Run(string line)
    {
        // Because empty entries are dropped, extra spaces are ignored. A blank line gives no
        // words, so FirstOrDefault is null and the reply is empty.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return "";
            case "click" when words.Length == 2:
                return Press(words[1], 1) ?? "clicked " + words[1];
            // The frame count must be a positive integer; "hold X 0" falls through to the error.
            case "hold" when words.Length == 3 && int.TryParse(words[2], out var frames) && frames > 0:
                return Press(words[1], frames) ?? $"held {words[1]} for {frames} frames";
            case "wait" when words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) && seconds >= 0:
                // Seconds become frames at 60 a second. For example, "wait 6" gives 360 frames and
                // "wait 0.01" gives 0.6, which rounds to 1.
                Frames((int)Math.Round(seconds * 60));
                return $"waited {words[1]} s";
            case "look" when words.Length == 1:
                return Look();
            default:
                return "error: unknown command: " + line;
        }
    }

    private static void Frames(int count)
    {
        // Stops early once the game has quit.
        for (var i = 0; i < count && !Engine.HasQuit; i++) Engine.Step();
    }

    /// <summary>The pointer goes over the object, the left button is down for the frames, then up for one.</summary>
    private static string Press(string name, int frames)
    {
        // Only active objects match. With duplicate names, the one made first is taken.
        var target = GameObject.Find(name);
        if (target == null) return "error: no active object named " + name;
        // The engine treats the pointer as a world point, both for button boxes and for the
        // camera's rays.
        Input.mousePosition = target.transform.position;
        Input.buttonHeld = true;
        // The release frame is the one where GetMouseButtonUp is true, since the button was held
        // the frame before. So "click" takes 2 frames and "hold X 10" takes 11.
        Frames(frames);
        Input.buttonHeld = false;
        Frames(1);
        // Null means the press happened, and Run supplies its own message.
        return null;
    }

    private static string Look()
    {
        var lines = new List<string> { "scene " + Engine.SceneName };
        // Lists active objects in creation order.
        foreach (var shown in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var line = $"{shown.name} at {shown.transform.position} scale {shown.transform.localScale}";
            if (shown.transform.parent != null) line += " in " + shown.transform.parent.gameObject.name;
            var renderer = shown.GetComponent<SpriteRenderer>();
            var sprite = renderer?.sprite ?? shown.GetComponent<Image>()?.sprite;
            if (sprite != null) line += " sprite " + sprite.name;
            // A colour other than pure black or white is printed through its ToString.
            if (renderer != null) line += renderer.color == Color.black ? " black" : renderer.color == Color.white ? " white" : " " + renderer.color;
            var text = shown.GetComponent<Text>();
            if (text != null && text.enabled) line += $" text \"{text.text}\"";
            var slider = shown.GetComponent<Slider>();
            if (slider != null) line += " value " + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
            lines.Add(line);
        }
        return string.Join(Environment.NewLine, lines);
    }
}
