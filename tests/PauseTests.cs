/*
 * Checks what stops and restarts time in a level: the app going to the background, the resume
 * button, ad and video messages sent to the game controller, and the ad wrapper's callbacks. It
 * also checks that a crash blocks pausing. The ad wrappers and the back-button plugin must log the
 * calls they pass on, and quitting must wait for the second escape.
 */
using UnityEngine;
using Xunit;
using static Play;

public class PauseTests
{
    [Fact]
    public void BackgroundPausesAndTheResumeButtonResumes()
    {
        Start();
        ToLevel(1);
        StartRun();
        Host.Pause(true);
        Frames(1);
        // Pausing sets the time scale to 0 and shows the resume button, and the runner's z then
        // stays put for 10 frames.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shows("resumebutton"));
        float z = Runner.transform.position.z;
        Frames(10);
        Assert.Equal(z, Runner.transform.position.z);
        Click(240, 400);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shows("resumebutton"));
        GameObject controller = GameController.getInstance().gameObject;
        // Messages are sent by name. Each shown ad stops time and each close starts it again.
        controller.SendMessage("AdDisplayed", "interstitial");
        Assert.Equal(0, Time.timeScale);
        controller.SendMessage("UserClosedTheAd", "interstitial");
        Assert.Equal(1, Time.timeScale);
        // The start of a video sets the static pause flag, and a finished video clears it with the
        // time scale back at 1.
        controller.SendMessage("OnVideoStarted", null);
        Assert.True(StartNotification.pause);
        controller.SendMessage("OnVideoFinished", true);
        Assert.Equal(1, Time.timeScale);
        Assert.False(StartNotification.pause);
        new AppodealCallbacks().Invoke("onAdShown", new object[0]);
        Assert.Equal(0, Time.timeScale);
        new AppodealCallbacks().Invoke("onAdClosed", new object[0]);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void NoPauseAfterACrash()
    {
        Start();
        ToLevel(1);
        Crash();
        Frames(1);
        // After the crash, a background pause leaves the time scale at 1.
        Host.Pause(true);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AdWrappersReachTheJavaBridge()
    {
        Start();
        Appodeal.initialize("app-key", new AppodealCallbacks());
        // The wrapper forwards the key and the callback object, and the first argument is logged
        // as null.
        Assert.Contains("Java: com.appodeal.ads.Appodeal.initialize(null, app-key, com.appodeal.ads.AppodealCallbacks)", Host.Output);
        // showBanner returns false even though the call is logged.
        Assert.False(Appodeal.showBanner());
        Assert.Contains("Java: com.appodeal.ads.Appodeal.showBanner(null)", Host.Output);
        Appodeal.disableNetwork("amazon");
        Assert.Contains("Java: com.appodeal.ads.Appodeal.disableNetwork(amazon)", Host.Output);
        // The first escape goes to the back-button plugin and does not quit; the second one
        // requests quit.
        Key(KeyCode.Escape);
        Assert.Contains("StartApp: onBackPressed StartAppBackPlugin", Host.Output);
        Assert.False(Host.QuitRequested);
        Key(KeyCode.Escape);
        Assert.True(Host.QuitRequested);
    }
}
