using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new start of the game, as the host makes it: a fresh PlayerPrefs file, the host's
/// scenes, its buttons and frames, and what the game printed read back.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName());
        meter.Best = 0; // a static of the scripts, so it lives as long as the program does
        Console.SetOut(output);
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>Starts the game at the menu, with what a player saved before.</summary>
    protected static void Start(params (string key, int value)[] saved)
    {
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Game.Start();
        Engine.Frame();
    }

    /// <summary>Starts the game and plays into the platformer scene.</summary>
    protected static void Platformer(params (string key, int value)[] saved)
    {
        Start(saved);
        Click("play");
        Engine.Frame();
    }

    protected static void Click(string command) => Assert.True(Game.Press(command), $"no '{command}' button on screen");

    protected static void Frames(int count) => Game.Run(count);

    protected static void Until(Func<bool> done, int most = 3000)
    {
        for (int i = 0; !done(); i++)
        {
            Assert.True(i < most, "the game never got there");
            Engine.Frame();
        }
    }

    protected string Printed => output.ToString();
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
    protected static bool Shown(string name) => GameObject.Find(name) is GameObject o && Game.Shown(o);
    protected static PlayerController Player => Get<PlayerController>("Player");
    protected static Vector3 At => GameObject.Find("Player").transform.position;
    protected static List<GameObject> Clones(string name) => Engine.sceneObjects.Where(o => o.name == name + "(Clone)").ToList();
}
