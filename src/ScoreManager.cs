using System;
using System.Collections;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Persistent singleton for local best scores and the online leaderboard.
/// </summary>
public class ScoreManager : MonoBehaviour {
	private int callGetscore = 0;
	private static ScoreManager _instance = null;
	private int abcd = 0;
	public ScoreManager.ScoreItem userInfoItem = null;

	private string PostScoreUrl =  "http://leaderboard.example/smleaderboardv2/SaveScore?";
	private string GetHighscoreUrl = "http://leaderboard.example/smleaderboardv2/GetScore?";
	private string Nameupdate = "http://leaderboard.example/smleaderboardv2/Name?";
	
	public System.Collections.ArrayList scoreItems = new System.Collections.ArrayList();
	
	private ScoreManagerInterface observer = null;
	private string m_player_name = string.Empty;
	private string userpostion = string.Empty;
	private string tottalPlayer = string.Empty;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>The instance.</returns>
	public static ScoreManager getInstance () {
		// If no Awake has run yet, falls back to a scene search; the result can still be null.
		if (_instance == null){
			_instance = FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
		}
		return _instance;
		
	}
	
	void Awake ()
	{
		// A copy woken on a later menu load gives way to the persistent one.
		if (_instance != null && _instance != this) {
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(transform.gameObject);
	}
	
	/// <summary>
	/// Save the current score
	/// </summary>
	/// <param name="score">Score.</param>
	public void SaveScore (float score, int level) {
		// A level with no stored score reads as 0, so its first score is always saved.
		float storedScore = PlayerPrefs.GetFloat ("HighScore" + level);
		if (storedScore <= score) {
			// The server only receives the score when it is not lower than the stored value.
			PlayerPrefs.SetFloat ("HighScore" + level, score);
			StartCoroutine (SendScoretoServer (PlayerPrefs.GetString ("UserName", m_player_name), (int)score, level));
		}
	}
	
	/// <summary>
	/// Gets the highest score.
	/// Returns the local highest score for this app not from the LeaderBoard Server
	/// </summary>
	/// <returns>The high score.</returns>
	public float GetHighScore (int Level) {
		return PlayerPrefs.GetFloat ("HighScore" + Level);
	}
	
	/// <summary>
	/// Gets the leader board scores.
	/// </summary>
	
	
	public IEnumerator GetLeaderBoardScores(int Level,ScoreManagerInterface aObserver) {
		//Initializing
		observer = aObserver;
		// The list is cleared before the request, so callers holding scoreItems see it empty while
		// the request is in flight.
		scoreItems.Clear();
		//Query
		string url = GetHighscoreUrl+"limit=100&";
		url +="smAppId=YOUR_APP_ID&";
		url +="userId=" + SystemInfo.deviceUniqueIdentifier + "&";
		url +="deviceId=" + SystemInfo.deviceUniqueIdentifier + "&";
		// Define order of the result 
		url += "&order=DESC";
		url += "&order1=ASC";
		// Define period of the result 
		url +="&duration=0&";
		// Define the type of leaderboard you want get info from  
		url +="leaderBordType=2&";
		url +="&level="+Level+"&";
		url +="&totalUsers=&";
		// The tick value makes each URL unique, so cached responses are not reused.
		url +="&TS=" + DateTime.Now.Ticks;
		//Sending Score
		WWW www = new WWW (url);
		yield return www; 
		//Return value
		
		if (!string.IsNullOrEmpty(www.error))
		{
			// Result -1 means failure; 0 means success with the parsed data.
			observer.LBResponseReceived(-1,null,null,null,null);           
			yield break;
		}
		// If There is nothing to parse
		if(www.text == string.Empty){
			// Notify the Observer
			observer.LBResponseReceived(-1,null,null,null,null);
		}
		// Parse it
		else{
			// Clear the list
			scoreItems.Clear();
			// Now Parsing
			var N = JSONNode.Parse(www.text);
			// Initializing with the parsed values so that you can get the value from def variable anywhere without parsing 
			var scoreArray = N["score"].AsArray;
			// Initializing the userPostion from the N["user-position"]
			userpostion = N["user-position"];
			// Initializing the Total player with N["totalUsers"]
			tottalPlayer = N["totalUsers"];
			// Initializing the UserInfo with N["userInfo"]
			var userInfo =  N["userInfo"]; 
			// Initializing the UserInfo with N["userInfo"]
			userInfoItem = new ScoreManager.ScoreItem();
			// The 'NA' and '0' defaults keep userInfoItem filled when the response has no
			// userInfo.
			if(userInfo != null){        
				userInfoItem.name = userInfo["name"];
				userInfoItem.score = userInfo["score"];
				userInfoItem.userLevelNum = userInfo["level"];
				userInfoItem.country = userInfo["countryName"];
			}
			else{
				userInfoItem.name = "NA";
				userInfoItem.score = "0";
				userInfoItem.userLevelNum = "NA";
				userInfoItem.country = "NA";
			}
			// Initialize the ScoreArray
			if (scoreArray != null && scoreArray.Count > 0) {
				// Initialize the Counter
				int counter = 0;
				while(counter < scoreArray.Count){
					ScoreManager.ScoreItem temp = new ScoreManager.ScoreItem();
					// Initializing Temp node with JSON child node at a time
					var  tempNode = scoreArray[counter];
					// parse It 
					temp.name  = tempNode["name"];
					temp.score = tempNode["score"];
					temp.userLevelNum = tempNode["level"];
					temp.country = tempNode["countryName"];
					
					// ADD To ArrayList
					scoreItems.Add(temp);
					// Increment the counter
					counter++;
				}
			}
			// Notify the Observer with the result
			observer.LBResponseReceived(0,scoreItems,N["user-position"],N["totalUsers"],N["user-score"]);
		}    
	}
	
	
	
	/// <summary>
	/// Fire-and-forget: the response and any error are ignored.
	/// </summary>
	public IEnumerator NameUpdate(string name)
	{
		string url = Nameupdate;
		url += "appId=YOUR_APP_ID&";
		url += "name=" + WWW.EscapeURL(name) + "&";
		url += "userId=" + SystemInfo.deviceUniqueIdentifier + "&";
		url +=  "TS=" + DateTime.Now.Ticks;
		
		WWW www = new WWW (url);
		yield return www;
	}
	
	
	/// <summary>
	/// Sends the scoreto server.
	/// </summary>
	/// <returns>The scoreto server.</returns>
	/// <param name="score">Score.</param>
	private IEnumerator SendScoretoServer(string name, int score,int levelnumber)
	{
		// This compares against the value SaveScore has just stored, so the send depends on that
		// stored value not being higher than score.
		int highscore = (int)GetHighScore(levelnumber);
		
		
		if ( highscore <= score ) 
		{
			highscore = score;
			//Query
			string url = PostScoreUrl;
			url +="smAppId=YOUR_APP_ID&";
			url +="userIdType=0&";
			url +="userId=" + SystemInfo.deviceUniqueIdentifier + "&";
			url +="&level=" + levelnumber + "&";
			url +="deviceId=390493840939fueoiwur935&";
			url +="score=" + score + "&";
			// Concatenating null adds nothing, so the request carries an empty name.
			url +="name=" + null + "&";
			url +="pId=1&";
			url +="rank=0&";
			url +="extra1=0&";
			url +="extra2=0&";
			url +="leaderBordType=2&";
			url +="extraStr1=N/A&";
			url +="extraStr2=N/A&";
			url +="TS=" + DateTime.Now.Ticks;
			
			//Sending Score
			WWW www = new WWW (url);
			yield return www;   
		}
	}
	
	/// <summary>
	/// Observer notified of leaderboard responses
	/// </summary>
	public interface ScoreManagerInterface{
		/// <summary>
		/// result is -1 on failure, with every other argument null.
		/// </summary>
		void LBResponseReceived (int result,System.Collections.ArrayList scores,string aUsePosition, string aTotalNumber,string aUserScore);
	}
	
	/// <summary>
	/// Used For GamerInfo
	/// </summary>
	public class ScoreItem
	{
		public string  name;
		public string  score;
		public string  userLevelNum;
		public string  country;
	}
}
