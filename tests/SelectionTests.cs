/*
 * Tests drive the character and world selection screens through the static Play helpers (clicks at
 * screen coordinates, key presses and frame steps), checking loaded scene names, visible panels,
 * PlayerAndWorldSelection.count and PlayerPrefs. Each scenario begins with Start, which can seed
 * PlayerPrefs entries such as a coin balance, and the click right after Start opens the selection
 * flow.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SelectionTests
{
    [Fact]
    public void BrowseTheCharacters()
    {
        Start();
        Click(150, 400);
        Click(430, 575);
        Assert.Equal(1, PlayerAndWorldSelection.count);
        Assert.True(Shows("splayername"));
        Frames(60);
        Assert.Equal(0, Find("Cube2").transform.position.x);
        Click(430, 575);
        Click(430, 575);
        Assert.Equal(3, PlayerAndWorldSelection.count);
        Assert.True(Shows("fplayername"));
        // A fourth forward click leaves count at 3, so browsing stops at the last character.
        Click(430, 575);
        Assert.Equal(3, PlayerAndWorldSelection.count);
        // Three back clicks from 3 bring count to 0, one step per click.
        Click(100, 575);
        Click(100, 575);
        Click(100, 575);
        Assert.Equal(0, PlayerAndWorldSelection.count);
        Click(360, 690);
        Assert.Equal("WorldSelection", Application.loadedLevelName);
        Start();
        Click(150, 400);
        Key(KeyCode.Escape);
        Assert.Equal("MenuController", Application.loadedLevelName);
    }

    [Fact]
    public void BuyACharacterWithCoins()
    {
        Start(("Coin", 10500));
        Click(150, 400);
        Click(430, 575);
        Click(375, 220);
        Assert.True(Shows("confobox"));
        // Confirming takes 10500 down to 500, so this character costs 10000.
        Click(145, 485);
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("Player1"));
        Click(360, 690);
        Assert.Equal("WorldSelection", Application.loadedLevelName);
    }

    [Fact]
    public void TooFewCoinsForACharacterShowTheInsufficientPanel()
    {
        Start(("Coin", 24999));
        Click(150, 400);
        Click(430, 575);
        Click(430, 575);
        Click(375, 220);
        Assert.True(Shows("no_sufficientscreen"));
        // Closing the panel must leave the balance and the Player2 key untouched, because the
        // purchase was refused.
        Click(240, 545);
        Assert.False(Shows("no_sufficientscreen"));
        Assert.Equal(24999, PlayerPrefs.GetInt("Coin"));
        Assert.False(PlayerPrefs.HasKey("Player2"));
    }

    [Fact]
    public void ChooseAWorld()
    {
        Start();
        Click(150, 400);
        Click(360, 690);
        Click(140, 270);
        Assert.True(Shows("loadingscreen"));
        // The level loads between frame 70 and frame 80 after the loading screen appears, not at
        // once.
        Frames(70);
        Assert.Equal("WorldSelection", Application.loadedLevelName);
        Frames(10);
        Assert.Equal("LevelOne", Application.loadedLevelName);
        Start();
        Click(150, 400);
        Click(360, 690);
        Click(370, 650);
        Assert.Equal("MenuController", Application.loadedLevelName);
        // Each kept object must exist exactly once after returning to the menu, so a reload must
        // not duplicate them.
        foreach (string kept in new[] { "GameController", "ScoreManager", "AnalyticsManager" })
            Assert.Single(Host.ActiveObjects(), o => o.name == kept);
        Click(150, 400);
        Click(360, 690);
        Key(KeyCode.Escape);
        Assert.Equal("PlayerSelection", Application.loadedLevelName);
    }

    [Fact]
    public void BuyAWorldWithCoins()
    {
        Start(("Coin", 30000));
        Click(150, 400);
        Click(360, 690);
        Click(135, 490);
        Assert.True(Shows("confobox"));
        Click(120, 505);
        // 30000 drops to 5000, so this world costs 25000 and the next one is then unaffordable.
        Assert.Equal(5000, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level3"));
        Click(340, 490);
        Assert.True(Shows("no_sufficientscreen"));
        Click(140, 270);
        // While the insufficient-coins panel is open, the world click does not start loading.
        Assert.False(Shows("loadingscreen"));
        Click(240, 510);
        Click(130, 480);
        Until(() => Application.loadedLevelName == "LevelThree");
    }
}
