/*
 * Plays the game one player-facing job per test, always through the base class Play. Each test
 * starts either at the menu with Start or straight in the platformer with Platformer, seeding
 * PlayerPrefs first when it needs saved progress. It then presses on-screen buttons by command
 * name with Click, advances time with Frames or Until, and asserts on shown objects, UI text,
 * PlayerPrefs keys, the captured console output and engine flags. Longer runs go through
 * RunJumping so the player clears obstacles on its own.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, played through the host's scenes and buttons.</summary>
public class Jobs : Play
{
    [Fact]
    public void MenuShowsTheGyrosTotalTheSavedSoundAndFillsTheRing()
    {
        // isMute 0 means muted in this game, as the next assertion shows: SoundOff is shown and
        // the listener is paused.
        Start(("highscore", 7), ("isMute", 0));
        // The ring fills over frames; after these 130 it is expected full, with Percent reading
        // 100% and Loading hidden.
        Frames(130);
        // The menu's gyros total is the highscore key, shown with a leading " X ".
        Assert.Equal(" X 7", Text("Gyros"));
        Assert.True(Shown("SoundOff") && !Shown("SoundOn") && AudioListener.pause);
        Assert.Equal("100%", Text("Percent"));
        Assert.True(Get<Image>("LoadingBar").fillAmount >= 1);
        Assert.False(Shown("Loading"));
    }

    [Fact]
    public void PlayShowsTheLoadingCanvasThenLoadsThePlatformer()
    {
        Start();
        Click("play");
        // LoadingCanvas shows on the click itself, before any frame runs, while the scene switch
        // needs one frame.
        Assert.True(Shown("LoadingCanvas"));
        Frames(1);
        Assert.Equal("platformer", SceneManager.GetSceneAt(0).name);
    }

    [Fact]
    public void QuitFromTheMenuLogsExitAndQuits()
    {
        Start();
        Click("quit");
        // Printed is the console text that Play captures; quitting is checked through the engine's
        // quitRequested flag.
        Assert.Contains("Exit", Printed);
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void ResetZeroesProgressAndTurnsSoundOnGyrosReloadsTheTotal()
    {
        Start(("highscore", 9), ("Best", 50), ("anterior", 40), ("var1", 3), ("l1", 4), ("l2", 4), ("isMute", 0));
        Click("reset");
        // Reading with a default of -1 tells a written 0 apart from a key that was never set.
        foreach (var key in new[] { "highscore", "Best", "anterior", "var1", "l1", "l2" }) Assert.Equal(0, PlayerPrefs.GetInt(key, -1));
        // Reset writes isMute 1, which is sound on, so SoundOn is shown and the listener runs.
        Assert.Equal(1, PlayerPrefs.GetInt("isMute", -1));
        Assert.True(Shown("SoundOn") && !Shown("SoundOff") && !AudioListener.pause);
        // The Gyros text is read only after a frame has run, so it reflects the cleared highscore.
        Frames(1);
        Assert.Equal(" X 0", Text("Gyros"));
        PlayerPrefs.SetInt("highscore", 12); // as a run's gyros are added
        // The gyros button reloads the total from highscore, so the 12 written above shows a frame
        // later as " X 12".
        Click("gyros");
        Frames(1);
        Assert.Equal(" X 12", Text("Gyros"));
    }

    [Fact]
    public void SoundTogglesInBothScenesThroughOneKey()
    {
        Start();
        // From the default sound-on state, one press mutes and stores isMute 0.
        Click("sound");
        Assert.True(AudioListener.pause && Shown("SoundOff"));
        Assert.Equal(0, PlayerPrefs.GetInt("isMute", -1));
        // The platformer reads the same isMute key, so it opens muted, and its own sound button
        // unmutes and writes 1.
        Click("play");
        Frames(1);
        Assert.True(AudioListener.pause && Shown("SoundOff"));
        Click("sound");
        Assert.True(!AudioListener.pause && Shown("SoundOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("isMute", -1));
    }

    [Fact]
    public void GoRunsThePlayerHidesTheStartCanvasAndStartsEverySpawner()
    {
        Platformer();
        // The canvas is held here so its Button can still be checked after the click hides it.
        var start = GameObject.Find("StartCanvas");
        Click("go");
        Assert.False(Shown("StartCanvas"));
        Frames(20);
        Assert.True(At.x > 0);
        Assert.NotNull(start.GetComponent<Button>());
        Frames(20);
        // The Button is still present 20 frames after go and gone 40 frames after it.
        Assert.Null(start.GetComponent<Button>());
        var animator = Get<Animator>("Player");
        Assert.True(animator.enabled && animator.state == "PlayerRun");
        // Right after go there is exactly one gyro (NewBehaviourScript) and one obstacle
        // (JumpCollider).
        Assert.Single(Engine.sceneObjects, o => o.GetComponent<NewBehaviourScript>() != null);
        Assert.Single(Engine.sceneObjects, o => o.GetComponent<JumpCollider>() != null);
        // Past x 17.5 one ground tile clone exists, and a mountain clone sits at y 3.19.
        Until(() => At.x > 17.5f);
        Assert.Single(Clones("Terenprefab"));
        Assert.Contains(Clones("Munte"), o => o.transform.position.y == 3.19f);
    }

    [Fact]
    public void JumpLeavesTheGroundWithTheJumpSound()
    {
        Platformer();
        Frames(2);
        // The jump is pressed without go; the press logs "sound: jump", and 20 frames later the
        // player is above y 3.
        Click("jump");
        Assert.Contains("sound: jump", Printed);
        Frames(20);
        Assert.True(At.y > 3);
    }

    [Fact]
    public void SpeedRisesAtTheSetDistances()
    {
        Platformer();
        // A speed step is 0.125: the speed is 5.125 before go and 5.25 once the distance passes
        // 25.
        Assert.Equal(5.125f, Player.speed);
        Click("go");
        Until(() => Player.distance > 25);
        Assert.Equal(5.25f, Player.speed);
    }

    [Fact]
    public void DistanceAndBestShowAndBestIsSavedWhenPassed()
    {
        // The saved Best of 10 is passed early, so past 12 m the meter shows the same number as
        // distance and best, and saves it.
        Platformer(("Best", 10));
        Click("go");
        var meter = Get<meter>("Distance");
        Until(() => meter.distance > 12);
        // d is read after an extra frame, so the text and the saved Best have caught up with it.
        Frames(1);
        int d = meter.distance;
        Assert.Equal($"{d} m  /  {d} m ", Text("Distance"));
        Assert.Equal($"{d} m ", Text("BestText"));
        Assert.Equal(d, PlayerPrefs.GetInt("Best", 0));
        // anterior keeps the Best from before the run, here 10.
        Assert.Equal(10, PlayerPrefs.GetInt("anterior", 0));
    }

    [Fact]
    public void GyrosSpawnAheadAreCollectedAndAddedOnceWhenTheRunStops()
    {
        Platformer();
        Click("go");
        Frames(1);
        // The first gyro exists one frame after go, 15 to 30 ahead of the start at x 0, at height
        // 5.38.
        var gyro = Assert.Single(Engine.sceneObjects, o => o.GetComponent<NewBehaviourScript>() != null).transform.position;
        Assert.InRange(gyro.x, 15, 30);
        Assert.Equal(5.38f, gyro.y);
        // The set keeps every gyro ever seen, so gyros that are later removed still count.
        var spawned = new HashSet<GameObject>();
        for (int frame = 1; frame <= 165; frame++)
        {
            Frames(1);
            spawned.UnionWith(Engine.sceneObjects.Where(o => o.GetComponent<NewBehaviourScript>() != null));
            // At frame 130 only the first gyro has been seen; by frame 165 there are two.
            if (frame == 130) Assert.Single(spawned);
        }
        Assert.Equal(2, spawned.Count);

        // toGyros also makes RunJumping jump toward gyros, until one is collected while the run is
        // still going.
        RunJumping(() => !Stopped && Get<Points>("GameMaster").points > 0, toGyros: true);
        var points = Get<Points>("GameMaster");
        Assert.Contains("sound: coin", Printed);
        Frames(1);
        // In the run the text is " X" with no space before the count, unlike the menu's " X 7".
        Assert.Equal(" X" + points.points, Text("Gyros"));
        Until(() => Stopped);
        int total = PlayerPrefs.GetInt("highscore", 0);
        Assert.True(total > 0);
        // The points are added to highscore, which starts at 0, so the total equals the points; 30
        // more frames leave it unchanged, so they are added once.
        Assert.Equal(points.points, total);
        Frames(30);
        Assert.Equal(total, PlayerPrefs.GetInt("highscore", 0));
    }

    [Fact]
    public void ObstaclesSpawnAhead()
    {
        Platformer();
        Click("go");
        var ahead = new Dictionary<GameObject, Vector3>();
        RunJumping(() =>
        {
            // Each obstacle's offset from the player is recorded only when it is first seen, until
            // there are ten.
            foreach (var o in Engine.sceneObjects.Where(o => o.GetComponent<JumpCollider>() != null && !ahead.ContainsKey(o)).ToList())
                ahead[o] = new Vector3(o.transform.position.x - At.x, o.transform.position.y);
            return ahead.Count >= 10;
        });
        foreach (var at in ahead.Values)
        {
            // Obstacles appear either 19.5 to 25 ahead or 49.5 to 50 ahead.
            Assert.True(at.x >= 19.5f && at.x <= 25 || at.x >= 49.5f && at.x <= 50, $"{at.x} ahead");
            Assert.Contains(at.y, new[] { 1.325f, 1.61f, 1.853f, 1.878f, 2.26f });
        }
    }

    [Fact]
    public void TheWorldBuildsAheadAndTheCameraLeads()
    {
        Platformer();
        // After 330 frames without go, Cloud1 is right of 0 and Cloud2 is left of it.
        Frames(330);
        float cloud1 = GameObject.Find("Cloud1").transform.position.x, cloud2 = GameObject.Find("Cloud2").transform.position.x;
        Assert.True(cloud1 > 0 && cloud2 < 0, $"clouds at {cloud1} and {cloud2}");
        Assert.Equal(30, Application.targetFrameRate);

        Click("go");
        RunJumping(() => At.x > 25.5f);
        Frames(1);
        // After a frame the camera sits exactly 4 ahead of the player on x.
        Assert.Equal(At.x + 4, GameObject.Find("Main Camera").transform.position.x);
        // Positions are rounded to 3 places to compare float coordinates with the expected tile at
        // 43.02.
        Assert.Contains(Clones("Terenprefab"), o => System.Math.Round(o.transform.position.x, 3) == 43.02);
        Assert.Contains(Clones("Sky"), o => o.transform.parent.name == "Back elem");
        Assert.Contains(Clones("Munte"), o => o.transform.parent.name == "MUnt");
        Assert.Contains(Clones("Sky"), o => o.transform.parent.name == "SKY");
        Assert.True(GameObject.Find("MUnt").transform.position.x > 0);
    }

    [Fact]
    public void CrashBouncesStopsTheRunAndTheEndCanvasShowsOnComingDown()
    {
        Platformer();
        Click("go");
        // With no saved Best any distance is a record, so the stop plays "sound: record".
        Until(() => Stopped);
        Assert.Contains("sound: record", Printed);
        Assert.False(Shown("EndCanvas"));
        Frames(10);
        // Ten frames after the stop the player is above y 2, so it bounces, and the end canvas
        // comes only later.
        Assert.True(At.y > 2);
        Until(() => Shown("EndCanvas"));
        Frames(1);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("New") && Shown("Best") && Shown("star1") && Shown("star2"));
        // FinalDistance is the meter's distance followed by " m".
        Assert.Equal(Get<meter>("Distance").distance + " m", Text("FinalDistance"));
    }

    [Fact]
    public void EndCanvasRestartsGoesToTheMenuAndQuits()
    {
        Platformer();
        Click("go");
        Until(() => Shown("EndCanvas"));
        Click("restart");
        Frames(2);
        Assert.Equal("platformer", SceneManager.GetSceneAt(0).name);
        // Restart reloads the platformer after two frames, with the player back at x 0 and time
        // running again.
        Assert.True(Shown("StartCanvas") && !Shown("EndCanvas") && At.x == 0 && Time.timeScale == 1);
        Click("go");
        Until(() => Shown("EndCanvas"));
        Click("menu");
        Frames(1);
        Assert.Equal("MainMenu", SceneManager.GetSceneAt(0).name);
        // The menu's play button again needs two frames before go can be pressed.
        Click("play");
        Frames(2);
        Click("go");
        Until(() => Shown("EndCanvas"));
        Click("quit");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void PauseFreezesTheRunUntilResumeAndOffersMenuAndQuit()
    {
        Platformer();
        Click("go");
        Frames(30);
        Click("pause");
        Frames(1);
        // Pause takes effect after a frame: the canvas shows and timeScale is 0, so x stays fixed
        // for 30 frames.
        Assert.True(Shown("PauseCanvas") && Time.timeScale == 0);
        float x = At.x;
        Frames(30);
        Assert.Equal(x, At.x);
        Click("resume");
        Frames(5);
        // After resume and 5 frames the canvas is gone and the player has moved on.
        Assert.True(!Shown("PauseCanvas") && At.x > x);
        Click("pause");
        Frames(1);
        Click("menu");
        Frames(1);
        Assert.Equal("MainMenu", SceneManager.GetSceneAt(0).name);
        Click("play");
        Frames(2);
        Click("pause");
        Frames(1);
        Click("quit");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void TheStartHintGivesWayToTheJumpHintWhichJumpHides()
    {
        Platformer();
        // Before go only the start hint shows; go swaps it for the jump hint, and the first jump
        // hides that.
        Assert.True(Shown("StartHint") && !Shown("JumpHint"));
        Click("go");
        Assert.True(!Shown("StartHint") && Shown("JumpHint"));
        Click("jump");
        Assert.False(Shown("JumpHint"));
    }
}
