/*
 * Checks the rules that the jobs rest on, one script at a time: speed bands, jumping only from the
 * ground, obstacle spawn intervals, when Best is saved, the hint counters, reading the mute key,
 * the end badges and the ground tiles. WalkTo puts the player at a distance without running
 * through obstacles. Gaps times spawns from the spawner's time field, and AssertGaps checks those
 * gaps against a band.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on, grouped by script.</summary>
public class Rules : Play
{
    /// <summary>Carries the player along to a distance, 5 m a frame and high above the obstacles, as if it ran there.</summary>
    static void WalkTo(int distance)
    {
        var player = GameObject.Find("Player");
        // The last step clamps to the target. For example, WalkTo(12) from 0 goes through 5 and
        // 10, then min(15, 12) = 12, at x 12 / 4.5.
        for (int d = Player.distance + 5; d < distance + 5; d += 5)
        {
            player.transform.position = new Vector3(System.Math.Min(d, distance) / 4.5f, 10);
            // Velocity is zeroed each frame so physics doesn't carry the player beyond the placed
            // spot.
            player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            Frames(1);
        }
    }

    [Fact]
    public void PlayerController_SpeedStepsOnTheFirstFrameAndInBandsButNotFrom375To475OrFrom550To1500()
    {
        Platformer();
        Assert.Equal(5.125f, Player.speed);
        var speeds = new List<float>();
        foreach (var d in new[] { 375, 475, 480, 550, 1500, 1510 })
        {
            WalkTo(d);
            speeds.Add(Player.speed);
        }
        // The speed is the same at 375 and 475 and at 550 and 1500, and steps by 0.125 to 7 at 480
        // and to 7.375 at 1510.
        Assert.Equal(new[] { 6.875f, 6.875f, 7f, 7.25f, 7.25f, 7.375f }, speeds);
    }

    [Fact]
    public void PlayerController_NoJumpWhileAirborne()
    {
        Platformer();
        Frames(2);
        Click("jump");
        Frames(5);
        var body = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        float rising = body.velocity.y;
        Click("jump");
        // A second press while rising leaves the vertical velocity unchanged.
        Assert.Equal(rising, body.velocity.y);
    }

    /// <summary>Gaps between obstacle spawns, in seconds, each with the obstacle drawn before it, until the fifth has been followed.</summary>
    static List<(int drawn, float gap)> Gaps(GenerateSpike spikes, int least)
    {
        var gaps = new List<(int, float)>();
        float clock = 0, last = -1;
        for (int frame = 0; ; frame++)
        {
            // Gaps stops once it holds at least `least` gaps and one of them follows obstacle 5.
            if (gaps.Count >= least && gaps.Any(g => g.Item1 == 5)) return gaps;
            Assert.True(frame < 30000, "the spawner stopped");
            // drawn is read before the frame, so each gap is paired with the obstacle drawn before
            // it.
            int drawn = spikes.x;
            float before = spikes.time;
            Frames(1);
            clock += Time.deltaTime;
            // A frame where time falls marks a spawn; otherwise time has risen and the frame is
            // skipped.
            if (spikes.time >= before) continue;
            // The spawn moment is this frame's clock, less how far time has since passed 1.
            float spawned = clock - (spikes.time - 1);
            // The first spawn only sets last, because a gap needs two spawns.
            if (last >= 0) gaps.Add((drawn, spawned - last));
            last = spawned;
        }
    }

    static void AssertGaps(List<(int drawn, float gap)> gaps, float least, float most)
    {
        foreach (var (drawn, gap) in gaps)
            if (drawn == 5) Assert.InRange(gap, 5.95f, 6.07f);
            else Assert.InRange(gap, least - 0.04f, most + 0.06f);
    }

    [Fact]
    public void GenerateSpike_TheIntervalFollowsSpeedAndDistanceAndIsLongerAfterTheFifthObstacle()
    {
        foreach (var (distance, least, most) in new[] { (0, 2.5f, 3f), (500, 2f, 2.5f), (2250, 1.5f, 2f), (4600, 1.3f, 1.6f) })
        {
            Platformer();
            WalkTo(distance);
            // Every start beyond 0 m is far enough that speed has reached 7.
            Assert.Equal(distance > 0, Player.speed >= 7);
            var spikes = Get<GenerateSpike>("GenerateSpike");
            spikes.But(); // the go button's call on the spawner, so that the player stands
            AssertGaps(Gaps(spikes, 3), least, most);
        }
    }

    [Fact]
    public void Meter_BestIsSavedOnlyWhenPassed()
    {
        // A Best of 1000 isn't reached in 60 frames, so Best, anterior and BestText all keep 1000.
        Platformer(("Best", 1000));
        Click("go");
        Frames(60);
        Assert.Equal(1000, PlayerPrefs.GetInt("Best", 0));
        Assert.Equal(1000, PlayerPrefs.GetInt("anterior", 0));
        Assert.Equal("1000 m ", Text("BestText"));
    }

    [Fact]
    public void Diverse_TheHintsShowForFivePlays()
    {
        // The PlayerPrefs file lasts for the whole test, so these six starts count as six plays,
        // and the hints show on plays 1 to 5.
        for (int play = 1; play <= 6; play++)
        {
            Platformer();
            Assert.Equal(play <= 5, Shown("StartHint"));
            Click("go");
            Assert.Equal(play <= 5, Shown("JumpHint"));
            Click("jump");
        }
    }

    [Fact]
    public void Diverse_TheJumpHintFollowsTheJumpCounterAndResetBringsBothBack()
    {
        // l2 at 6 hides the jump hint while the start hint still shows.
        Platformer(("l2", 6));
        Assert.True(Shown("StartHint"));
        Click("go");
        Assert.False(Shown("JumpHint"));

        // Reset from the menu brings back both hints, even with l1 at 9.
        Start(("l1", 9));
        Click("reset");
        Click("play");
        Frames(1);
        Assert.True(Shown("StartHint"));
        Click("go");
        Assert.True(Shown("JumpHint"));
    }

    [Fact]
    public void Sound_AStoredValueOtherThanOneStartsMutedInBothScenes()
    {
        // A stored 7 counts as muted and is rewritten as 0; the platformer treats it the same
        // after the test sets 7 again.
        Start(("isMute", 7));
        Assert.True(Shown("SoundOff") && !Shown("SoundOn") && AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("isMute", -1));
        AudioListener.pause = false;
        PlayerPrefs.SetInt("isMute", 7);
        Click("play");
        Frames(1);
        Assert.True(Shown("SoundOff") && !Shown("SoundOn") && AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("isMute", -1));
    }

    [Fact]
    public void MesajFinal_NoBadgesAndTheCrashSoundWithoutANewBest()
    {
        Platformer(("Best", 1000));
        Click("go");
        Until(() => Shown("EndCanvas"));
        Frames(1);
        Assert.Contains("sound: crash", Printed);
        Assert.DoesNotContain("sound: record", Printed);
        // Without a new Best the crash sound plays, not the record sound, and no badge is shown.
        Assert.False(Shown("New") || Shown("Best") || Shown("star1") || Shown("star2"));
    }

    [Fact]
    public void Teren_ATileEveryWindowAndTheDistSignGoneAt200()
    {
        Platformer();
        Get<Teren>("Teren").Press(); // the go button's call on it, so that the player stands
        var tiles = new List<double>();
        // Each x places the player and runs two frames. The Dist sign exists only below x 53, and
        // the tiles end at 43.02, 60.935 and 78.85, each 17.915 apart.
        foreach (var x in new[] { 18f, 19f, 36f, 50f, 53.5f })
        {
            GameObject.Find("Player").transform.position = new Vector3(x, 1);
            Frames(2);
            tiles = Clones("Terenprefab").Select(o => System.Math.Round(o.transform.position.x, 3)).ToList();
            Assert.Equal(x < 53, GameObject.Find("Dist") != null);
        }
        Assert.Equal(new[] { 43.02, 60.935, 78.85 }, tiles);
    }
}
