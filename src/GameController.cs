/*
 * Keeps one persistent object for shared sound effects, pause control and ad event handling across
 * scene loads. Awake makes the first instance the singleton and keeps it through loads, and
 * getInstance hands it to other scripts, such as the coin pickup sound. Start starts the
 * Supersonic SDK and reads whether ads were removed and whether any network is reachable. The ad
 * callbacks, the video handlers and OnApplicationPause all set Time.timeScale and
 * StartNotification.pause. AdsDisplayed makes the app-pause handler stand aside while an ad is
 * shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameController : MonoBehaviour {
	
	#region VARIABLES
	
	public static float meterps;
	private static GameController _instance = null;

	
	private AudioSource menubgsound;
	private AudioListener gcaudiolisner;
	private bool isWIFI;
	private int AdsCounter;
	private int VideoAdsCounter;
	public bool AdsRemoved;
	private bool AdsRequested;
	private bool AdsDisplayed;
	public AudioClip buttonclick;
	public AudioClip playercollide;
	public AudioClip coinsound;
	



	private bool firstTime;
	private RevMob revmob;
	
	private static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string>
	{{"Android", "YOUR_REVMOB_ANDROID_APP_ID"},
		{"IOS", "YOUR_REVMOB_IOS_APP_ID"}};
	
#endregion
	
#region CONSTANTS
	
	
#endregion
		
#region SINGIELTON PLATFORM

	/// <summary>
	/// Looks the instance up only when none is cached. FindObjectOfType returns null when no active
	/// GameController exists, so callers get null in that case.
	/// </summary>
	public static GameController getInstance() {
		
		if (_instance==null) {
			_instance = FindObjectOfType(typeof(GameController)) as GameController;
		}
		
		return _instance;
	}
	
#endregion
	
#region UNITY LIFECYCLE
	
	void Awake() {		
		// A copy woken on a later menu load gives way to the persistent one, so music and
		// listener are never doubled.
		if (_instance != null && _instance != this) {
			Destroy(gameObject);
			return;
		}
		firstTime = true;
		_instance = this;
		DontDestroyOnLoad(transform.gameObject);
		menubgsound = GetComponent<AudioSource> ();
		gcaudiolisner = GetComponent<AudioListener> ();
		// Caps rendering at 30 frames per second for the whole app, since this object lives
		// through every scene.
		Application.targetFrameRate = 30;
		AdsCounter = 0; 
		VideoAdsCounter = 0;
		AdsDisplayed = false;
	
	}	// END of Awake()
	
	
	// Use this for initialization
	void Start () {
		AdsRequested = false;
		Supersonic.init();
		Supersonic.reportAppStarted();

		// Only the presence of the removeads key matters; its stored value is never read.
		if (!PlayerPrefs.HasKey ("removeads")) {
			AdsRemoved = false;
		} else {
			AdsRemoved = true;
		}

		//Checking for internet availablity
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			
			isWIFI = false;
			
		} else {
			// Any reachability counts here, carrier data included, so isWIFI is also true on a
			// mobile network.
			isWIFI = true;
			
		}
		
	} // END of Start
   














	// Update is called once per frame
	void Update () {
	
	}
	
	
#endregion
	
#region INDEPENDENT METHODS
	public void PlayerCollison(){
		// Each effect plays only while MenuController.soundsave is 0, through a temporary source
		// at this object's position at full volume.
		if(MenuController.soundsave == 0){	
			AudioSource.PlayClipAtPoint(playercollide, transform.position, 1);
		}
	}
    public void ButtonClick(){
		if(MenuController.soundsave == 0){
			AudioSource.PlayClipAtPoint (buttonclick,transform.position,1);
		}
	}
	public void CoinSound(){
		if(MenuController.soundsave == 0){
			AudioSource.PlayClipAtPoint (coinsound,transform.position,1);
		}
	}
	public void MenuSoundActive(){
		menubgsound.enabled = true;
	}
	public void MenuSoundDeactive(){
		menubgsound.enabled = false;

	}
	
	public void GCAudioListner(){
		// Turns this object's listener off in the four level scenes and on in the three menu
		// scenes; any other scene leaves it as it was.
		if (Application.loadedLevelName == "LevelOne" || Application.loadedLevelName == "LevelTwo" || Application.loadedLevelName == "LevelThree" || Application.loadedLevelName == "LevelFour") {
	
			gcaudiolisner.enabled = false;
		
		}else if(Application.loadedLevelName == "MenuController" || Application.loadedLevelName == "PlayerSelection" || Application.loadedLevelName == "WorldSelection"){
			gcaudiolisner.enabled = true;
		}
	
	}
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus == true) {

			// The app pause freezes play only in a level scene, when no ad is on screen, and when
			// the player is neither dying nor in a save state. Otherwise time keeps its current
			// scale.
			if (!AdsDisplayed){
			if (Application.loadedLevelName == "LevelOne" || Application.loadedLevelName == "LevelTwo" || Application.loadedLevelName == "LevelThree" || Application.loadedLevelName == "LevelFour") {
				if(!GestureSwip.stopDeathAnim && !SaveMe._issave && !SaveMe._savedplayer ){
				StartNotification.pause = true;
					Time.timeScale = 0;

				}
			
			}

			}
		}
	}
	
#region RevMob Events
	public void SessionIsStarted() {
		Debug.Log("Session started.");
	}
	
	public void SessionNotStarted(string revMobAdType) {
		Debug.Log("Session not started.");
	}
	
	public void AdDidReceive(string revMobAdType) {
		Debug.Log("Ad did receive.");
	}
	
	public void AdDidFail(string revMobAdType) {
		Debug.Log("Ad did fail.");
	}
	
	/// <summary>
	/// An ad on screen freezes time and sets the pause flag; clicking or closing it reverses both
	/// and clears AdsDisplayed.
	/// </summary>
	public void AdDisplayed(string revMobAdType) {
		Debug.Log("Ad displayed.");
		Time.timeScale = 0.0f;
		AdsDisplayed = true;
		StartNotification.pause = true;
	}
	
	public void UserClickedInTheAd(string revMobAdType) {
		Debug.Log("Ad clicked.");
		Time.timeScale = 1.0f;
		AdsDisplayed = false;
		StartNotification.pause = false;
	}
	
	public void UserClosedTheAd(string revMobAdType) {
		Debug.Log("Ad closed.");
		Time.timeScale = 1.0f;
		AdsDisplayed = false;
		StartNotification.pause = false;
	}
	
	public void InstallDidReceive(string message) {
		Debug.Log("Install received");
	}
	
	public void InstallDidFail(string message) {
		Debug.Log("Install not received");
	}
	
	public void EulaIsShown() {
		Debug.Log("Eula is displayed");
	}
	
	public void EulaAccepted() {
		Debug.Log("Eula was accepted");
	}
	
	public void EulaRejected() {
		Debug.Log("Eula was rejected");
	}
	
	public void VideoLoaded() {
		Debug.Log(">>> VideoLoaded");
	}
	
	public void VideoNotCompletelyLoaded() {
		Debug.Log(">>> VideoNotCompletelyLoaded");
	}
	
	public void VideoStarted() {
		Debug.Log(">>> VideoStarted");
	}
	
	public void VideoFinished() {
		Debug.Log(">>> VideoFinished");
	}
	
	public void RewardedVideoLoaded() {
		Debug.Log(">>> RewardedVideoLoaded");
	}
	
	public void RewardedVideoNotCompletelyLoaded() {
		Debug.Log(">>> RewardedVideoNotCompletelyLoaded");
	}
	
	public void RewardedVideoStarted() {
		Debug.Log(">>> RewardedVideoStarted");
	}
	
	public void RewardedVideoFinished() {
		Debug.Log(">>> RewardedVideoFinished");
	}
	
	public void RewardedVideoCompleted() {
		Debug.Log(">>> RewardedVideoCompleted");
	}
	
	public void RewardedPreRollDisplayed() {
		Debug.Log(">>> RewardedPreRollDisplayed");
	}
	
#endregion
	
	/// <summary>
	/// ad_was_shown is not read, so time resumes and the listener comes back whether or not the
	/// video played.
	/// </summary>
	private void OnVideoFinished(bool ad_was_shown) {
		Debug.Log("On Video Finished");
		StartNotification.pause = false;
		Time.timeScale = 1;
	
		
		gcaudiolisner.enabled = true;
	}
	/// <summary>
	/// Mirror of OnVideoFinished: sets the pause flag, mutes this object's listener and stops time.
	/// </summary>
	private void OnVideoStarted(){
		Debug.Log("On Video Finished");
		StartNotification.pause = true;
		gcaudiolisner.enabled = false;
		
		Time.timeScale = 0;
	}

	/// <summary>
	/// These change only StartNotification.pause and leave Time.timeScale as it is.
	/// </summary>
	public void pauseGame(){
		StartNotification.pause = true;
	}
	public void resumeGame(){
		StartNotification.pause = false;
	}
	
#endregion
}	// END of GameController class
