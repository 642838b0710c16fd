/*
 * Draws the main menu with immediate-mode GUI and moves between the menu, settings, help and
 * quit-confirmation screens through boolean flags that are checked in order on each OnGUI pass.
 * Awake reads the saved sound and music choices and resets the run state held by GestureSwip and
 * CoinManagement. Start applies the music choice and requests an interstitial ad and a bottom
 * banner ad through Google Mobile Ads. The settings buttons switch the static sound and music
 * values, where 0 means on and 1 means off, and write them back to PlayerPrefs. The play button
 * shows the interstitial if one has loaded and then loads the player selection scene.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class MenuController : MonoBehaviour
{

    /// <summary>
    /// Replaced by a new ad object on every RequestInterstitial call, including calls from its own
    /// open and close handlers, so the play button checks whichever ad was requested last.
    /// </summary>
    public InterstitialAd interstitial;

    /// <summary>
    /// Created once in Start; its event handlers only write to the log.
    /// </summary>
    private BannerView bannerView;

    /// <summary>
    /// Textures assigned in the Inspector and drawn by OnGUI and MenuScreen.
    /// </summary>
    public Texture splashscreen;

    public Texture settingbg;

    public Texture musicon;

    public Texture musicoff;

    public Texture buybutton;

    public Texture backbutton;

    public Texture buyscreen;

    public Texture quitscreen;

    public Texture okbutton;

    public Texture buyScreenIOS;

    public Texture loadingscreen;

    public Texture playbutton;

    public Texture Moreapps;

    public Texture removeads;

    public Texture ratebutton;

    public Texture soundon;

    public Texture soundoff;

    public Texture testimage;

    public Texture settingbutton;

    public Texture helpimg;

    public Texture menubg;

    public Texture helpbutton;

    public int loadtime = 225;

    public int loadingwaittime = 50;

    private int loadingtimer;

    private float playX = 200f;

    private float playposx = 145f;

    private float playY = 100f;

    private float playposy = 300f;

    /// <summary>
    /// Saved sound choice, 0 for on and 1 for off; it is static, so every instance shares it and it
    /// outlives this one.
    /// </summary>
    public static int soundsave;

    /// <summary>
    /// Saved music choice with the same meaning, 0 for on and 1 for off; Awake loads it straight
    /// from PlayerPrefs.
    /// </summary>
    public static int musicsave;

    /// <summary>
    /// Holds the sound value between Awake and Start, where it is copied into soundsave.
    /// </summary>
    private int soundsavevalue;

    private bool _ishelp;

    /// <summary>
    /// True while an overlay screen (help, settings or quit) is showing; it stops the main menu
    /// from being drawn and stops Escape from opening the quit screen.
    /// </summary>
    private bool _ismenu;

    private bool _issettings;

    private bool _isbuy;

    private bool _isquit;

    private void Awake()
    {
        // Missing keys read as 0, so a first launch starts with sound and music on.
        soundsavevalue = PlayerPrefs.GetInt("soundprefs", 0);
        musicsave = PlayerPrefs.GetInt("musicprefs", 0);
        // Resets shared run state, clearing the GestureSwip flags and zeroing the coin and meterps
        // counters, so the next run starts fresh.
        GestureSwip.stopDeathAnim = false;
        GestureSwip.enemyCollision = false;
        GestureSwip.isMove = false;
        CoinManagement.coin = 0;
        CoinManagement.meterps = 0f;
    }

    private void Start()
    {
        this.RequestInterstitial();
        this.RequestBanner();
        soundsave = this.soundsavevalue;
        GameController.getInstance().GCAudioListner();
        // 0 means music on, so the menu track is started; any other value stops it.
        if (musicsave == 0)
        {
            GameController.getInstance().MenuSoundActive();
        }
        else
        {
            GameController.getInstance().MenuSoundDeactive();
        }
        // Keeps the screen awake on the menu.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    private void OnGUI()
    {
        // All the hard-coded rects below assume this 480 by 800 layout.
        LeaderBoard.AutoResize(480, 800);
        // The flags are checked in sequence within one pass, so settings opened by MenuScreen are
        // drawn in the same pass, and a screen that clears _ismenu lets the menu come back on the
        // next pass.
        if (!this._ismenu)
        {
            this.MenuScreen();
        }
        // GetKey reports the key for as long as it is held, so holding Escape on settings or help
        // first returns to the menu and then, once _ismenu is false, opens the quit screen.
        if (Input.GetKey(KeyCode.Escape) && !this._ismenu)
        {
            this._isquit = true;
        }
        // On the help screen, Escape goes back to the main menu, while the back button goes to
        // settings, the screen that help is opened from.
        if (this._ishelp)
        {
            this._ismenu = true;
            // Layers are drawn back to front: testimage, then menubg, then the panel on top; each
            // overlay screen repeats this layering.
            GUI.DrawTexture(new Rect(0f, 0f, 480f, 800f), this.testimage, ScaleMode.StretchToFill, true);
            GUI.DrawTexture(new Rect(0f, 0f, 480f, 800f), this.menubg, ScaleMode.StretchToFill, true);
            GUI.DrawTexture(new Rect(0f, 0f, 480f, 800f), this.helpimg, ScaleMode.StretchToFill, true);
            if (Input.GetKey(KeyCode.Escape))
            {
                this._ishelp = false;
                this._ismenu = false;
            }
            if (GUI.Button(new Rect(250f, 660f, 241f, 123f), this.backbutton, string.Empty))
            {
                GameController.getInstance().ButtonClick();
                this._ishelp = false;
                this._issettings = true;
            }
        }
        if (this._issettings)
        {
            this._ismenu = true;
            GUI.DrawTexture(new Rect(0f, 0f, 480f, 800f), this.testimage, ScaleMode.StretchToFill, true);
            GUI.DrawTexture(new Rect(0f, 0f, 480f, 800f), this.menubg, ScaleMode.StretchToFill, true);
            GUI.DrawTexture(new Rect(20f, 150f, 442f, 420f), this.settingbg, ScaleMode.StretchToFill, true);
            if (GUI.Button(new Rect(250f, 510f, 241f, 123f), this.backbutton, string.Empty))
            {
                GameController.getInstance().ButtonClick();
                this._issettings = false;
                this._ismenu = false;
            }
            if (Input.GetKey(KeyCode.Escape))
            {
                this._issettings = false;
                this._ismenu = false;
            }
            if (GUI.Button(new Rect(100f, 410f, 110f, 110f), this.helpbutton, string.Empty))
            {
                GameController.getInstance().ButtonClick();
                this._ishelp = true;
                this._issettings = false;
            }
            if (GUI.Button(new Rect(270f, 410f, 110f, 110f), this.ratebutton, string.Empty))
            {
                GameController.getInstance().ButtonClick();
                Application.OpenURL("market://details?id=com.example.skaterrunner");
            }
            // The sound toggle draws one button at a time in the same rect: soundon while the
            // value is 0 and soundoff while it is 1.
            if (soundsave == 0 && GUI.Button(new Rect(100f, 280f, 110f, 110f), this.soundon, string.Empty))
            {
                GameController.getInstance().ButtonClick();
                soundsave = 1;
            }
            // This check runs after the one above, so a click that sets soundsave to 1 also
            // reaches this block in the same pass and writes 1 to PlayerPrefs; clicking soundoff
            // writes 0 before the block ends.
            if (soundsave == 1)
            {
                if (GUI.Button(new Rect(100f, 280f, 110f, 110f), this.soundoff, string.Empty))
                {
                    GameController.getInstance().ButtonClick();
                    soundsave = 0;
                }
                PlayerPrefs.SetInt("soundprefs", soundsave);
            }
            // MenuSoundActive or MenuSoundDeactive is called on every GUI pass while settings are
            // open, which keeps playback matched to musicsave.
            if (musicsave == 0)
            {
                GameController.getInstance().MenuSoundActive();
                if (GUI.Button(new Rect(270f, 280f, 110f, 110f), this.musicon, string.Empty))
                {
                    GameController.getInstance().ButtonClick();
                    musicsave = 1;
                    GameController.getInstance().MenuSoundDeactive();
                }
            }
            if (musicsave == 1)
            {
                GameController.getInstance().MenuSoundDeactive();
                if (GUI.Button(new Rect(270f, 280f, 110f, 110f), this.musicoff, string.Empty))
                {
                    GameController.getInstance().ButtonClick();
                    musicsave = 0;
                    GameController.getInstance().MenuSoundActive();
                }
                // Saving happens only inside this block, so turning music on writes 0 right after
                // the click, and turning it off writes 1 when this block runs in that same pass.
                PlayerPrefs.SetInt("musicprefs", musicsave);
            }
        }
        // The quit screen is reached from the main menu with Escape; back returns to the menu and
        // ok ends the application.
        if (this._isquit)
        {
            this._ismenu = true;
            GUI.DrawTexture(new Rect(0f, 0f, 480f, 800f), this.testimage, ScaleMode.StretchToFill, true);
            GUI.DrawTexture(new Rect(0f, 0f, 480f, 800f), this.menubg, ScaleMode.StretchToFill, true);
            GUI.DrawTexture(new Rect(15f, 240f, 450f, 400f), this.quitscreen, ScaleMode.StretchToFill, true);
            if (GUI.Button(new Rect(250f, 570f, 230f, 120f), this.backbutton, string.Empty))
            {
                GameController.getInstance().ButtonClick();
                this._issettings = false;
                this._ismenu = false;
                this._isquit = false;
            }
            if (GUI.Button(new Rect(4f, 570f, 230f, 120f), this.okbutton, string.Empty))
            {
                GameController.getInstance().ButtonClick();
                Application.Quit();
            }
        }
    }

    private void MenuScreen()
    {
        GUI.DrawTexture(new Rect(0f, 0f, 480f, 800f), this.testimage, ScaleMode.StretchToFill, true);
        // The interstitial is shown only if it has finished loading; the scene load goes ahead
        // either way.
        if (GUI.Button(new Rect(0f, 325f, 300f, 160f), this.playbutton, string.Empty))
        {
            if (this.interstitial.IsLoaded())
            {
                this.interstitial.Show();
            }
            GameController.getInstance().ButtonClick();
            Application.LoadLevel("PlayerSelection");
        }
        // The more-apps button depends on the removeads key: a stored 1 gives a button that only
        // plays the click sound, a missing key gives one that opens the store search, and any
        // other stored value shows no button.
        if (PlayerPrefs.GetInt("removeads") == 1)
        {
            if (GUI.Button(new Rect(0f, 480f, 300f, 160f), this.Moreapps, string.Empty))
            {
                GameController.getInstance().ButtonClick();
            }
        }
        if (!PlayerPrefs.HasKey("removeads"))
        {
            if (GUI.Button(new Rect(0f, 480f, 300f, 160f), this.Moreapps, string.Empty))
            {
                GameController.getInstance().ButtonClick();
                Application.OpenURL("market://search?q=pub:Demo Publisher Studio");
            }
        }
        if (GUI.Button(new Rect(130f, 640f, 100f, 168f), this.ratebutton, string.Empty))
        {
            GameController.getInstance().ButtonClick();
            Application.OpenURL("market://details?id=com.example.skaterrunner");
        }
        // Setting the flag here lets OnGUI draw settings later in this same pass.
        if (GUI.Button(new Rect(10f, 640f, 100f, 168f), this.settingbutton, string.Empty))
        {
            GameController.getInstance().ButtonClick();
            this._issettings = true;
        }
    }

    /// <summary>
    /// Builds a new interstitial whose request names a test device, hooks the open and close
    /// handlers and starts loading; each call drops the reference to the previous ad.
    /// </summary>
    public void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";
        this.interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID").Build();
        this.interstitial.OnAdOpening += new EventHandler<EventArgs>(this.HandleInterstitialOpened);
        this.interstitial.OnAdClosed += new EventHandler<EventArgs>(this.HandleInterstitialClosed);
        this.interstitial.LoadAd(request);
    }

    /// <summary>
    /// Starts loading the next interstitial as soon as this one opens.
    /// </summary>
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
        this.RequestInterstitial();
    }

    /// <summary>
    /// Requests another interstitial once this one closes, which replaces the one requested when it
    /// opened.
    /// </summary>
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
        this.RequestInterstitial();
    }

    /// <summary>
    /// Loads a smart-size banner anchored to the bottom of the screen; its five handlers only print
    /// to the log.
    /// </summary>
    private void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        this.bannerView.OnAdLoaded += new EventHandler<EventArgs>(this.HandleAdLoaded);
        this.bannerView.OnAdFailedToLoad += new EventHandler<AdFailedToLoadEventArgs>(this.HandleAdFailedToLoad);
        this.bannerView.OnAdOpening += new EventHandler<EventArgs>(this.HandleAdOpened);
        this.bannerView.OnAdClosed += new EventHandler<EventArgs>(this.HandleAdClosed);
        this.bannerView.OnAdLeavingApplication += new EventHandler<EventArgs>(this.HandleAdLeftApplication);
        AdRequest request = new AdRequest.Builder().Build();
        this.bannerView.LoadAd(request);
    }

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // args.Message carries the SDK's reason for the failure.
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }
}
