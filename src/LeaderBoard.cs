/*
 * Draws a leaderboard screen with the immediate-mode GUI and exchanges scores with a remote server
 * through HTTP GET requests. When isLeaderBoardClicked is set, OnGUI first asks for a player name
 * if PlayerPrefs has none, then starts GetScore once; GetScore parses the JSON reply into
 * scoreItems, userpostion and tottalPlayer. While getScoreStatus is true a loading graphic is
 * drawn, and once it is false the list or a connection message appears. GameOver posts newScore
 * through PostScore, and Update handles touch scrolling and advances the frame counter that makes
 * the player's own row blink.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System;
using System.Collections.Generic;

public class LeaderBoard : MonoBehaviour
{
	
	public static bool isLeaderBoardClicked=false;// check whether clicked or not
	Vector2 scrollPosition;
	/// <summary>
	/// Guards against starting GetScore more than once; nothing in this class sets it back to 0.
	/// </summary>
	int callGetscore=0; //flag to get score 
	public int newScore;

	public string secretKey = "12345"; //secret key
	string PostScoreUrl = "http://scores.example/smleaderboardv2/SaveScore?";
	string GetHighscoreUrl = "http://scores.example/smleaderboardv2/GetScore?";
	
	public GUISkin leaderBoardSkin;
	public Texture2D loadingBackground;
	
	public Texture2D LeaderBoardBg ;
	public Texture2D Loading;
	public Texture2D dot ;
	public Texture2D nameEnterDialogBox;
	public Texture2D backButton;
	
	/// <summary>
	/// Index of the row matching the player's position, drawn separately so it can blink.
	/// </summary>
	int blinkRowYpos;
	int blinkCounter=0;
	
	int HighestScore1=0;
	int HighestScore2=0;
	
	public int collisionCounter=0;

	#region Score Items
	public ArrayList scoreItems = new ArrayList();
	
	private class ScoreItem
	{
		public string name;
		public string score;
		public string userLevelNum;
		
		public string country;
		
	}
	#endregion
	
	bool isNameEmpty;
	
	string m_player_name = string.Empty;
	
	private string userpostion=string.Empty;
	
	private string tottalPlayer=string.Empty;
	
	private int levelNumber=1;
	
	/// <summary>
	/// Starts true, so the loading graphic is drawn until the first GetScore finishes.
	/// </summary>
	private bool getScoreStatus=true;
	
	public bool _isSoundOn=true;
	
	void Awake(){
	}
	
	void Start()
	{
		Application.targetFrameRate=40;	
	}
	
	void Update()
	{
		// Scrolling is handled only once a non-empty list has loaded; a finger drag moves the view
		// by ten times its per-frame delta.
		if(isLeaderBoardClicked && !getScoreStatus && scoreItems.Count>0 && Input.touchCount >0)
		{
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Moved)
			{
				scrollPosition.y +=touch.deltaPosition.y*10;
			}
		}
		
		if(collisionCounter==1)
		{
			collisionCounter=0;
		}
		
		// Counted once per frame; OnGUI hides the highlighted row whenever the count is a multiple
		// of 7, e.g. at 7 and 14, which makes it blink.
		blinkCounter++;
	}
	
	
	void OnGUI()
	{
		// All rectangles below are given in an 800x480 layout and scaled to the real screen.
		AutoResize(800,480);
		
		GUI.skin = leaderBoardSkin;
		
		if(isLeaderBoardClicked && !PlayerPrefs.HasKey("UserName"))
		{
			GUI.DrawTexture(new Rect(40,5,720,470), loadingBackground);
			GUI.DrawTexture(new Rect(186,114,418,252), nameEnterDialogBox);
			
			m_player_name = GUI.TextField(new Rect(300,210,194, 55),m_player_name );
			
			if(GUI.Button(new Rect(320,282,136, 60),"OK"))
			{
				// Names shorter than three characters show a warning box for one second through
				// DisplayEnterName instead of being saved.
				if(m_player_name.Length < 3){
					isNameEmpty=true;
					StartCoroutine(DisplayEnterName());
				}
				else
				{
					// Once the name is stored, the next OnGUI takes the branch below; because
					// callGetscore is already 1 there, that branch does not clear the list or
					// fetch again.
					PlayerPrefs.SetString("UserName",m_player_name);
					
					if(callGetscore==0){
						
						callGetscore=1;
						StartCoroutine(GetScore(newScore));
						
					}	
				}
			}
		
		}
		else if(isLeaderBoardClicked && PlayerPrefs.HasKey("UserName")){
			{
				
				
				if(callGetscore==0){
					
					scoreItems.Clear();
					callGetscore=1;
					StartCoroutine(GetScore(newScore));
					
					
				}
				
				GUI.DrawTexture(new Rect(40,5,720,470), LeaderBoardBg);
				if(getScoreStatus){ 	
					GUI.DrawTexture(new Rect(218,250,273,50), Loading);
					GUI.DrawTexture(new Rect(500,280,20,20), dot);
					GUI.DrawTexture(new Rect(520,280,20,20), dot);
					GUI.DrawTexture(new Rect(540,280,20,20), dot);
					GUI.DrawTexture(new Rect(560,280,20,20), dot);
					
					
				}
				
				if(!getScoreStatus && scoreItems.Count>0){
					
					// userpostion is zero-based, so 1 is added for display; e.g. a position of 4
					// is shown as 5.
					GUI.Label(new Rect(365,85,568,65), "<size=30><color=yellow>"+(int.Parse(userpostion)+1)+"                              "+int.Parse(tottalPlayer)+"</color></size>");
						
						// The content height grows by 30 units per entry, while rows are placed 25
						// units apart.
						scrollPosition=GUI.BeginScrollView(new Rect(0,190,750,210),scrollPosition,new Rect(30,190,400,scoreItems.Count * 30),GUIStyle.none,GUIStyle.none);
						
						for(int i=0; i<scoreItems.Count;i++)
						{
						
							ScoreItem item = scoreItems[i] as ScoreItem;
							
							// The player's own row is skipped here and drawn in yellow after the
							// loop.
							if(i==int.Parse(userpostion))
							{
								blinkRowYpos=i;
							}
							else
							{
								GUI.Label(new Rect(120,200+i*25,100,40),""+(i+1)+"<color=brown>.</color>");
								GUI.Label(new Rect(220,200+i*25,300,40),item.name+ "");
								GUI.Label(new Rect(380,200+i*25,100,40),int.Parse(item.userLevelNum)+ "");
								// Scores are shown divided by 1000, so a stored "12500" appears as
								// 12.5.
								GUI.Label(new Rect(480,200+i*25,200,40),float.Parse(item.score)/1000f+ "");
								GUI.Label(new Rect(650,200+i*25,300,40),item.country+ "");
							}
							
						}
						
						// The highlight is drawn only when the position falls inside the loaded
						// list; otherwise no row is highlighted.
						if(blinkCounter%7 != 0 && int.Parse(userpostion) < scoreItems.Count)
						{
							ScoreItem item2 	= scoreItems[blinkRowYpos] as ScoreItem;
							GUI.Label(new Rect(120,200+blinkRowYpos*25,100,40), "<color=yellow>"+(blinkRowYpos+1)+"</color>.");
							GUI.Label(new Rect(220,200+blinkRowYpos*25,300,40),"<color=yellow>"+item2.name+ "</color>");
							GUI.Label(new Rect(380,200+blinkRowYpos*25,100,40),"<color=yellow>"+int.Parse(item2.userLevelNum)+"</color>");
							GUI.Label(new Rect(480,200+blinkRowYpos*25,200,40),"<color=yellow>"+float.Parse(item2.score)/1000f+ "</color>");
							GUI.Label(new Rect(650,200+blinkRowYpos*25,300,40),"<color=yellow>"+item2.country+ "</color>");
						}
						
						
						GUI.EndScrollView();
					
				}
				
				if(GUI.Button(new Rect(330,410,140,60), "Continue"))
				{
					GameController.getInstance().ButtonClick();
				}
				
				
				// Shown when loading has finished but no entries are held, as after a request
				// error or empty reply.
				if(!getScoreStatus && scoreItems.Count<=0)
				{
					
					GUI.Label(new Rect(200,250,400,120), "                    <size=30>Sorry ! ! !\n\n       Connection Problem</size>");
				}
			}
			
		}
		
		
		if(isNameEmpty){
			GUI.Box(new Rect(186,114,418,252),"<size=25>Please enter atleast\nthree characters</size>");
		}
		
		
		
	}
	
	
	public static void AutoResize(int screenWidth, int screenHeightLocal)
	{
		// Example: on a 1600x960 screen the ratio is (2, 2), so a rectangle at x 40 is drawn at x
		// 80.
		Vector2 ratio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeightLocal);
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1.0f));
	}
		
	//getting score/ showing the score list

	//getting leaderboard score 
	public IEnumerator GetScore(int highscoreToPost) {
		
		Debug.Log("in get score");
		getScoreStatus=true;
		
		string url =GetHighscoreUrl+"limit=1000&";
		url +="smAppId=YOUR_APP_ID&";	
		url += "userId="+SystemInfo.deviceUniqueIdentifier+"&";
		url += "deviceId="+SystemInfo.deviceUniqueIdentifier+"&";
		url += "&order=DESC";
		url += "&order1=ASC";
		
		url +="&duration=0&";
		
		url +="leaderBordType=7&";
		//for local rank
		if(highscoreToPost> 0)
		{
		// With a positive score the request sends it as HS; otherwise it sends level=0 instead.
		url += "&HS="+highscoreToPost;	
		}
		else
		{
		url += "&level="+0+"&";
		}
		// The tick count makes every request URL different.
		url += "&TS="+System.DateTime.Now.Ticks;

		Debug.Log("request "+url);

		WWW www = new WWW(url);
		yield return www;
		
		if(!string.IsNullOrEmpty(www.error))
		{
			// On a network error or empty reply the method stops without touching scoreItems, only
			// ending the loading state.
			getScoreStatus=false;
			yield break;
		}
		
		if(www.text == string.Empty)
		{
			Debug.Log("www test empty");
			getScoreStatus=false;
			yield break;
		}
		
		Debug.Log("Response "+www.text);
		scoreItems.Clear();
		
		JSONNode N = JSONNode.Parse(www.text);
		JSONArray scoreArray = N["score"].AsArray;
		// These stay strings here and are parsed with int.Parse each time OnGUI draws the list.
		userpostion = N["user-position"];
		tottalPlayer = N["totalUsers"];
		
		if(scoreArray !=null)
		{
			if (scoreArray.Count > 0)
			{
				int counter = 0;
				while (counter < scoreArray.Count)
				{
					ScoreItem temp = new ScoreItem();
					
					JSONNode tempNode = scoreArray[counter];
					temp.name = tempNode["name"];
					temp.score = tempNode["score"];
					temp.userLevelNum=tempNode["level"];
					temp.country=tempNode["countryName"];
					
					scoreItems.Add(temp);
					
					counter++;
				}
			}
		}
		getScoreStatus=false;
		}
	

	//posting score

	// send user name, score, levelnumber toget and high score
	public IEnumerator PostScore(string name,int score,bool toget,int levelnumber,int highscore){
		Debug.Log("in post score high 1   "+score+"highscore  "+highscore);
		// SetHighScore passes newScore for both arguments, so on that path this condition always
		// holds and the score is posted.
		if(highscore >= score)
		{
			highscore=score;
			Debug.Log("in post score high 2");
			
			string url = PostScoreUrl;	
			url +="smAppId=YOUR_APP_ID&";		  
			url += "userIdType=0&";		
			url += "userId="+SystemInfo.deviceUniqueIdentifier+"&";
			url += "deviceId="+SystemInfo.deviceUniqueIdentifier+"&";
			
			url +="score="+score+"&";
			url +="name="+WWW.EscapeURL(name)+"&";
			url +="pId="+1+"&";
			
			url +="rank="+0+"&";
			url +="extra1="+0+"&";
			url +="extra2="+0+"&";
			url += "leaderBordType=7&";
			url += "extraStr1=N/A&";
			url += "extraStr2=N/A&";
			url += "TS="+System.DateTime.Now.Ticks;

			
			Debug.Log("url "+url);
			
			WWW www = new WWW(url);
			
			// wait until the download is done
			yield return www;
		}
		// When toget is true the list is refetched after posting, using highscore for the HS
		// parameter.
		if(toget)
		{
			StartCoroutine(GetScore(highscore));
		}
	}
	
	
	//hide the entredname 
	private IEnumerator DisplayEnterName()
	{
		yield return new WaitForSeconds(1);
		
		isNameEmpty=false;
	}

	public void FindHighScoreNumber(bool trueOrFalse)
	{
	}
	
	public void SetHighScore()
	{
		StartCoroutine(PostScore(PlayerPrefs.GetString("UserName"), newScore, false, levelNumber, newScore));
	}
	
	public void SetLevelNumber()
	{
		levelNumber = Application.loadedLevel;
	}
	
	/// <summary>
	/// Both branches post the score; only a player with a stored name also records the current
	/// scene index as levelNumber first.
	/// </summary>
	public void GameOver()
	{
		if(PlayerPrefs.HasKey("UserName"))
		{
			SetLevelNumber();
			SetHighScore();
		}
		else
		{
			SetHighScore();
		}
		
	}
		
}
