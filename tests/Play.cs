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
    readonly string saves = Path.GetTempFileName();

    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", saves);
        meter.Best = 0; // a static of the scripts, so it lives as long as the program does
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(saves);
    }

    /// <summary>Starts the game at the menu, with what a player saved before.</summary>
    protected static void Start(params (string key, int value)[] saved)
    {
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Game.Start();
        Engine.Frame();
    }

    /// <summary>Starts the game and plays into the platformer scene, up to its first frame.</summary>
    protected static void Platformer(params (string key, int value)[] saved)
    {
        Start(saved);
        Click("play");
        Frames(2);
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

    /// <summary>The run has stopped: speed 0, or one step above it when the crash's frame also crossed a speed band.</summary>
    protected static bool Stopped => Player.speed <= 0.125f;

    protected string Printed => output.ToString();
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
    protected static bool Shown(string name) => GameObject.Find(name) is GameObject o && Game.Shown(o);
    protected static PlayerController Player => Get<PlayerController>("Player");
    protected static Vector3 At => GameObject.Find("Player").transform.position;
    protected static List<GameObject> Clones(string name) => Engine.sceneObjects.Where(o => o.name == name + "(Clone)").ToList();

    /// <summary>
    /// Plays on until done, as a player would: jumps over the obstacles ahead, and up to the gyros when
    /// asked; a run that ends on the end canvas is restarted.
    /// </summary>
    protected static void RunJumping(Func<bool> done, bool toGyros = false)
    {
        for (int frame = 0; !done(); frame++)
        {
            Assert.True(frame < 20000, "the game never got there");
            if (Shown("EndCanvas"))
            {
                Click("restart");
                Frames(2);
                Click("go");
            }
            var velocity = GameObject.Find("Player").GetComponent<Rigidbody2D>().velocity;
            float v = velocity.x;
            bool Ahead(GameObject o, float from, float to) => o.transform.position.x - At.x > from && o.transform.position.x - At.x < to;
            if (Player.isGrounded && velocity.y <= 0 && Engine.sceneObjects.Any(o => o.GetComponent<JumpCollider>() != null && Ahead(o, 0, 1 + v / 2)
                || toGyros && o.GetComponent<NewBehaviourScript>() != null && Ahead(o, v / 2, v)))
                Click("jump");
            Engine.Frame();
        }
    }
}
