/*
 * Draws the end-of-run screen once GestureSwip.stopDeathAnim is set, showing the run's distance,
 * the coins and the stored best, with replay, home and leaderboard buttons. Replay either shows a
 * loaded interstitial, whose opened and closed handlers then call ReplayButton, or calls
 * ReplayButton at once. ReplayButton resets the shared static state of other game classes so the
 * same scene runs again without reloading. The leaderboard path asks for a user name if none is
 * saved in PlayerPrefs, then requests scores from ScoreManager, which reports back through
 * LBResponseReceived. leaderboardState gates that view: 0 shows the list and enables touch
 * scrolling in Update, and any other value shows the loading image.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;


public class LevelFailedScreen :  MonoBehaviour, ScoreManager.ScoreManagerInterface
{
	public InterstitialAd interstitial;
	public Texture splashscreen;
	public Texture backbutton;
	public Texture replaybutton;
	public Texture leaderboardbutton;
	public Texture home;
	public Texture leaderboardscreen;
	public Texture loadingleaderboard;
	public Texture scoreButton;
	public Texture nameenterbg;
	public Texture textfieldbar;
	public Texture okbutton;
	/// <summary>
	/// Starts at 1, so the loading image shows until the first response. LBResponseReceived sets 0
	/// on success or -1 on failure, and nothing else in this class sets it.
	/// </summary>
	private int leaderboardState = 1;
	protected float height;
	protected float heightlabel;
	/// <summary>
	/// Added to the server's position before it is shown, so a position of 4 is displayed as 5.
	/// </summary>
	private int bogususerposition = 1;
	
	public Texture newhighscore;
	
	public Texture levelonetitle, leveltwotile, levelthreetitle, levelfourtitle;
	
	public static bool isreply;
	public static bool isLeaderBoardClicked;
	public static bool isleaderscreen;
	/// <summary>
	/// Set when OK is pressed with an empty name and cleared one second later by DisplayEnterName.
	/// While it is set, a box with the prompt covers the name form.
	/// </summary>
	public static bool isNameEmpty;
	public static bool newhigh;
	private string userPosition  = string.Empty;
	private string totalUser = string.Empty;
	private string userScoreFromSrv = string.Empty;
	private int shownPosition;
	public static string m_player_name = string.Empty;
	public CoinController coincontrscript;
	
	[HideInInspector]
	public EnemyCarController enemeycontrscript;
	
	[HideInInspector]
	public GameObject carone;
	[HideInInspector]
	public GameObject cartwo;
	[HideInInspector]
	public GameObject carthree;
	
	[HideInInspector]
	public HurdleManagment scri;
	
	/// <summary>
	/// Replaced by the list handed to LBResponseReceived and cleared when the leaderboard button is
	/// pressed. Each entry is cast to ScoreManager.ScoreItem when drawn.
	/// </summary>
	public System.Collections.ArrayList scoreItems = new System.Collections.ArrayList();
	
	void Start()
	{
		// Loads the first ad so one may be ready when the run ends. The height values are reset
		// again in ReplayButton.
		RequestInterstitial();
		height = -1600f;
		heightlabel = -1300f;
	}
	
	private Vector2 scrollPosition;
	private int highscore;
	
	void Update()
	{
		// Scrolling works only once the list is shown. Each moved-touch frame shifts the view by
		// ten times the finger delta, so a 3-pixel drag moves it 30 units.
		if(Input.touchCount>0 && leaderboardState == 0 )
		{
			Touch touch = Input.touches[0];
		    if (touch.phase == TouchPhase.Moved) 
		    {
		       	// touch input code for moving the screen.
				scrollPosition.y += touch.deltaPosition.y *10.0f;
		    }
		}	
	}
	
	void OnGUI()
	{
		LeaderBoard.AutoResize (480, 800);
		
		// Nothing is drawn until the death animation has stopped. ReplayButton clears this flag,
		// which hides the screen.
		if(GestureSwip.stopDeathAnim == true)
		{
			GUI.DrawTexture(new Rect(0,0,480,815),splashscreen,ScaleMode.StretchToFill);
			GUI.Label(new Rect(340, 280, 250, 60), "<size=35><color=white>"+CoinManagement.meterps.ToString("f1")+"</color></size>");
			GUI.Label(new Rect(340, 500, 450, 60), "<size=35><color=white>"+ScoreManager.getInstance().GetHighScore(Application.loadedLevel).ToString("f1")+"</color></size>");
			
			// Uses <=, so the badge also shows when the run ties the stored best, for example
			// 120.0 against 120.0.
			if(ScoreManager.getInstance().GetHighScore(Application.loadedLevel) <= CoinManagement.meterps)
			{
				GUI.DrawTexture(new Rect(18,138,130,130), newhighscore, ScaleMode.StretchToFill);
			}
						
			GUI.Label(new Rect(340, 210, 250, 60), "<size=35><color=white>"+ CoinManagement.coin+"</color></size>");
			
			GUI.Label(new Rect(340, 350, 250, 60), "<size=35><color=white>"+ PlayerPrefs.GetInt("Coin")+"</color></size>");
			
			
			// With an ad loaded, the reset waits for the ad's handlers; without one, it runs at
			// once. The analytics event is sent in both cases.
			if (GUI.Button (new Rect(150,600,100,100), replaybutton, "")) 
			{
				if(interstitial.IsLoaded())
				{
					interstitial.Show();		
				}
				else
				{
					SaveMe.isAdsShownAfterCollision = false;
					
					isreply = true;
					GameController.getInstance().ButtonClick();
					ReplayButton();
				}
				
				StartCoroutine(AnalyticsManager.getInstance().SendEvent("ReplayClick", String.Empty+Application.loadedLevelName, "hello syrodex"));
			}
			
			if (GUI.Button (new Rect(20,600,100,100), home, "")) 
			{
				// Unlike replay, home loads the menu whether or not an ad is shown. The ad's
				// handlers are taken off first, so it does not replay a run that is left.
				if(interstitial.IsLoaded())
				{
					interstitial.OnAdOpening -= HandleInterstitialOpened;
					interstitial.OnAdClosed -= HandleInterstitialClosed;
					interstitial.Show();		
				}		
				GameController.getInstance().ButtonClick();
				Application.LoadLevel("MenuController");
				// MagnetPower.Start reads this count to pick its target, so 0 selects the first
				// player object in the next scene.
				PlayerAndWorldSelection.count = 0;
			}	
			
			if (GUI.Button (new Rect(100,410,300,100), leaderboardbutton, ""))
			{                
				GameController.getInstance().ButtonClick();
				isleaderscreen = true;
				
				// Cached labels and rows are cleared before a new request. leaderboardState is not
				// reset here, so after an earlier success the list area is drawn empty until the
				// new response arrives.
				totalUser = string.Empty;
				userPosition = string.Empty;
				userScoreFromSrv = string.Empty;
				scoreItems.Clear();
				
				// Without a saved name no request is made here. The name form below is drawn
				// instead and makes the request itself.
				if(isleaderscreen == true && PlayerPrefs.HasKey("UserName"))
				{
					
					StartCoroutine(ScoreManager.getInstance().GetLeaderBoardScores(Application.loadedLevel, this));
				}
				StartCoroutine(AnalyticsManager.getInstance().SendEvent("CLick_On", "LeaderBoardButton", "EmptyDescription"));
			}
		
			
			if(isleaderscreen == true && !PlayerPrefs.HasKey("UserName"))
			{
				GUI.DrawTexture(new Rect(100,180,256,233), nameenterbg, ScaleMode.StretchToFill);
				GUI.DrawTexture(new 	Rect(145,280, 164, 50), scoreButton);
				
				// The text field sits on top of the scoreButton texture drawn just before it. Its
				// value is kept in the static field between frames.
				m_player_name = GUI.TextField (new Rect (145, 280, 164, 50), m_player_name);
				
				if (GUI.Button (new Rect(230,360,136,65), backbutton, "")) 
				{
					GameController.getInstance().ButtonClick();
					// Back stores a fixed name instead of the typed one, then fetches the list the
					// same way OK does.
					PlayerPrefs.SetString("UserName", "Jordan");
					StartCoroutine(WaitTogetDataFirstTime());
				}
				
				if (GUI.Button (new Rect(100,360,136,65), okbutton, "")) 
				{
					GameController.getInstance().ButtonClick();
					
					// An empty name writes nothing to PlayerPrefs, so the form stays up.
					if(m_player_name.Length < 1)
					{
						isNameEmpty = true;
						StartCoroutine(DisplayEnterName());
					}
					else
					{
						// The name is sent and stored, and the run's distance is saved, before the
						// fetch, which starts two seconds later through WaitTogetDataFirstTime.
						StartCoroutine(ScoreManager.getInstance().NameUpdate(m_player_name));
						PlayerPrefs.SetString("UserName", m_player_name);
						
						
						ScoreManager.getInstance().SaveScore(CoinManagement.meterps, Application.loadedLevel);
						StartCoroutine(WaitTogetDataFirstTime());
					}
				}
				
				if(isNameEmpty)
				{
					GUI.Box(new Rect(100,180,256,233), "<size=25>Please enter\nyour name</size>");
				}
			}
			
			// Once a name is saved, this branch replaces the form, even in the same OnGUI pass
			// that saved it.
			if(isleaderscreen == true &&  PlayerPrefs.HasKey("UserName"))
			{							
				GUI.DrawTexture(new Rect(0,0,480,815),  leaderboardscreen, ScaleMode.StretchToFill);				
	
			
				// Any state other than 0, including the -1 failure value, keeps the loading image
				// on screen.
				if(leaderboardState!=0)
				{
					GUI.DrawTexture(new Rect(25,400, 430,99),  loadingleaderboard, ScaleMode.StretchToFill);
				}
				
				if(leaderboardState == 0)
				{
					GUI.Label (new Rect(380,97,120,50), "<size=27><color=yellow>"+totalUser+"</color></size>");
					GUI.Label (new  Rect(185,97,120,50), "<size=27><color=yellow>"+userPosition+"</color></size>");
					
					
					GUI.DrawTexture(new 	Rect(33,197,410, 52), textfieldbar);
					
		
					// Without a user entry from ScoreManager, the player's own row shows NA, 0 and
					// NA.
					if(ScoreManager.getInstance().userInfoItem != null)
					{
						ScoreManager.ScoreItem userScoreItem = ScoreManager.getInstance().userInfoItem;
			  			  
			    		
						GUI.Label (new Rect(45,200,100, 60), "<size=35><color=blue>You:</color></size>");
						GUI.Label (new Rect(115,200,100, 60), "<size=35><color=blue>"+ userScoreItem.name +"</color></size>");
						GUI.Label (new Rect(233,200,100, 60), "<size=35><color=blue>"+ userScoreItem.score +"</color></size>");
						GUI.Label (new Rect(323,200,100, 60), "<size=35><color=blue>"+ userScoreItem.country +"</color></size>");
					}
					else
					{
						GUI.Label (new Rect(45,200,100, 60), "<size=35><color=blue>You:</color></size>");
						GUI.Label (new Rect(115,200,100, 60), "<size=35><color=blue>NA</color></size>");
						GUI.Label (new Rect(233,200,100, 60), "<size=35><color=blue>0</color></size>");
						GUI.Label (new Rect(323,200,100, 60), "<size=35><color=blue>NA</color></size>");
					}
						
				   	// The content height grows 50 units per entry, matching the row step below.
				   	// With 10 entries it is 500 units against a 440-unit view, so the rest is
				   	// reached by scrolling.
				   	scrollPosition = GUI.BeginScrollView (new Rect(35,250,750,440), scrollPosition, new Rect(30f, 197f, 400f, scoreItems.Count * 50f), GUIStyle.none, GUIStyle.none);
				               
				    for(int i=0; i<scoreItems.Count; i++)
					{	
				          	ScoreManager.ScoreItem scoreItem = (ScoreManager.ScoreItem)scoreItems[i];

							GUI.DrawTexture(new Rect(30,197+(i*50), 410, 52), scoreButton);
							
							// The first three rows are green and numbered with a trailing period.
							// Later rows are black and have no period.
							if(i == 0)
							{
								GUI.Label (new Rect(45,200+(i*50), 100, 60), "<size=35><color=green>"+ (i+1)+".</color></size>");	
								GUI.Label (new Rect(110,200+(i*50), 100, 60), "<size=35><color=green>"+ scoreItem.name +"</color></size>");
								GUI.Label (new Rect(230,200+(i*50), 100, 60), "<size=35><color=green>"+ scoreItem.score +"</color></size>");
								GUI.Label (new Rect(320,200+(i*50), 120, 50), "<size=35><color=green>"+ scoreItem.country +"</color></size>");
							}
							else if(i == 1)
							{
								GUI.Label (new Rect(45,200+(i*50), 100, 60), "<size=35><color=green>"+ (i+1)+".</color></size>");	
								GUI.Label (new Rect(110,200+(i*50), 100, 60), "<size=35><color=green>"+ scoreItem.name +"</color></size>");
								GUI.Label (new Rect(230,200+(i*50), 100, 60), "<size=35><color=green>"+ scoreItem.score +"</color></size>");
								GUI.Label (new Rect(320,200+(i*50), 120, 50), "<size=35><color=green>"+ scoreItem.country +"</color></size>");
							}
							else if(i == 2)
							{
								GUI.Label (new Rect(45,200+(i*50), 100, 60), "<size=35><color=green>"+ (i+1)+".</color></size>");	
								GUI.Label (new Rect(110,200+(i*50), 100, 60), "<size=35><color=green>"+ scoreItem.name +"</color></size>");
								GUI.Label (new Rect(230,200+(i*50), 100, 60), "<size=35><color=green>"+ scoreItem.score +"</color></size>");
								GUI.Label (new Rect(320,200+(i*50), 120, 50), "<size=35><color=green>"+ scoreItem.country +"</color></size>");	
							}
							else
							{
								GUI.Label (new Rect(45,200+(i*50), 100, 60), "<size=35><color=black>"+ (i+1)+"</color></size>");
								GUI.Label (new Rect(110,200+(i*50), 100, 60), "<size=35><color=black>"+ scoreItem.name+"</color></size>");
								GUI.Label (new Rect(230,200+(i*50), 100, 60), "<size=35><color=black>"+ scoreItem.score+"</color></size>");
								GUI.Label (new Rect(320,200+(i*50), 120, 50), "<size=35><color=black>"+ scoreItem.country+"</color></size>");
							}                        
				               
				    }
				    GUI.EndScrollView();
					
					// The title is picked by scene name, and a scene with any other name gets no
					// title.
					if(Application.loadedLevelName == "LevelOne")
					{
						GUI.DrawTexture(new 	Rect(25,20, 430,64), levelonetitle, ScaleMode.StretchToFill);
					}
					else if(Application.loadedLevelName == "LevelTwo")
					{
						GUI.DrawTexture(new 	Rect(25,20, 430,64), leveltwotile, ScaleMode.StretchToFill);
					}
					else if(Application.loadedLevelName == "LevelThree")
					{
						GUI.DrawTexture(new 	Rect(25,20, 430,64), levelthreetitle, ScaleMode.StretchToFill);
					}
					else if(Application.loadedLevelName == "LevelFour")
					{
						GUI.DrawTexture(new 	Rect(25,20, 430,64), levelfourtitle, ScaleMode.StretchToFill);
					}
                }
				
				// An invisible button over the lower right closes the leaderboard and returns to
				// the result screen. The saved name stays, so the form is not shown again.
				if (GUI.Button (new Rect(230,680,241,123),"",GUIStyle.none)) 
				{	
					GameController.getInstance().ButtonClick();
					isleaderscreen = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Puts the current scene back into its starting state without reloading it: movement and
	/// collision flags, the run's coins and distance, coin and power-up positions, the start
	/// countdown values and the time scale. Called from the replay button when no ad is loaded and
	/// from both ad handlers.
	/// </summary>
	public void ReplayButton()
	{			
		GestureSwip.isMove = true;
		GestureSwip.enemyCollision = false;	
		GestureSwip.stopDeathAnim = false;
	
	
		CoinManagement.coin = 0;
		CoinManagement.meterps = 0;
		
		coincontrscript.StartingpositionCoin();
	 	coincontrscript.MagnetCoinReposition();
	 	coincontrscript.X2PowerRandomPosition();
        GestureSwip.powerCatchSpeed = 48f;
        
	 	height = -1600f;
		heightlabel = -1300f;
		StartNotification.xpos = -10f;
		StartNotification.ypos = 150f;
		StartNotification.widthHeight = 500;
		StartNotification.goTimer = 4;
		StartNotification.pause = false;
		// Setting the time scale back to 1 makes time-based movement run at normal speed again.
		Time.timeScale = 1;	
		if(MenuController.musicsave == 0)
        {
	    	StartNotification.gamemusic.enabled = true;
        }
	    	
	    	
	    // Level-specific resets: hurdles in the first three levels, three cars put back at fixed
	    // positions in LevelTwo, and enemy cars and props in LevelFour. Other scene names get none
	    // of these.
	    if(Application.loadedLevelName == "LevelThree" || Application.loadedLevelName == "LevelOne" || Application.loadedLevelName == "LevelTwo")
	    {
		    scri.HurdleSwap();
			scri.LastTwoHurdle();
	    }
	    
        if(Application.loadedLevelName == "LevelTwo")
	    {
	    	carone.transform.position = new Vector3(48f, -9f, -773f);
			cartwo.transform.position = 	new Vector3(48f, -9f, -144f);
			carthree.transform.position = 	new Vector3(48f, -9f, 187f);
	    }
		
        if(Application.loadedLevelName == "LevelFour")
	    {
	   		enemeycontrscript.CarSwap();
	   		enemeycontrscript.PropsPosition();
	    }
	}
	
	/// <summary>
	/// Callback from ScoreManager. The lists and labels are replaced before the state changes, so a
	/// shown list never mixes old and new data. Any result other than 0 or -1 leaves the state as it
	/// was.
	/// </summary>
	public void LBResponseReceived(int result, System.Collections.ArrayList scores, string aUsePosition, string aTotalNumber, string aUserScore) 
	{
		scoreItems = scores;
		totalUser = aTotalNumber;
		shownPosition = int.Parse(aUsePosition) + bogususerposition;
		
		userPosition = shownPosition.ToString();    
  				
		userScoreFromSrv = aUserScore;
		        
		if (result == -1) 
		{
			leaderboardState = -1;
			Debug.Log("eror");
		}
		
		if (result == 0) 
		{
			leaderboardState = 0;
		}        
   }
	
	/// <summary>
	/// Waits two seconds, then requests the leaderboard for the current level, with this screen as
	/// the receiver of the result.
	/// </summary>
	IEnumerator WaitTogetDataFirstTime()
	{
		yield return new WaitForSeconds(2.0f);
		
		StartCoroutine(ScoreManager.getInstance().GetLeaderBoardScores(Application.loadedLevel, this));
	}
	
	
/// <summary>
/// Keeps the empty-name box up for one second.
/// </summary>
IEnumerator DisplayEnterName()
{
	
	yield return new WaitForSeconds(1.0f);
	
	isNameEmpty = false;
}
    /// <summary>
    /// Builds a new interstitial on each call, subscribes both handlers and starts loading it.
    /// Start calls it once and each handler calls it again, so a new ad is loading after each one
    /// shown through the replay button.
    /// </summary>
    public void RequestInterstitial()
    {
      string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
      
        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);
        // Create an ad request.
        AdRequest request = new AdRequest.Builder()
		.AddTestDevice("YOUR_TEST_DEVICE_ID")
                .Build();
        // Load the interstitial with the request.
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        
        
        
        interstitial.LoadAd(request);

    }
	
	
	 // Called when an ad is shown.
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
      print("HandleInterstitialOpened event received");
      
      // Both handlers do the same reset and reload, so an ad that opens and then closes runs
      // ReplayButton twice and requests two new ads.
      SaveMe.isAdsShownAfterCollision = false;
					
		isreply = true;
		GameController.getInstance().ButtonClick();
		ReplayButton();
		
		RequestInterstitial();
    }

    // Called when the ad is closed.
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
      print("HandleInterstitialClosed event received");
      SaveMe.isAdsShownAfterCollision = false;
					
		isreply = true;
		GameController.getInstance().ButtonClick();
		ReplayButton();
		
		RequestInterstitial();
    }
}
