/*
 * Draws the world-selection screen with immediate-mode GUI and handles picking, unlocking and
 * loading worlds. OnGUI runs every GUI event and, from PlayerPrefs and four private flags, decides
 * what to draw: world buttons, locked-world buttons with prices, a not-enough-coins box, a
 * purchase confirmation box, and a loading overlay. Picking a world sets the static levelnum and
 * ischeck, which makes later OnGUI calls start WaitAndPrint to load that scene. Unlocks are stored
 * as PlayerPrefs keys Level3 and Level4 and paid from the Coin key. An interstitial ad is
 * requested in Start and re-requested on each open and close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldSelection : MonoBehaviour {

    public Texture bg;
    public Texture loadingscreen;
    public Texture home;
    public Texture coinlabel;
    public Texture imglockedworld;

    public Texture l2price;
    public Texture l3price;
    public Texture l4price;
    public Texture no_sufficientscreen;
    public Texture buyscreen;
    public Texture buyScreenIOS;
    public Texture menubg;
    public Texture confobox;

    /// <summary>
    /// Set once a world is picked; while true every OnGUI draws the loading screen and starts the
    /// delayed scene load.
    /// </summary>
    private bool ischeck;
    private bool _issufficientcoin;
    private bool _isbuy;
    private bool _isconfpurch;
    /// <summary>
    /// Static, so the chosen world number outlives this component and is read by WaitAndPrint after
    /// the delay.
    /// </summary>
    public static int levelnum = 0;

    public Font abcd;

    public GoogleMobileAds.Api.InterstitialAd interstitial;

    void Start()
    {
        RequestInterstitial();
        _issufficientcoin = false;
	}

    void OnGUI()
    {
 // All rectangles below assume a 480 by 800 layout.
 LeaderBoard.AutoResize(480, 800);
        GUI.skin.label.font = abcd ;
        GUI.DrawTexture(new Rect(0, 0, 480, 800), bg , ScaleMode.StretchToFill);

        //...Bottom Text
        GUI.Label(new Rect(40, 610, 240, 120), coinlabel);
        // GetInt returns 0 when Coin was never saved, so a new player sees 0.
        GUI.Label(new Rect(100, 630, 250, 60), "<size=40><color=white>  " + PlayerPrefs.GetInt("Coin") + "</color></size>");

        // The world buttons lie under the purchase and not-enough-coins boxes, so they wait until
        // those close.
        if(!_isbuy && !_issufficientcoin && !_isconfpurch)
        {
        // Worlds one and two need no unlock; their button only records the choice, and the scene
        // loads later through ischeck.
        if (GUI.Button(new Rect(50, 190, 180, 160), string.Empty, GUIStyle.none))
        {
            GameController.getInstance().ButtonClick();
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
            ischeck = true;
            levelnum = 1;
        }

        if (GUI.Button(new Rect(260, 190, 180, 160), string.Empty, GUIStyle.none))

        {

            GameController.getInstance().ButtonClick();
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
            
            ischeck = true;

         
            levelnum = 2;
           }

        // The stored value must be exactly 3, which only the purchase branch below writes.
        if (PlayerPrefs.GetInt("Level3") == 3) {
            if (GUI.Button(new Rect(40, 400, 180, 160), string.Empty, GUIStyle.none)) {
                GameController.getInstance().ButtonClick();
                if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                }
                    ischeck = true;
                    levelnum = 3;
                }
        }

        if (PlayerPrefs.GetInt("Level4") == 4)
        {
            if (GUI.Button(new Rect(255, 400, 180, 160), string.Empty, GUIStyle.none))
            {
                GameController.getInstance().ButtonClick();
                if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                }
                ischeck = true;
                levelnum = 4;
            }
        }
        }

        // A missing Level3 key also reads as 0, so the locked button shows until the purchase
        // writes 3.
        if (PlayerPrefs.GetInt("Level3") == 0 && !_issufficientcoin && !_isbuy && !_isconfpurch)
        {
            if (GUI.Button(new Rect(46, 400, 182, 185), imglockedworld, string.Empty))
            {
                GameController.getInstance().ButtonClick();
                // Example: with 30000 coins the confirmation box opens; with 20000 the
                // not-enough-coins box opens instead.
                if (!_isconfpurch && PlayerPrefs.GetInt("Coin") >= 25000)
                {
                    _isconfpurch = true;
                }
                else if (!_issufficientcoin)
                {
                    _issufficientcoin = true;
                }
            }
            GUI.DrawTexture(new Rect(75, 515, 128, 26), l3price, ScaleMode.StretchToFill);
        }

        if (PlayerPrefs.GetInt("Level4") == 0 && !_issufficientcoin && !_isbuy && !_isconfpurch)
        {
            if (GUI.Button(new Rect(251, 400, 182 , 205), imglockedworld, string.Empty))
            {
                GameController.getInstance().ButtonClick();
                // World four costs 50000, so a player with 30000 coins gets the not-enough-coins
                // box here.
                if (!_isconfpurch && PlayerPrefs.GetInt("Coin") >= 50000)
                {
                    _isconfpurch = true;
                }
                else if (!_issufficientcoin)
                {
                    _issufficientcoin = true;
                }
            }
            GUI.DrawTexture(new Rect(280, 515, 128, 26), l4price, ScaleMode.StretchToFill);
        }

        if (GUI.Button(new Rect(320, 600, 100, 100), home, string.Empty))
        {
            GameController.getInstance().ButtonClick();
            Application.LoadLevel("MenuController");
        }

        //...Loading 
        if (ischeck)
        {
            // Covers the whole screen and closes the coin boxes so their buttons are not drawn
            // over the loading image.
            GUI.DrawTexture(new Rect(0, 0, 480, 800), loadingscreen, ScaleMode.StretchToFill);
            _issufficientcoin = false;
            _isbuy = false;
            GameController.getInstance().GCAudioListner();
            GameController.getInstance().MenuSoundDeactive();
            // The scene change happens 2.5 seconds later inside WaitAndPrint.
            StartCoroutine(WaitAndPrint(2.5f));
        }

        //...NoSufficientCoin
        if (_issufficientcoin && !_isbuy)
        {
            GUI.DrawTexture(new Rect(30, 150, 420, 450), no_sufficientscreen, ScaleMode.ScaleAndCrop, true);
            if (GUI.Button(new Rect(160, 470, 160, 85), string.Empty, GUIStyle.none))
            {
                GameController.getInstance().ButtonClick();
                _issufficientcoin = false;
            }
        }


        //...Esc-Key
        if (Input.GetKey(KeyCode.Escape))
        {
            // GetKey is true for every event while Escape is held, so holding it requests the load
            // repeatedly.
            Application.LoadLevel("PlayerSelection");
        }

        if(_isconfpurch)
        {
            GUI.DrawTexture(new Rect(10, 190, 450, 400), confobox, ScaleMode.ScaleAndCrop, true);
            
            if(GUI.Button(new Rect(40,470,160,70),"",GUIStyle.none))
            {
                // Level3 is checked before Level4, using only the coin total and whether each key
                // exists; each branch writes the unlock and subtracts the price in PlayerPrefs.
                if (PlayerPrefs.GetInt("Coin") >= 25000 && !PlayerPrefs.HasKey("Level3"))
                {
                    PlayerPrefs.SetInt("Level3", 3);
                    PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") - 25000);
                }

                else if (PlayerPrefs.GetInt("Coin") >= 50000 && !PlayerPrefs.HasKey("Level4"))
                {
                    PlayerPrefs.SetInt("Level4", 4);
                    PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") - 50000);
                }

                // The box closes after the confirm button whether or not a purchase branch ran.
                _isconfpurch = false;
            }

            if (GUI.Button(new Rect(260, 470, 160, 70), "", GUIStyle.none))
            {
                _isconfpurch = false;
            }

        }
    }

    /// <summary>
    /// Waits the given seconds, then loads the scene matching levelnum; any other value loads
    /// nothing.
    /// </summary>
    IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        if (levelnum == 1)
        {
            Application.LoadLevel("LevelOne");
        }

        else if (levelnum == 2)
        {
            Application.LoadLevel("LevelTwo");
        }

        else if(levelnum == 3)
        {
            Application.LoadLevel("LevelThree");
        }

        else if(levelnum == 4)
        {
            Application.LoadLevel("LevelFour");
        }
    }


    /// <summary>
    /// Builds a new interstitial, registers the two handlers, and starts loading; the field is
    /// replaced, so buttons check the newest ad.
    /// </summary>
    public void RequestInterstitial()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";
        interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
        GoogleMobileAds.Api.AdRequest request =
                        new GoogleMobileAds.Api.AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.LoadAd(request);
    }

    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        print("HandleInterstitialOpened event received");
        // A fresh ad is requested as soon as one opens, and again on close, so later world picks
        // can show another.
        RequestInterstitial();
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        print("HandleInterstitialClosed event received");
        RequestInterstitial();
    }
    
}
