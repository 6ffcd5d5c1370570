using System;
using System.IO;
using UnityEngine;
using Xunit;

// The station is static, as a scene is: one test at a time, each with a station of its own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the station as host/ does and plays it with host's commands, keeping what they print.
/// </summary>
public abstract class StationTest : IDisposable {
    protected readonly Station station = Station.Build();
    readonly Commands commands;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected StationTest() {
        commands = new Commands(station);
        Console.SetOut(output);
    }

    public void Dispose() {
        EngineLoop.Unload();
        Console.SetOut(console);
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    protected string Play(params string[] lines) {
        int start = output.GetStringBuilder().Length;
        foreach (string line in lines) {
            commands.Run(line);
        }
        return output.ToString().Substring(start);
    }

    protected string Click(string name, int times = 1) {
        string printed = "";
        for (int i = 0; i < times; i++) {
            printed += Play("click " + name);
        }
        return printed;
    }

    protected string Dial(string number) {
        string printed = "";
        foreach (char digit in number) {
            printed += Play("click Key" + digit, "wait 0.1");
        }
        return printed;
    }

    protected T Get<T>(string name) {
        return station.Get<T>(name);
    }

    protected AudioSource Source(string name) {
        return Get<AudioSource>(name);
    }

    /// <summary>
    /// From the first key to the hotline's main menu: the phone picked up, the intro heard, the
    /// number dialed and the ringing tone over.
    /// </summary>
    protected void Call() {
        Play("key", "wait 0.5", "click Phone", "wait 3.5");
        Dial("8254235");
        Play("wait 6");
    }

    protected void OpenDoor() {
        Play("wait 0.1");
        Get<PanelController>("PanelController").OpenPanelDoor();
    }

    protected Material MaterialOf(string name) {
        return Get<Renderer>(name).material;
    }
}
