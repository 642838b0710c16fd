/*
 * Runs a "save me" overlay that slides down over the game and offers to continue a run for 1000
 * coins stored in PlayerPrefs. Other code raises the static flag _issave, and OnGUI then calls
 * Save each frame to animate the panel and handle its buttons. Paying resumes play and sets
 * GestureSwip.powerCatchSpeed from the current level and distance. Too few coins switches OnGUI to
 * a notice screen instead. An interstitial ad is loaded at Start, shown once per
 * isAdsShownAfterCollision cycle, and reloaded whenever one opens or closes.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The static flags are shared with other scripts, so every instance of this component reads and
/// writes the same values.
/// </summary>
public class SaveMe : MonoBehaviour {
	
	/// <summary>
	/// The bgscreen.
	/// </summary>
	public Texture bgscreen;

	/// <summary>
	/// The savescreen.
	/// </summary>
	public Texture savescreen;

	/// <summary>
	/// The buyscreen.
	/// </summary>
	public Texture buyscreen;
	/// <summary>
	/// Notice texture drawn by OnGUI while _issufficientcoin is set.
	/// </summary>
	public Texture no_sufficientscreen;
	public Texture buyScreenIOS;
	
	/// <summary>
	/// The bubble shooter promo.
	/// </summary>
	public Texture bubbleShooter_Promo;
	
	/// <summary>
	/// The soda bubble crush 2 promo.
	/// </summary>
	public Texture sodaBubbleCrush2_Promo;
	
	/// <summary>
	/// The hidden web browser promo.
	/// </summary>
	public Texture hiddenWebBrowser_Promo;
	
	/// <summary>
	/// The music player promo.
	/// </summary>
	public Texture musicPlayer_Promo;
	
	/// <summary>
	/// The TMR promo.
	/// </summary>
	public Texture TMR_Promo;
	
	/// <summary>
	/// The TMR3 promo.
	/// </summary>
	public Texture TMR3_Promo;

	/// <summary>
	/// The _iscancelclick.
	/// </summary>
	public static bool _iscancelclick;

	/// <summary>
	/// The _savedplayer.
	/// </summary>
	public static bool _savedplayer;

	/// <summary>
	/// The _issave.
	/// </summary>
	public static bool _issave;

	/// <summary>
	/// The _isbuy.
	/// </summary>
	public static bool _isbuy;
	
	/// <summary>
	/// The _issufficientcoin.
	/// </summary>
	public static bool _issufficientcoin;
	
	/// <summary>
	/// The height.
	/// </summary>
	protected float height;

	/// <summary>
	/// Advanced alongside height in Save and reset to -1300 wherever height is reset to -1600.
	/// </summary>
	protected float heightlabel;

	/// <summary>
	/// The is ads shown after collision.
	/// </summary>
	public static bool isAdsShownAfterCollision;
  
	/// <summary>
	/// The coin script.
	/// </summary>
	public CoinController coinscript;

	/// <summary>
	/// The interstitial.
	/// </summary>
	public InterstitialAd interstitial;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start(){
	
		// Builds and starts loading the first ad so Save can show it without waiting.
		RequestInterstitial();
		// Only these four static flags are cleared here; _issufficientcoin and
		// isAdsShownAfterCollision keep whatever value they already held when the scene starts.
		_savedplayer = false;
		_issave = false;
		_iscancelclick = false;
		_isbuy = false;
		// With height at -1600, the 810-tall background spans from -1605 to -795, so the panel
		// starts fully above the visible area.
		height = -1600;
		heightlabel = -1300;
	
	}

	/// <summary>
	/// Raises the GU event.
	/// </summary>
	void OnGUI() {

		// All Rects in this class use coordinates in the 480 by 800 space passed here.
		LeaderBoard.AutoResize (480, 800);

		// Save runs once per OnGUI pass, so its slide animation and buttons are rebuilt every GUI
		// event for as long as this condition holds.
		if(_issave && _issufficientcoin == false && _isbuy == false){
		
			Save();
		
		}

		if(_isbuy){
		
		}

		// Set by Save when the player can't pay. Because the condition above requires it to be
		// false, the notice replaces the save panel instead of drawing on top of it.
		if(_issufficientcoin){

			// Drawn at the current height, so the background stays wherever the slide had reached
			// when the payment failed.
			GUI.DrawTexture(new Rect(0,height-5,480,810), bgscreen);
			GUI.DrawTexture(new Rect(30,250,420,450),no_sufficientscreen,ScaleMode.StretchToFill,true);
			// Invisible button with an empty label and GUIStyle.none over the notice, so the
			// texture supplies the visuals.
			if(GUI.Button(new Rect(160,560,160,85),string.Empty,GUIStyle.none)){
				
				GameController.getInstance().ButtonClick();
				
				// Clearing both flags closes the notice and keeps Save from being called again.
				_issufficientcoin = false;
				_issave = false;
				// Same exit path as the panel's close button in Save, and it restores the heights
				// so the next opening slides in from the top again.
				GestureSwip.stopDeathAnim = true;
				height = -1600;
				heightlabel = -1300;
				
			}

		}

	}

	/// <summary>
	/// Promotionals the stickers.
	/// </summary>
	protected void PromotionalStickers() {
	
		// Lays out the same six store buttons as Save, but at fixed positions that don't follow
		// the slide.
		if(GUI.Button(new Rect(80, 375, 100, 130), bubbleShooter_Promo, string.Empty)) {
		
			// Each button opens a store details page through a market: URL.
			Application.OpenURL("market://details?id=com.example.promoone");
		
		}
		
		if(GUI.Button(new Rect(190, 375, 100, 130), sodaBubbleCrush2_Promo, string.Empty)) {
		
			Application.OpenURL("market://details?id=com.example.promotwo");
		
		}
		
		if(GUI.Button(new Rect(300, 375, 100, 130), hiddenWebBrowser_Promo, string.Empty)) {
		
			Application.OpenURL("market://details?id=com.example.promothree");
		
		}
		
		if(GUI.Button(new Rect(80, 515, 100, 130), musicPlayer_Promo, string.Empty)) {
		
			Application.OpenURL("market://details?id=com.example.promofour");
		
		}
		
		if(GUI.Button (new Rect(190, 515, 100, 130), TMR_Promo, string.Empty)) {
		
			Application.OpenURL("market://details?id=com.example.promofive");
		
		}
		
		if(GUI.Button(new Rect(300, 515, 100, 130), TMR3_Promo, string.Empty)) {
		
			Application.OpenURL("market://details?id=com.example.promosix");
		
		}

	}
	/// <summary>
	/// Save this instance.
	/// </summary>
	protected void Save()
	{

		// Static flag, so the ad is offered only once until other code sets it back to false. If
		// no ad has loaded yet, nothing is shown and the flag still stays true.
		if (! isAdsShownAfterCollision) {
			isAdsShownAfterCollision = true;
			if (interstitial.IsLoaded ()) {
				interstitial.Show ();
			}
		}

		// Slides the panel down at 650 units per second and stops once height passes -8. For
		// example, from -1600 it takes about 1592 / 650 ≈ 2.45 s, and the last frame can overshoot
		// slightly above -8.
		if(height <= -8){
		
			height+= Time.deltaTime* 650f;
		
		}
		// Climbs from -1300 until it passes 300, which takes about 1600 / 650 ≈ 2.46 s at the same
		// rate.
		if(heightlabel <= 300){
			
			heightlabel+= Time.deltaTime* 650f;
			
		}

		// Everything below is placed relative to height, so the whole panel moves as one piece
		// during the slide.
		GUI.DrawTexture(new Rect (0,height-5,480,810), bgscreen);
		GUI.DrawTexture(new Rect(8,height+10,460,750), savescreen);

		// The six store buttons sit in two rows, 345 and 485 units below the panel top.
		if(GUI.Button(new Rect (80, height+345, 100, 130), bubbleShooter_Promo, string.Empty)){
			
			Application.OpenURL("market://details?id=com.example.promoone");
			
		}
		
		if(GUI.Button(new Rect (190, height+345, 100, 130), sodaBubbleCrush2_Promo, string.Empty)){
			
			Application.OpenURL("market://details?id=com.example.promotwo");
			
		}
		
		if(GUI.Button(new Rect (300, height+345, 100, 130), hiddenWebBrowser_Promo, string.Empty)){
			
			Application.OpenURL("market://details?id=com.example.promothree");
			
		}
		
		if(GUI.Button(new Rect (80, height+485, 100, 130), musicPlayer_Promo, string.Empty)){
			
			Application.OpenURL("market://details?id=com.example.promofour");
			
		}
		
		if(GUI.Button(new Rect (190, height+485, 100, 130), TMR_Promo, string.Empty)){
			
			Application.OpenURL("market://details?id=com.example.promofive");
			
		}
		
		if(GUI.Button(new Rect (300, height+485, 100, 130), TMR3_Promo, string.Empty)){
			
			Application.OpenURL("market://details?id=com.example.promosix");
			
		}
		// Close button in the lower right. It gives up the save and restores the starting heights
		// for the next time the panel opens.
		if(GUI.Button(new Rect(240,height+640,190,80),string.Empty,GUIStyle.none)){

			GameController.getInstance().ButtonClick();
			
			_issave = false;
			// Other code reads this flag once the player declines to continue.
			GestureSwip.stopDeathAnim = true;
			height = -1600;
			heightlabel = -1300;
			
		}
		
		// The lower-left button opens a publisher search in the store and leaves the panel open.
		if(GUI.Button(new Rect(25,height+640,190,80),string.Empty,GUIStyle.none)){
		
			GameController.getInstance().ButtonClick();
			
			// The store search opens without changing any flags, so the panel is still showing
			// when the player returns.
			Application.OpenURL("market://search?q=pub:Example Studio");
		}

		// Pay button. It is an invisible hit area over the panel texture, 300 units below its top.
		if(GUI.Button(new Rect(140,height+300,200,70),string.Empty,GUIStyle.none)){

			GameController.getInstance().ButtonClick();
			
			// Runs before the coin check, so it happens whether or not the payment succeeds.
			coinscript.MagnetCoinReposition ();
			
			// The balance is read from PlayerPrefs each time, so coins spent or earned elsewhere
			// count immediately. A missing "Coin" key reads as 0 and falls to the else branch.
			if(PlayerPrefs.GetInt("Coin") >= 1000){
			
				// Deducts exactly 1000 coins and writes the new balance straight back to
				// PlayerPrefs.
				PlayerPrefs.SetInt("Coin",PlayerPrefs.GetInt("Coin")-1000);
				
				// Marks the run as continued and clears the collision state, then closes the panel
				// and resets its slide for the next use.
				_savedplayer = true;
				GestureSwip.enemyCollision = false;
				_issave = false;
				height = -1600;
				heightlabel = -1300;

				// Each level has its own ladder of distance bands, and each band gives a speed.
				// Both bounds are exclusive, so a meterps value exactly on a band edge matches no
				// branch and leaves powerCatchSpeed as it was. For example, LevelOne at 250 falls
				// in the 200–300 band and sets 56.
				if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 50 && CoinManagement.meterps < 100){
					
					GestureSwip.powerCatchSpeed = 50;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 100 && CoinManagement.meterps < 200){
					
					GestureSwip.powerCatchSpeed = 54;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 200 && CoinManagement.meterps < 300){
					
					GestureSwip.powerCatchSpeed = 56;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 300 && CoinManagement.meterps < 400){
					
					GestureSwip.powerCatchSpeed = 58;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 400 && CoinManagement.meterps < 500){
					
					GestureSwip.powerCatchSpeed = 60;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 500 && CoinManagement.meterps < 600){
					
					GestureSwip.powerCatchSpeed = 62;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 600 && CoinManagement.meterps < 700){
					
					GestureSwip.powerCatchSpeed = 66;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 700 && CoinManagement.meterps < 800){
					
					GestureSwip.powerCatchSpeed = 70;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 800 && CoinManagement.meterps < 900){
					
					GestureSwip.powerCatchSpeed = 72;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 900 && CoinManagement.meterps < 1000){
					
					GestureSwip.powerCatchSpeed = 74;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 1000 && CoinManagement.meterps < 1100){
					
					GestureSwip.powerCatchSpeed = 76;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 1100 && CoinManagement.meterps < 1200){
					
					GestureSwip.powerCatchSpeed = 78;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 1200 && CoinManagement.meterps < 1300){
					
					GestureSwip.powerCatchSpeed = 80;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 1300 && CoinManagement.meterps < 1400){
					
					GestureSwip.powerCatchSpeed = 83;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 1400 && CoinManagement.meterps < 1500){
					
					GestureSwip.powerCatchSpeed = 85;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 1500 && CoinManagement.meterps < 2000){
					
					GestureSwip.powerCatchSpeed = 88;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 2000 && CoinManagement.meterps < 3000){
					
					GestureSwip.powerCatchSpeed = 94;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 3000 && CoinManagement.meterps < 4000){
					
					GestureSwip.powerCatchSpeed = 102;
					
				}
				else if( Application.loadedLevelName == "LevelOne" && CoinManagement.meterps > 4000 && CoinManagement.meterps < 400000){
					
					GestureSwip.powerCatchSpeed = 110;
					
				}




				// Same pattern for LevelTwo, with its own bands. For example, meterps 1500 falls
				// in the 1400–1800 band and sets 96.
				if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 50 && CoinManagement.meterps < 100){
					
					GestureSwip.powerCatchSpeed = 52;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 100 && CoinManagement.meterps < 200){
					
					GestureSwip.powerCatchSpeed = 56;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 200 && CoinManagement.meterps < 300){
					
					GestureSwip.powerCatchSpeed = 60;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 300 && CoinManagement.meterps < 400){
					
					GestureSwip.powerCatchSpeed = 64;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 400 && CoinManagement.meterps < 500){
					
					GestureSwip.powerCatchSpeed = 68;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 500 && CoinManagement.meterps < 600){
					
					GestureSwip.powerCatchSpeed = 72;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 600 && CoinManagement.meterps < 700){
					
					GestureSwip.powerCatchSpeed = 74;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 700 && CoinManagement.meterps < 800){
					
					GestureSwip.powerCatchSpeed = 76;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 800 && CoinManagement.meterps < 1000){
					
					GestureSwip.powerCatchSpeed = 79;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 1000 && CoinManagement.meterps < 1200){
					
					GestureSwip.powerCatchSpeed = 84;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 1200 && CoinManagement.meterps < 1400){
					
					GestureSwip.powerCatchSpeed = 90;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 1400 && CoinManagement.meterps < 1800){
					
					GestureSwip.powerCatchSpeed = 96;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 1800 && CoinManagement.meterps < 2200){
					
					GestureSwip.powerCatchSpeed = 102;
					
				}
				else if( Application.loadedLevelName == "LevelTwo" && CoinManagement.meterps > 2200 && CoinManagement.meterps < 250000){
					
					GestureSwip.powerCatchSpeed = 112;
					
				}




				// LevelThree starts its bands above 100, so shorter distances leave the speed
				// unchanged.
				if( Application.loadedLevelName == "LevelThree" && CoinManagement.meterps > 100 && CoinManagement.meterps < 200){
					
					GestureSwip.powerCatchSpeed = 55;
					
				}
				else if( Application.loadedLevelName == "LevelThree" && CoinManagement.meterps > 200 && CoinManagement.meterps < 300){
					
					GestureSwip.powerCatchSpeed = 58;
					
				}
				else if( Application.loadedLevelName == "LevelThree" && CoinManagement.meterps > 300 && CoinManagement.meterps < 400){
					
					GestureSwip.powerCatchSpeed = 62;
					
				}
				else if( Application.loadedLevelName == "LevelThree" && CoinManagement.meterps > 400 && CoinManagement.meterps < 500){
					
					GestureSwip.powerCatchSpeed = 65;
					
				}
				else if( Application.loadedLevelName == "LevelThree" && CoinManagement.meterps > 500 && CoinManagement.meterps < 600){
					
					GestureSwip.powerCatchSpeed = 74;
					
				}
				else if( Application.loadedLevelName == "LevelThree" && CoinManagement.meterps > 600 && CoinManagement.meterps < 700){
					
					GestureSwip.powerCatchSpeed = 78;
					
				}
				else if( Application.loadedLevelName == "LevelThree" && CoinManagement.meterps > 700 && CoinManagement.meterps < 800){
					
					GestureSwip.powerCatchSpeed = 80;
					
				}
				else if( Application.loadedLevelName == "LevelThree" && CoinManagement.meterps > 800 && CoinManagement.meterps < 100000){
					
					GestureSwip.powerCatchSpeed = 83;
					
				}



				// LevelFour's first band starts above 1, so almost any distance picks a speed.
				if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 1 && CoinManagement.meterps < 100){
					
					GestureSwip.powerCatchSpeed = 60;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 100 && CoinManagement.meterps < 200){
					
					GestureSwip.powerCatchSpeed = 62;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 200 && CoinManagement.meterps < 300){
					
					GestureSwip.powerCatchSpeed = 66;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 300 && CoinManagement.meterps < 400){
					
					GestureSwip.powerCatchSpeed = 68;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 400 && CoinManagement.meterps < 500){
					
					GestureSwip.powerCatchSpeed = 70;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 500 && CoinManagement.meterps < 600){
					
					GestureSwip.powerCatchSpeed = 72;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 600 && CoinManagement.meterps < 700){
					
					GestureSwip.powerCatchSpeed = 74;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 700 && CoinManagement.meterps < 800){
					
					GestureSwip.powerCatchSpeed = 76;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 800 && CoinManagement.meterps < 900){
					
					GestureSwip.powerCatchSpeed = 78;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 900 && CoinManagement.meterps < 1000){
					
					GestureSwip.powerCatchSpeed = 80;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 1000 && CoinManagement.meterps < 1100){
					
					GestureSwip.powerCatchSpeed = 82;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 1100 && CoinManagement.meterps < 1150){
					
					GestureSwip.powerCatchSpeed = 85;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 1150 && CoinManagement.meterps < 1200){
					
					GestureSwip.powerCatchSpeed = 87;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 1200 && CoinManagement.meterps < 1800){
					
					GestureSwip.powerCatchSpeed = 91;
					
				}
				else if( Application.loadedLevelName == "LevelFour" && CoinManagement.meterps > 1800 && CoinManagement.meterps < 200000){
					
					GestureSwip.powerCatchSpeed = 93;
					
				}
			
			}
			else{
			
				// No coins are spent. The next OnGUI pass stops calling Save and draws the notice
				// instead.
				_issufficientcoin = true;
				
			}

			// Runs after a pay attempt whether it succeeded or not, and turns the game music back
			// on when the saved music setting is 0.
			if(MenuController.musicsave == 0){
			
				StartNotification.gamemusic.enabled = true;
				
			}

		}

	}

	/// <summary>
	/// Requests the interstitial.
	/// </summary>
	public void RequestInterstitial()
	{
		
		// Ad unit identifier passed to the Google Mobile Ads SDK.
		string adUnitId= "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		// Each call replaces the field with a new ad object, so Save always shows the most
		// recently requested one.
		interstitial = new InterstitialAd(adUnitId);
		// The request registers a test device ID with the ad request builder before it is built.
		AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID")
			.Build();
		
		// Handlers are attached before LoadAd so that no event from this ad object is missed.
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.LoadAd(request);
	}

	/// <summary>
	/// Handles the interstitial opened.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="args">Arguments.</param>
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");

		// Starts loading the next ad as soon as this one opens, so one can be ready for the next
		// save prompt.
		RequestInterstitial ();
	}

	/// <summary>
	/// Handles the interstitial closed.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="args">Arguments.</param>
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");

		// Closing also requests a new ad. Together with the opened handler, this means two loads
		// can follow a single showing.
		RequestInterstitial ();
	}

}
