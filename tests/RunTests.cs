/*
 * Plays level one to check the runner: the countdown, jumping, sliding and steering by swipe, tilt
 * and keys, and the track looping back to its start. It also covers distance and speed bands,
 * coins, the magnet, the doubling power, and what a crash saves and shows. Tests steer through
 * Run, which holds arrow keys toward a lane and space before props. Results are read from the
 * game's static fields, the saved prefs and the drawn screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RunTests
{
    [Fact]
    public void CountdownThenTheChosenRunnerRuns()
    {
        Start();
        Click(150, 400);
        Click(360, 690);
        Click(140, 270);
        Until(() => Application.loadedLevelName == "LevelOne");
        Frames(1);
        // One frame after loading, the countdown shows 3, and 90 frames later it shows GO.
        Assert.True(Shows("<size=150><color=white>3</color></size>"));
        Frames(90);
        Assert.True(Shows("<size=150><color=white>GO</color></size>"));
        // A space press during GO does not start a jump. GO is gone 30 frames later, with the
        // runner still at -1080.
        Key(KeyCode.Space);
        Assert.False(GestureSwip.jumping);
        Frames(30);
        Assert.False(Shows("<size=150><color=white>GO</color></size>"));
        Assert.Equal(-1080, Runner.transform.position.z);
        Assert.Equal("Player01", Runner.name);
        StartRun();
        float z = Runner.transform.position.z;
        Frames(10);
        // The expected step takes each frame as a thirtieth of a second, so 10 frames at speed 48
        // give 16 units.
        Assert.Equal(z + 10 * 48f / 30, Runner.transform.position.z, 2);
        // The moving camera sits 15 units behind the runner in z.
        Assert.Equal(Runner.transform.position.z + 15, Find("MovingCamera").transform.position.z + 30, 1);
    }

    [Fact]
    public void JumpSlideAndSteer()
    {
        Start();
        ToLevel(1);
        Swipe("up");
        Assert.True(GestureSwip.jumping);
        Frames(10);
        // Ten frames into the swipe-up jump the runner is more than three units above the ground,
        // and two frames after landing it is back on it.
        Assert.True(Runner.transform.position.y > Scenes.Ground + 3);
        Until(() => !GestureSwip.jumping);
        Frames(2);
        Assert.Equal(Scenes.Ground, Runner.transform.position.y, 1);
        // A tilt of 0.5 on x for ten frames moves the runner to x 5, and three frames of left
        // arrow bring it back to 0.
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Frames(10);
        Input.acceleration = Vector3.zero;
        Assert.Equal(5, Runner.transform.position.x, 1);
        Key(KeyCode.LeftArrow, 3);
        Assert.Equal(0, Runner.transform.position.x, 1);
        Until(() => Runner.transform.position.z > -922);
        // Sliding from -922 lets the runner pass -890 without a crash.
        Swipe("down");
        Assert.True(GestureSwip.isSlide);
        Until(() => Runner.transform.position.z > -890);
        Assert.False(GestureSwip.enemyCollision);
    }

    [Fact]
    public void TheTrackLoopsAndIsLaidAgain()
    {
        Start();
        ToLevel(1);
        StartRun();
        Assert.DoesNotContain(Host.ActiveObjects(), o => o.name.StartsWith("EndHurdle"));
        // CoinSet1 is moved to the origin so that the lap can be seen to lay it again at -960.
        Find("CoinSet1").transform.position = Vector3.zero;
        RunLap();
        Assert.Equal(-1080, Runner.transform.position.z, 0);
        // No end hurdles are active before the lap, and after the runner loops back to -1080 two
        // are.
        Assert.Equal(2, Host.ActiveObjects().Count(o => o.name.StartsWith("EndHurdle")));
        Assert.Equal(-960, Find("CoinSet1").transform.position.z);
        Assert.Equal(-825, Find("MagnetCoin1").transform.position.z);
        Assert.False(GestureSwip.enemyCollision);
    }

    [Fact]
    public void DistanceGrowsAndSpeedFollowsTheBands()
    {
        Start();
        ToLevel(1);
        StartRun();
        float meters = CoinManagement.meterps;
        Frames(30);
        // 30 frames add 2 to the distance, to one decimal place.
        Assert.Equal(meters + 2, CoinManagement.meterps, 1);
        CoinManagement.meterps = 150;
        Frames(1);
        Assert.Equal(54f, GestureSwip.powerCatchSpeed);
    }

    [Fact]
    public void CoinsArePickedUp()
    {
        Start();
        ToLevel(1);
        StartRun();
        GameObject coins = Find("CoinSet1");
        // Running in the coin set's lane to -955 collects 10 coins with a sound and hides the set,
        // which shows again by -925.
        Run(() => Runner.transform.position.z > -955, coins.transform.position.x);
        Assert.Equal(10, CoinManagement.coin);
        Assert.Contains("Sound: coinsound", Host.Output);
        Assert.False(coins.renderer.enabled);
        Run(() => Runner.transform.position.z > -925, coins.transform.position.x);
        Assert.True(coins.renderer.enabled);
    }

    [Fact]
    public void TheMagnetPullsCoins()
    {
        Start();
        ToLevel(1);
        StartRun();
        GameObject magnet = Find("Magnet");
        // Taking the magnet in lane -4 sets the magnet flag. Once its icon shows, MagnetCoin1 is
        // pulled nearer than its laid z of -825.
        Run(() => !magnet.activeSelf, -4);
        Assert.True(GestureSwip.ismagnetpower);
        Run(() => Shows("mpwer"), -4);
        Frames(1);
        Assert.True(Find("MagnetCoin1").transform.position.z < -825);
        // The magnet pickup comes back and the power ends, leaving at least 10 coins.
        Run(() => magnet.activeSelf, -4);
        Run(() => !GestureSwip.ismagnetpower, -4);
        Assert.True(CoinManagement.coin >= 10);
    }

    [Fact]
    public void TheMultiplierDoublesTheDistanceAtTheCrash()
    {
        Start();
        ToLevel(1);
        StartRun();
        GameObject x2 = Find("X2Power");
        Run(() => !x2.activeSelf, x2.transform.position.x);
        Assert.True(Shows("x2pwer"));
        Run(() => System.Math.Abs(Runner.transform.position.x) < 1);
        float meters = 0;
        // meters keeps the last distance read before the crash frame. At the crash, the doubling
        // power leaves the distance between twice that and half a unit more.
        Until(() =>
        {
            if (GestureSwip.enemyCollision) return true;
            meters = CoinManagement.meterps;
            return false;
        });
        Assert.InRange(CoinManagement.meterps, 2 * meters, 2 * meters + 0.5f);
    }

    [Fact]
    public void ACrashSavesTheRunAndOpensSaveMe()
    {
        Start(("Coin", 40));
        ToLevel(1);
        Host.Output.Clear();
        StartRun();
        // The first coin set is collected before the middle-lane crash, so the saved total can be
        // checked as 40 plus those coins.
        Run(() => Runner.transform.position.z > -955, Find("CoinSet1").transform.position.x);
        Run(() => Runner.transform.position.z > -940);
        Until(() => GestureSwip.enemyCollision);
        Frames(1);
        // One frame after the crash, the death animation plays and the collide sound and music off
        // are logged. Coins and distance are saved, the distance under HighScore3, and the Save Me
        // panel shows.
        Assert.True(Runner.animation.IsPlaying("death"));
        Assert.Contains("Sound: playercollide", Host.Output);
        Assert.Contains("Music StartNotification off", Host.Output);
        Assert.Equal(40 + CoinManagement.coin, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(CoinManagement.meterps, PlayerPrefs.GetFloat("HighScore3"));
        Assert.True(Shows("savescreen"));
    }
}
