/*
 * Makes a coin collectable: touching the player hides it and adds to a shared coin total, and the
 * coin shows again once the player has run 30 units past it. Every instance also advances a shared
 * distance counter, meterps, each frame. It uses that counter to raise GestureSwip.powerCatchSpeed
 * through step tables chosen by the loaded scene name. The followed player is chosen in Start from
 * PlayerAndWorldSelection.count. The static StoreHighscore methods save meterps under a per-level
 * PlayerPrefs key when it matches or beats the stored value.
 */
using UnityEngine;


public class CoinManagement : MonoBehaviour {

	/// <summary>
	/// Static, so one total is shared by all coin instances and survives scene loads; each pickup
	/// adds 10.
	/// </summary>
	public static int coin = 0;
	/// <summary>
	/// Static counter read by the speed tables and the highscore methods. Every active instance
	/// adds to it in its own Update, so per frame it grows by the frame time once per instance.
	/// </summary>
	public static float meterps;

	public GameObject playerone;
	public GameObject playertwo;
	public GameObject playerthree;
	public GameObject playerfour;
	
	protected GameObject target;

	/// <summary>
	/// Runs for each instance. It removes the "highscore" key and sets the speed back to the base
	/// 48, which holds until meterps passes a level's first threshold.
	/// </summary>
	void Awake(){
		PlayerPrefs.DeleteKey("highscore");
		GestureSwip.powerCatchSpeed = 48f;
	}
	void Start(){
		
		// Counts outside 0 to 3 leave target null, and the distance check in Update reads it every
		// frame.
		if (PlayerAndWorldSelection.count == 0) {
			target = playerone;
		} else if (PlayerAndWorldSelection.count == 1) {
			target = playertwo;
		} else if (PlayerAndWorldSelection.count == 2) {
			target = playerthree;
		} else if (PlayerAndWorldSelection.count == 3) {
			target = playerfour;
		}
	}

