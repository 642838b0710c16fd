/*
 * Follows a run past the crash through the Save Me panel, the results screen, replay and going
 * home. It also covers the leaderboard, both opened from the results screen and added by hand as a
 * panel. The leaderboard tests post to and read from the local server that Play starts, sleeping
 * briefly so that replies can arrive before frames run. The event test counts the request lines
 * that this server records.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;
using static Play;

public class ResultsTests
{
    [Fact]
    public void SaveMeRevivesForAThousandCoins()
    {
        // Exactly 1000 saved coins pay for one revive, and the click leaves 0.
        Start(("Coin", 1000));
        ToLevel(1);
        Crash();
        Frames(80);
        // Clearing the output first means the promo link check sees only what this click logs.
        Host.Output.Clear();
        Click(130, 420);
        Assert.Contains("OpenURL: market://details?id=com.example.promoone", Host.Output);
        // A distance of 150 puts the speed in the 54 band, which the revive must keep.
        CoinManagement.meterps = 150;
        Click(240, 340);
        Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
        Assert.False(GestureSwip.enemyCollision);
        Assert.Equal(54f, GestureSwip.powerCatchSpeed);
        Assert.Contains("Music StartNotification on", Host.Output);
        float z = Runner.transform.position.z;
        // The revived runner stands before z -1050 and moves forward again within 10 frames.
        Assert.True(z < -1050);
        Frames(10);
        Assert.True(Runner.transform.position.z > z);
    }

    [Fact]
    public void TheResultsScreenReplaysOrGoesHome()
    {
        Start(("Coin", 70));
        ToLevel(1);
        ToResults();
        // The distance is shown with one decimal, and the coins are shown as saved coins plus this
        // run's coins, both in white size-35 text.
        string meters = CoinManagement.meterps.ToString("f1");
        Assert.True(Shows("<size=35><color=white>" + meters + "</color></size>"));
        Assert.True(Shows("<size=35><color=white>" + (70 + CoinManagement.coin) + "</color></size>"));
        Assert.True(Shows("newhighscore"));
        // Replay clears the death animation flag, puts the runner back at z -1080 and restarts the
        // countdown at 3.
        Click(200, 650);
        Assert.False(GestureSwip.stopDeathAnim);
        Assert.Equal(-1080, Runner.transform.position.z);
        Assert.True(Shows("<size=150><color=white>3</color></size>"));
        Frames(125);
        Crash();
        Frames(80);
        Click(335, 680);
        // The second run's distance does not beat the first, so no new high score is shown.
        Assert.False(Shows("newhighscore"));
        Host.Output.Clear();
        // Going home loads the menu without switching the run music back on.
        Click(70, 650);
        Assert.False(Printed("Music StartNotification on"));
        Assert.Equal("MenuController", Application.loadedLevelName);
    }

    [Fact]
    public void TheOnlineLeaderboardAsksForANameAndLists()
    {
        Start();
        ToLevel(1);
        ToResults();
        Click(250, 460);
        Assert.True(Shows("nameenterbg"));
        // Submitting an empty name shows a prompt, which is gone 31 frames later.
        Click(165, 390);
        Assert.True(Shows("<size=25>Please enter\nyour name</size>"));
        Thread.Sleep(500);
        Frames(31);
        Assert.False(Shows("<size=25>Please enter\nyour name</size>"));
        // A name with an ampersand is saved as typed. It is then listed in blue, and in green
        // among the rows drawn at x 115 below y 250.
        Host.Type("Zed & Co");
        Click(165, 390);
        Assert.Equal("Zed & Co", PlayerPrefs.GetString("UserName"));
        Thread.Sleep(500);
        Until(() => Shows("<size=35><color=blue>Zed & Co</color></size>"));
        Assert.True(Shows("levelonetitle"));
        string[] rows = Host.Screen.Where(d => d.rect.x == 115 && d.rect.y > 250).Select(d => d.content).ToArray();
        Assert.Contains("<size=35><color=green>Zed & Co</color></size>", rows);
        Click(400, 750);
        Assert.False(Shows("leaderboardscreen"));
        Start();
        ToLevel(1);
        ToResults();
        Click(250, 460);
        // The other button skips name entry and stores a default name.
        Click(300, 390);
        Assert.Equal("Jordan", PlayerPrefs.GetString("UserName"));
    }

    [Fact]
    public void TheLeaderboardPanelTakesANameAndPostsTheScore()
    {
        Start();
        ToLevel(1);
        LeaderBoard board = new GameObject("LeaderBoard").AddComponent<LeaderBoard>();
        // With the static clicked flag set, the panel added by hand opens on its next frame.
        LeaderBoard.isLeaderBoardClicked = true;
        Frames(1);
        Host.Type("Al");
        // A two-letter name is refused with a prompt that clears after 30 frames.
        Click(230, 520);
        Assert.True(Shows("<size=25>Please enter atleast\nthree characters</size>"));
        Frames(30);
        Assert.False(Shows("<size=25>Please enter atleast\nthree characters</size>"));
        Host.Type("Alice");
        Click(230, 520);
        Assert.Equal("Alice", PlayerPrefs.GetString("UserName"));
        // Before any score has been posted, the panel reports a connection problem.
        Until(() => Shows("                    <size=30>Sorry ! ! !\n\n       Connection Problem</size>"));
        board.newScore = 987654;
        // GameOver posts 987654, and GetScore(0) reads it back, shown in yellow as 987.654.
        board.GameOver();
        Thread.Sleep(500);
        Frames(1);
        board.StartCoroutine(board.GetScore(0));
        Until(() => Shows("<color=yellow>Alice</color>") && Shows("<color=yellow>987.654</color>"));
    }

    [Fact]
    public void ReplayAndLeaderboardClicksAreSentAsEvents()
    {
        Start();
        ToLevel(2);
        ToResults();
        // Only server lines logged after this point are counted.
        int before = LeaderboardServer.Printed.Count;
        Click(250, 460);
        Click(200, 650);
        string replay = "server: /collect?category=ReplayClick&action=LevelTwo&label=hello+syrodex&";
        // Both clicks send events to the server, and 30 frames later the replay event has still
        // arrived only once.
        Until(() => Hits("server: /collect?category=CLick_On&action=LeaderBoardButton&label=EmptyDescription&", before) > 0 && Hits(replay, before) > 0);
        Frames(30);
        Assert.Equal(1, Hits(replay, before));
    }

    static int Hits(string start, int after)
    {
        // Counts, under a lock on the shared list, the lines after index after that begin with
        // start.
        lock (LeaderboardServer.Printed) return LeaderboardServer.Printed.Skip(after).Count(h => h.StartsWith(start));
    }
}
