/*
 * Drives the main menu by clicking screen points, then reads back saved prefs, the host's output
 * log and the drawn textures. It covers the play, rate and more-apps buttons and the ads they
 * bring up, and the settings panel's sound and music switches and help page. It also covers the
 * escape key's quit panel, and how the button sound and the audio listener follow the settings and
 * scene changes.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void PlayRateAndMoreAppsFromTheMenu()
    {
        Start();
        // A banner ad is logged on the menu's first frame, before any click.
        Assert.Contains("Ad: banner ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID shown", Host.Output);
        Click(150, 550);
        Assert.True(Printed("OpenURL: market://search?q=pub:Demo Publisher Studio"));
        Click(180, 700);
        Assert.True(Printed("OpenURL: market://details?id=com.example.skaterrunner"));
        // The play button shows an interstitial ad and loads the player selection scene.
        Click(150, 400);
        Assert.True(Printed("Ad: interstitial ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID shown"));
        Assert.Equal("PlayerSelection", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsSwitchSoundAndMusicAndShowHelp()
    {
        Start();
        Click(60, 720);
        Assert.True(Shows("settingbg"));
        Click(155, 335);
        // The first click on the sound switch stores 1, both in the static field and under
        // soundprefs. The music switch stores 1 under musicprefs and logs that music is off.
        Assert.Equal(1, MenuController.soundsave);
        Assert.Equal(1, PlayerPrefs.GetInt("soundprefs"));
        Click(325, 335);
        Assert.Equal(1, PlayerPrefs.GetInt("musicprefs"));
        Assert.True(Printed("Music GameController off"));
        // A second click on each switch turns it back, storing 0 and switching the music on.
        Click(155, 335);
        Click(325, 335);
        Assert.Equal(0, PlayerPrefs.GetInt("soundprefs"));
        Assert.Equal(0, PlayerPrefs.GetInt("musicprefs"));
        Assert.True(Printed("Music GameController on"));
        Click(155, 465);
        Assert.True(Shows("helpimg"));
        Click(370, 720);
        Assert.True(Shows("settingbg"));
        Click(370, 570);
        Assert.True(Shows("playbutton"));
    }

    [Fact]
    public void EscapeOpensTheQuitPanel()
    {
        Start();
        Key(KeyCode.Escape);
        Assert.True(Shows("quitscreen"));
        Assert.False(Host.QuitRequested);
        Click(360, 630);
        Assert.False(Shows("quitscreen"));
        // Start resets the game, so this escape opens a fresh quit panel, and its other button
        // requests quit.
        Start();
        Key(KeyCode.Escape);
        Click(120, 630);
        Assert.True(Printed("Application.Quit"));
    }

    [Fact]
    public void SoundsFollowTheSettingAndTheListenerTheScene()
    {
        // With soundprefs saved as 1, the play click makes no button sound; with the default value
        // it does.
        Start(("soundprefs", 1));
        Click(150, 400);
        Assert.DoesNotContain("Sound: buttonclick", Host.Output);
        Start();
        Click(150, 400);
        Assert.Contains("Sound: buttonclick", Host.Output);
        AudioListener listener = GameController.getInstance().GetComponent<AudioListener>();
        Assert.True(listener.enabled);
        Click(360, 690);
        Click(140, 270);
        // The listener on the game controller stays enabled on the menu and is disabled one frame
        // after the first level loads.
        Until(() => Application.loadedLevelName == "LevelOne");
        Frames(1);
        Assert.False(listener.enabled);
    }
}
