using UnityEngine;

/// <summary>
/// One per level: counts down 3, 2, 1, GO before the run, owns the level music and draws the
/// resume button while the game is paused.
/// </summary>
public class StartNotification : MonoBehaviour {

	public static bool pause;
	public static float goTimer;
	public static float xpos, ypos, widthHeight;
	public static AudioSource gamemusic;

	public Texture resumebutton;

	void Start () {
		goTimer = 4;
		xpos = -10f;
		ypos = 150f;
		widthHeight = 500;
		pause = false;
		gamemusic = GetComponent<AudioSource>();
		gamemusic.enabled = MenuController.musicsave == 0;
		// Levels run with the listener off; GCAudioListner picks that from the level's name.
		GameController.getInstance().GCAudioListner();
	}

	void Update () {
		goTimer -= Time.deltaTime;
		if(GestureSwip.enemyCollision){
			gamemusic.enabled = false;
		}
	}

	void OnGUI () {
		LeaderBoard.AutoResize(480, 800);
		// Each number stays up for one second, then GO for the last one.
		if(goTimer >= 0f){
			string count = goTimer > 3f ? "3" : goTimer > 2f ? "2" : goTimer > 1f ? "1" : "GO";
			GUI.Label(new Rect(xpos, ypos, widthHeight, widthHeight), "<size=150><color=white>" + count + "</color></size>");
		}
		if(pause){
			if(GUI.Button(new Rect(140, 325, 200, 150), resumebutton, string.Empty)){
				pause = false;
				Time.timeScale = 1;
			}
		}
	}
}
