using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the station from typed commands, one a line: key, click NAME, touch NAME U V, mouse X Y
/// and wait SECONDS. After each command it prints the texts that changed.
/// </summary>
public class Commands {
    readonly Station station;
    readonly Dictionary<TextMesh, string> texts = new Dictionary<TextMesh, string>();

    public Commands(Station station) {
        this.station = station;
        foreach (GameObject o in station.objects.Values) {
            TextMesh text = o.GetComponent<TextMesh>();
            if (text != null) {
                texts[text] = text.text;
            }
        }
    }

    public void Run(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) {
            return;
        }

        try {
            switch (words[0]) {
                case "key":
                    Input.anyKey = true;
                    EngineLoop.RunFrame();
                    break;
                case "click":
                    if (!MouseTo(words[1], 0.5f, 0.5f)) {
                        return;
                    }
                    Input.SetMouseButton(true);
                    EngineLoop.RunFrame();
                    Input.SetMouseButton(false);
                    EngineLoop.RunFrame();
                    break;
                case "touch":
                    if (!MouseTo(words[1], Number(words[2]), Number(words[3]))) {
                        return;
                    }
                    // The button stays down for this frame only, so touches in a row make a drag.
                    Input.SetMouseButton(true);
                    EngineLoop.RunFrame();
                    Input.SetMouseButton(false);
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    EngineLoop.RunFrame();
                    break;
                case "wait":
                    for (int frames = (int)Math.Round(Number(words[1]) * Application.targetFrameRate); frames > 0; frames--) {
                        EngineLoop.RunFrame();
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    return;
            }
        } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
            Console.WriteLine("cannot read: " + line);
            return;
        }

        foreach (TextMesh text in new List<TextMesh>(texts.Keys)) {
            if (text.text != texts[text]) {
                texts[text] = text.text;
                Console.WriteLine(text.name + ": " + text.text);
            }
        }
    }

    static float Number(string word) {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Puts the mouse at fractions u, v across the named object's collider.
    /// </summary>
    bool MouseTo(string name, float u, float v) {
        Collider collider = station.objects.TryGetValue(name, out GameObject o) ? o.GetComponent<Collider>() : null;
        if (collider == null) {
            Console.WriteLine("nothing to click named " + name);
            return false;
        }
        Bounds bounds = collider.bounds;
        Input.mousePosition = bounds.min + new Vector3(u * bounds.size.x, v * bounds.size.y, 0);
        return true;
    }
}