	void Update () {

		// Counting happens only when isMove is false or jumping or isSlide is set, and only while
		// neither the death animation flag nor the save state is on.
		if (!GestureSwip.isMove || GestureSwip.jumping || GestureSwip.isSlide) {
			if(!GestureSwip.stopDeathAnim && !SaveMe._issave){
			// smoothDeltaTime is a smoothed frame time, so one long frame adds less of a jump to
			// the distance.
			meterps += Time.smoothDeltaTime;
			}
		}


		// A coin hidden by OnTriggerEnter stays off until the player is more than 30 units past it
		// in z. Example: a coin at z -450 comes back once the player exceeds z -420.
		if (this.transform.position.z + 30f < target.transform.position.z) {
			this.gameObject.collider.enabled = true;
			this.gameObject.renderer.enabled = true;
		}





#region LEVEL ONE SPEED SET
		// Bounds are strict on both sides, so a value exactly on a step edge, such as 100, matches
		// no branch and the previous speed stays for that frame. Past the top bound no branch
		// matches either. Example: meterps 250 in LevelOne gives 56.
		if (Application.loadedLevelName == "LevelOne"  && meterps > 50f && meterps < 100f ){
			GestureSwip.powerCatchSpeed = 50f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 100f && meterps < 200f ){
			GestureSwip.powerCatchSpeed = 54f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 200f && meterps < 300f ){
			GestureSwip.powerCatchSpeed = 56f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 300f && meterps < 400f ){
			GestureSwip.powerCatchSpeed = 58f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 400f && meterps < 500f ){
			GestureSwip.powerCatchSpeed = 60f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 500f && meterps < 600f ){
			GestureSwip.powerCatchSpeed = 62f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 600f && meterps < 700f ){
			GestureSwip.powerCatchSpeed = 66f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 700f && meterps < 800f ){
			GestureSwip.powerCatchSpeed = 70f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 800f && meterps < 900f ){
			GestureSwip.powerCatchSpeed = 72f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 900f && meterps < 1000f ){
			GestureSwip.powerCatchSpeed = 74f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 1000f && meterps < 1100f ){
			GestureSwip.powerCatchSpeed = 76f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 1100f && meterps < 1200f ){
			GestureSwip.powerCatchSpeed = 78f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 1200f && meterps < 1300f ){
			GestureSwip.powerCatchSpeed = 80f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 1300f && meterps < 1400f ){
			GestureSwip.powerCatchSpeed = 83f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 1400f && meterps < 1500f ){
			GestureSwip.powerCatchSpeed = 85f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 1500f && meterps < 2000f ){
			GestureSwip.powerCatchSpeed = 88f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 2000f && meterps < 3000f ){
			GestureSwip.powerCatchSpeed = 94f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 3000f && meterps < 4000f ){
			GestureSwip.powerCatchSpeed = 102f;
		}
		else if (Application.loadedLevelName == "LevelOne"  && meterps > 4000f && meterps < 400000f ){
			GestureSwip.powerCatchSpeed = 110f;
		}

#endregion


#region LEVEL TWO SPEED SET 
		// Level two climbs faster and uses wider steps after 800. Example: meterps 1500 gives 96,
		// and anything from just above 2200 gives 112.
		if (Application.loadedLevelName == "LevelTwo"  && meterps > 50f && meterps < 100f ){
			GestureSwip.powerCatchSpeed = 52f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 100f && meterps < 200f ){
			GestureSwip.powerCatchSpeed = 56f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 200f && meterps < 300f ){
			GestureSwip.powerCatchSpeed = 60f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 300f && meterps < 400f ){
			GestureSwip.powerCatchSpeed = 64f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 400f && meterps < 500f ){
			GestureSwip.powerCatchSpeed = 68f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 500f && meterps < 600f ){
			GestureSwip.powerCatchSpeed = 72f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 600f && meterps < 700f ){
			GestureSwip.powerCatchSpeed = 74f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 700f && meterps < 800f ){
			GestureSwip.powerCatchSpeed = 76f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 800f && meterps < 1000f ){
			GestureSwip.powerCatchSpeed = 79f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 1000f && meterps < 1200f ){
			GestureSwip.powerCatchSpeed = 84f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 1200f && meterps < 1400f ){
			GestureSwip.powerCatchSpeed = 90f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 1400f && meterps < 1800f ){
			GestureSwip.powerCatchSpeed = 96f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 1800f && meterps < 2200f ){
			GestureSwip.powerCatchSpeed = 102f;
		}
		else if (Application.loadedLevelName == "LevelTwo"  && meterps > 2200f && meterps < 250000f ){
			GestureSwip.powerCatchSpeed = 112f;
		}
#endregion

#region LEVEL THREE SPEED SET
		

		// Level three keeps the base speed until meterps passes 100, then tops out at 83 above
		// 800.
		if (Application.loadedLevelName == "LevelThree"  && meterps > 100f && meterps < 200f ){
			GestureSwip.powerCatchSpeed = 55f;
		}
		else if (Application.loadedLevelName == "LevelThree"  && meterps > 200f && meterps < 300f ){
			GestureSwip.powerCatchSpeed = 58f;
		}
		else if (Application.loadedLevelName == "LevelThree"  && meterps > 300f && meterps < 400f ){
			GestureSwip.powerCatchSpeed = 62f;
		}
		else if (Application.loadedLevelName == "LevelThree"  && meterps > 400f && meterps < 500f ){
			GestureSwip.powerCatchSpeed = 65f;
		}
		else if (Application.loadedLevelName == "LevelThree"  && meterps > 500f && meterps < 600f ){
			GestureSwip.powerCatchSpeed = 74f;
		}
		else if (Application.loadedLevelName == "LevelThree"  && meterps > 600f && meterps < 700f ){
			GestureSwip.powerCatchSpeed = 78f;
		}
		else if (Application.loadedLevelName == "LevelThree"  && meterps > 700f && meterps < 800f ){
			GestureSwip.powerCatchSpeed = 80f;
		}
		else if (Application.loadedLevelName == "LevelThree"  && meterps > 800f && meterps < 100000f ){
			GestureSwip.powerCatchSpeed = 83f;
		}


#endregion


#region LEVEL FOUR SPEED SET
		// Level four switches to 60 as soon as meterps passes 1 and tops out at 93 above 1800.
		if (Application.loadedLevelName == "LevelFour"  && meterps > 1f && meterps < 100f ){
			GestureSwip.powerCatchSpeed = 60f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 100f && meterps < 200f ){
			GestureSwip.powerCatchSpeed = 62f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 200f && meterps < 300f ){
			GestureSwip.powerCatchSpeed = 66f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 300f && meterps < 400f ){
			GestureSwip.powerCatchSpeed = 68f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 400f && meterps < 500f ){
			GestureSwip.powerCatchSpeed = 70f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 500f && meterps < 600f ){
			GestureSwip.powerCatchSpeed = 72f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 600f && meterps < 700f ){
			GestureSwip.powerCatchSpeed = 74f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 700f && meterps < 800f ){
			GestureSwip.powerCatchSpeed = 76f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 800f && meterps < 900f ){
			GestureSwip.powerCatchSpeed = 78f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 900f && meterps < 1000f ){
			GestureSwip.powerCatchSpeed = 80f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 1000f && meterps < 1100f ){
			GestureSwip.powerCatchSpeed = 82f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 1100f && meterps < 1150f ){
			GestureSwip.powerCatchSpeed = 85f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 1150f && meterps < 1200f ){
			GestureSwip.powerCatchSpeed = 87f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 1200f && meterps < 1800f ){
			GestureSwip.powerCatchSpeed = 91f;
		}
		else if (Application.loadedLevelName == "LevelFour"  && meterps > 1800f && meterps < 200000f){
			GestureSwip.powerCatchSpeed = 93f;
		}


#endregion
	}

	/// <summary>
	/// Turning off the collider keeps one coin from counting twice until Update turns it back on.
	/// getInstance must find a GameController, because its result is used without a check.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			this.gameObject.collider.enabled = false;
			this.gameObject.renderer.enabled = false ;
			GameController.getInstance().CoinSound();
			coin += 10;
			}
	}
	/// <summary>
	/// PlayerPrefs.GetFloat returns 0 for a missing key, so the first run of a level stores any
	/// non-negative score. Because the test is &lt;=, an equal score is written again. The three
	/// methods below do the same with their own keys.
	/// </summary>
	public static void StoreHighscoreLevelOne(){
		float oldscore = PlayerPrefs.GetFloat ("highscorelevelone");
		if (oldscore <= meterps) {
			PlayerPrefs.SetFloat ("highscorelevelone", meterps);
		}
	}
	public static void StoreHighscoreLevelTwo(){
		float oldscore = PlayerPrefs.GetFloat ("highscoreleveltwo");
		if (oldscore <= meterps) {
			PlayerPrefs.SetFloat ("highscoreleveltwo", meterps);
		}
	}
	public static void StoreHighscoreLevelThree(){
		float oldscore = PlayerPrefs.GetFloat ("highscorelevelthree");
		if (oldscore <= meterps) {
			PlayerPrefs.SetFloat ("highscorelevelthree", meterps);
		}
	}
	public static void StoreHighscoreLevelFour(){
		float oldscore = PlayerPrefs.GetFloat ("highscorelevelfour");
		if (oldscore <= meterps) {
			PlayerPrefs.SetFloat ("highscorelevelfour", meterps);
		}
	}


}
