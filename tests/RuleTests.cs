/*
 * Pins down game rules at their edges. These are which distance maps to which speed band on each
 * level, the price of a revive, what replay resets, that every hurdle layout fills the slot grid,
 * and how a leaderboard fetch fails offline. Values are mostly set straight on the game's static
 * fields and read back after a single frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RuleTests
{
    [Fact]
    public void SpeedBandsExcludeTheirEdges()
    {
        // Saving Level4 as 4 unlocks world 4 for the second half of the test.
        Start(("Level4", 4));
        ToLevel(1);
        // On level one, a distance of 100 still gives 48 and 100.5 gives 54, so 100 is not inside
        // the upper band; 4500 gives 110.
        CoinManagement.meterps = 100;
        Frames(1);
        Assert.Equal(48f, GestureSwip.powerCatchSpeed);
        CoinManagement.meterps = 100.5f;
        Frames(1);
        Assert.Equal(54f, GestureSwip.powerCatchSpeed);
        CoinManagement.meterps = 4500;
        Frames(1);
        Assert.Equal(110f, GestureSwip.powerCatchSpeed);
        Start(("Level4", 4));
        ToLevel(4);
        // On level four the bands start lower: a distance of 1 gives 48 and 1.5 gives 60.
        CoinManagement.meterps = 1;
        Frames(1);
        Assert.Equal(48f, GestureSwip.powerCatchSpeed);
        CoinManagement.meterps = 1.5f;
        Frames(1);
        Assert.Equal(60f, GestureSwip.powerCatchSpeed);
    }

    [Fact]
    public void SavingCostsAThousandCoins()
    {
        // 999 coins are one short, so the revive shows the not-enough screen and the crash stands.
        Start(("Coin", 999));
        ToLevel(1);
        Crash();
        Frames(80);
        Click(240, 340);
        Assert.True(Shows("no_sufficientscreen"));
        Assert.True(GestureSwip.enemyCollision);
        // Closing that screen ends the death animation, shows replay and saves 999 plus this run's
        // coins.
        Click(240, 600);
        Assert.True(GestureSwip.stopDeathAnim);
        Assert.True(Shows("replaybutton"));
        Assert.Equal(999 + CoinManagement.coin, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void ReplayResetsTheRunInPlace()
    {
        Start();
        ToLevel(1);
        StartRun();
        CoinManagement.meterps = 150;
        Until(() => GestureSwip.enemyCollision);
        Assert.Equal(54f, GestureSwip.powerCatchSpeed);
        Frames(80);
        Click(335, 680);
        // The time scale and the pause flag are forced to paused values, so that replay's reset of
        // both can be seen.
        Time.timeScale = 0;
        StartNotification.pause = true;
        Click(200, 650);
        Assert.Equal(0, CoinManagement.coin);
        Assert.Equal(0, CoinManagement.meterps, 1);
        Assert.Equal(48f, GestureSwip.powerCatchSpeed);
        Assert.Equal(1, Time.timeScale);
        Assert.False(StartNotification.pause);
        // Replay leaves zero coins and distance, a base speed of 48, a countdown above 3.9, game
        // music on and the runner at -1080.
        Assert.True(StartNotification.goTimer > 3.9f);
        Assert.True(StartNotification.gamemusic.enabled);
        Assert.Equal(-1080, Runner.transform.position.z);
        // After 130 frames the countdown is over, and a new run moves the runner past -1060.
        Frames(130);
        StartRun();
        Assert.True(Runner.transform.position.z > -1060);
    }

    [Fact]
    public void EveryHurdleLayoutFillsEverySlot()
    {
        Start();
        ToLevel(1);
        HurdleManagment hurdles = Script<HurdleManagment>();
        float[] grid = Enumerable.Range(0, 21).Select(i => -900f + 60 * i).ToArray();
        // Each of sixty reshuffles must fill all 21 slots and leave exactly two active end
        // hurdles, at -960 and 350.
        for (int round = 0; round < 60; round++)
        {
            hurdles.HurdleSwap();
            hurdles.LastTwoHurdle();
            Assert.Equal(grid, Enumerable.Range(1, 21).Select(i => Find("Hurdle" + i).transform.position.z).OrderBy(z => z));
            Assert.Equal(new[] { -960f, 350f }, hurdles.lasttwohurdle.Where(t => t.gameObject.activeSelf).Select(t => t.position.z).OrderBy(z => z));
        }
    }

    [Fact]
    public void AFailedLeaderboardFetchKeepsLoadingOrSaysSo()
    {
        Start();
        ToLevel(1);
        ToResults();
        // Inside Offline, requests go to a port where nothing answers.
        Offline(() =>
        {
            Click(250, 460);
            Click(300, 390);
            // The failed fetch is awaited through its ArgumentNullException line, and the loading
            // screen still shows five frames later.
            Until(() => Host.Output.Any(l => l.StartsWith("ArgumentNullException")));
            Frames(5);
            Assert.True(Shows("loadingleaderboard"));
            // A fresh panel, opened through the static flag, shows the connection problem text
            // instead.
            LeaderBoard.isLeaderBoardClicked = true;
            new GameObject("LeaderBoard").AddComponent<LeaderBoard>();
            Until(() => Shows("                    <size=30>Sorry ! ! !\n\n       Connection Problem</size>"));
        });
    }
}
