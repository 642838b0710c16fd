/*
 * Runs a player-selection screen with IMGUI. The static count (0 to 3) picks one of four
 * characters, Next and Back step it, and each OnGUI pass slides four cubes so the chosen one sits
 * at the origin. Characters 1 to 3 stay locked until bought with coins kept in PlayerPrefs under
 * "Coin". A locked button opens a confirmation box or an insufficient-coin panel, and confirming
 * deducts the price and stores the unlock under "Player1" to "Player3". Play loads the
 * WorldSelection scene and leaves count set for that scene to read.
 */
using UnityEngine;

public class PlayerAndWorldSelection : MonoBehaviour {
	
	private Vector2 fp ;
	
	private Vector2 lp ;
	
	private bool _isswipe ;
	
	private bool _islocked ;
	
	private bool _isquit ;
	
	/// <summary>
	/// While true the insufficient-coin panel is drawn; it is set from a locked button and cleared
	/// by the panel's invisible button or by Escape.
	/// </summary>
	private bool _issufficientcoin ;
	
	private bool _isbuy ;
	
	/// <summary>
	/// While true the confirmation box is drawn; either button inside the box clears it.
	/// </summary>
	private bool isconfirmbuy ;
	
	public  float speed = 5;
	
	public Texture BG;
	
	public Texture back;
	
	public Texture next;
	
	public Texture play;
	
	public Texture coinlabel;
	
	public Texture locked;
	
	public Texture quitscreen;
	
	public Texture okbutton;
	
	public Texture backbutton;
	
	public Texture menubg;
	
	public Texture lockedimg;
	
	public Texture no_sufficientscreen;
	
	public Texture buyscreen;
	
	public Texture buyScreenIOS;
	
	public Texture confobox;
   
	public Texture firstplayerqualification;
	
	public Texture firstplayername;
	
	public Texture spqualification;
	
	public Texture splayername;
	
	public Texture spprice;
	
	public Texture tpquali;
	
	public Texture tpplayername;
	
	public Texture tpprice;
	
	
	public Texture fplayername;
	
	public Texture fquali;
	
	public Texture fprice;
	
	public GameObject cubeone;
	
	public GameObject cubetwo;
	
	public GameObject cubethree;
	
	public GameObject cubefour;
	
	/// <summary>
	/// Static so it survives the load of WorldSelection, where PlayerChoose reads it; Start resets
	/// it to 0 each time this screen opens.
	/// </summary>
	public static int count;
	
	public int playerlocked;
	
	public Font abcd;
	
	protected Vector3 cube1pos;
	
	protected Vector3 cube2pos;
	
	protected Vector3 cube3pos;
	
	protected Vector3 cube4pos;
	
	void  Start ()
	{
		count = 0;
		cube1pos = cubeone.transform.position;
		cube2pos = cubetwo.transform.position;
		cube3pos = cubethree.transform.position;
		cube4pos = cubefour.transform.position;
	}
	
	/// <summary>
	/// Drawing and input happen in one pass, and controls are drawn in call order, so the panels
	/// near the end appear over the character art and the background.
	/// </summary>
	void  OnGUI ()
	{
		LeaderBoard.AutoResize (480, 800);
		GUI.skin.label.font = abcd;
		// GetKey is true on every pass while Escape is held; it clears the insufficient-coin panel
		// and returns to MenuController.
		if (Input.GetKey (KeyCode.Escape)) 
		{
			_issufficientcoin = false;
			Application.LoadLevel ("MenuController");
		}

		// Each branch sends the cubes to slots 5 units apart along x, with the selected cube at
		// (0, -1, 0); for count 2, cube three goes to x 0, cube two to -5, cube one to -10 and
		// cube four to 5. MoveTowards never overshoots, so a cube stops exactly on its slot, and
		// because this runs in OnGUI the step is applied on every GUI event, which can be several
		// per frame.
		if (count == 0) {
			cubeone.transform.position = Vector3.MoveTowards (cubeone.transform.position, new  Vector3 (0, -1, 0), Time.smoothDeltaTime * speed);
			cubetwo.transform.position = Vector3.MoveTowards (cubetwo.transform.position, new  Vector3 (5, -0.7f, 0), Time.smoothDeltaTime * speed);
			cubethree.transform.position = Vector3.MoveTowards (cubethree.transform.position, new  Vector3 (10, -0.5f, 0), Time.smoothDeltaTime * speed);
			cubefour.transform.position = Vector3.MoveTowards (cubefour.transform.position, new  Vector3 (15, -0.3f, 0), Time.smoothDeltaTime * speed);
			if (GUI.Button (new Rect (320, 650, 90, 90), play, "")) {
				GameController.getInstance ().ButtonClick ();
				Application.LoadLevel ("WorldSelection");
			}
		} 
		else if (count == 1) {
			cubeone.transform.position = Vector3.MoveTowards (cubeone.transform.position, new  Vector3 (-5, -0.7f, 0), Time.smoothDeltaTime * speed);
			cubetwo.transform.position = Vector3.MoveTowards (cubetwo.transform.position, new  Vector3 (0, -1, 0), Time.smoothDeltaTime * speed);
			cubethree.transform.position = Vector3.MoveTowards (cubethree.transform.position, new  Vector3 (5, -0.5f, 0), Time.smoothDeltaTime * speed);
			cubefour.transform.position = Vector3.MoveTowards (cubefour.transform.position, new  Vector3 (10, -0.3f, 0), Time.smoothDeltaTime * speed);
		}
		else if (count == 2) {
			cubeone.transform.position = Vector3.MoveTowards (cubeone.transform.position, new  Vector3 (-10, -0.5f, 0), Time.smoothDeltaTime * speed);
			cubetwo.transform.position = Vector3.MoveTowards (cubetwo.transform.position, new  Vector3 (-5, -0.7f, 0), Time.smoothDeltaTime * speed);
			cubethree.transform.position = Vector3.MoveTowards (cubethree.transform.position, new  Vector3 (0, -1, 0), Time.smoothDeltaTime * speed);
			cubefour.transform.position = Vector3.MoveTowards (cubefour.transform.position, new  Vector3 (5, -0.3f, 0), Time.smoothDeltaTime * speed);
		} 
		else if (count == 3) {
			cubeone.transform.position = Vector3.MoveTowards (cubeone.transform.position, new  Vector3 (-15, -0.3f, 0), Time.smoothDeltaTime * speed);
			cubetwo.transform.position = Vector3.MoveTowards (cubetwo.transform.position, new  Vector3 (-10, -0.7f, 0), Time.smoothDeltaTime * speed);
			cubethree.transform.position = Vector3.MoveTowards (cubethree.transform.position, new  Vector3 (-5, -0.5f, 0), Time.smoothDeltaTime * speed);
			cubefour.transform.position = Vector3.MoveTowards (cubefour.transform.position, new  Vector3 (0, -1, 0), Time.smoothDeltaTime * speed);
		}
		
		// Stretched over the full 480 by 800 layout that all Rects in this method use.
		GUI.DrawTexture (new Rect (0, 0, 480, 800), BG, ScaleMode.StretchToFill, true);
		GUI.Label (new Rect (50, 655, 240, 120), coinlabel);
		// Balance is read from PlayerPrefs on each pass and shown with rich-text size and colour
		// tags; a missing key shows 0.
		GUI.Label (new Rect (100, 675, 250, 60), "<size=40><color=white>  " + PlayerPrefs.GetInt ("Coin") + "</color></size>");
		// Next appears only while count is below 3 and Back only while it is above 0, which keeps
		// count within 0 to 3.
		if (count < 3 && GUI.Button (new Rect (380, 550, 100, 50), next, "")) {
			GameController.getInstance ().ButtonClick ();
			if (count <= 3) {
				count++;
			}
		}
		if (count > 0 && GUI.Button (new Rect (50, 550, 100, 50), back, "")) {
			
			GameController.getInstance ().ButtonClick ();
			if (count >= 1) {
				count--;
			}
		}
		if (count == 0) {
			GUI.DrawTexture (new Rect (122, 150, 240, 35), firstplayername, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (110, 605, 256, 46), firstplayerqualification, ScaleMode.StretchToFill, true);
			if (GUI.Button (new Rect (320, 650, 90, 90), play, "")) {
				GameController.getInstance ().ButtonClick ();
				Application.LoadLevel ("WorldSelection");
			}
		}
		
		// GetInt returns 0 for a missing key, so a never-bought character counts as locked; once
		// bought, the key holds the character's index, which is why the unlocked checks below
		// compare Player2 with 2 and Player3 with 3. Prices are 10000, 25000 and 50000 coins for
		// characters 1, 2 and 3.
		if (PlayerPrefs.GetInt ("Player1") == 0 && count == 1) 
		{
			GUI.DrawTexture (new Rect (122, 150, 240, 35), splayername, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (110, 605, 256, 46), spqualification, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (40, 200, 150, 40), spprice, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (70, 330, 64, 90), lockedimg, ScaleMode.StretchToFill, true);	
			if (GUI.Button (new Rect (300, 190, 150, 60), locked, "")) {
				GameController.getInstance ().ButtonClick ();
				// With enough coins and no box open, the confirmation box opens; in every other
				// case the insufficient-coin panel is shown. Coins are only taken on confirmation.
				if (!isconfirmbuy && PlayerPrefs.GetInt ("Coin") >= 10000) {
					isconfirmbuy = true;
				} else {
					_issufficientcoin = true;
				}
			}
		} 
		else if (PlayerPrefs.GetInt ("Player2") == 0 && count == 2) 
		{
			GUI.DrawTexture (new Rect (142, 154, 200, 30), tpplayername, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (110, 605, 256, 46), tpquali, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (40, 200, 150, 40), tpprice, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (70, 330, 64, 90), lockedimg, ScaleMode.StretchToFill, true);	
			if (GUI.Button (new Rect (300, 190, 150, 60), locked, "")) {
				GameController.getInstance ().ButtonClick ();
				if (!isconfirmbuy && PlayerPrefs.GetInt ("Coin") >= 25000) {
					isconfirmbuy = true;
				} else {
					_issufficientcoin = true;
				}
			}
		} 
		else if (PlayerPrefs.GetInt ("Player3") == 0 && count == 3) 
		{
			GUI.DrawTexture (new Rect (142, 154, 200, 30), fplayername, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (110, 605, 256, 46), fquali, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (40, 200, 150, 40), fprice, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (70, 330, 64, 90), lockedimg, ScaleMode.StretchToFill, true);	
			if (GUI.Button (new Rect (300, 190, 150, 60), locked, "")) {
				GameController.getInstance ().ButtonClick ();
				if (!isconfirmbuy && PlayerPrefs.GetInt ("Coin") >= 50000) {
					isconfirmbuy = true;
				} else {
					_issufficientcoin = true;
				}
			}
  		}
		
		// Unlocked branch: shows the name and qualification and a Play button that loads
		// WorldSelection with count left at this index.
		if (PlayerPrefs.GetInt ("Player1") == 1 && count == 1) {
			GUI.DrawTexture (new Rect (122, 150, 240, 35), splayername, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (110, 605, 256, 46), spqualification, ScaleMode.StretchToFill, true);
			if (GUI.Button (new Rect (320, 650, 90, 90), play, "")) {
				GameController.getInstance ().ButtonClick ();
				Application.LoadLevel ("WorldSelection");
			}
		} 
		else if (PlayerPrefs.GetInt ("Player2") == 2 && count == 2) 
		{
			GUI.DrawTexture (new Rect (122, 150, 240, 35), tpplayername, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (110, 605, 256, 46), tpquali, ScaleMode.StretchToFill, true);
			
			if (GUI.Button (new Rect (320, 650, 90, 90), play, "")) {
				GameController.getInstance ().ButtonClick ();
				Application.LoadLevel ("WorldSelection");
			}
		} 
		else if (PlayerPrefs.GetInt ("Player3") == 3 && count == 3) 
		{
			GUI.DrawTexture (new Rect (124, 150, 240, 35), fplayername, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (110, 605, 256, 46), fquali, ScaleMode.StretchToFill, true);
			
			if (GUI.Button (new Rect (320, 650, 90, 90), play, "")) {
				GameController.getInstance ().ButtonClick ();
				Application.LoadLevel ("WorldSelection");
			}
		}
		
		// The back button hides this dialog, and the ok button calls Application.Quit.
		if (_isquit) {
			GUI.DrawTexture (new Rect (0, 0, 480, 800), menubg, ScaleMode.StretchToFill, true);
			GUI.DrawTexture (new Rect (13, 220, 455, 400), quitscreen, ScaleMode.StretchToFill, true);
			if (GUI.Button (new Rect (250, 570, 230, 120), backbutton, "")) {
				GameController.getInstance ().ButtonClick ();
				_isquit = false;
			}
			if (GUI.Button (new Rect (4, 570, 230, 120), okbutton, "")) {
				Debug.Log ("Go to hell");
				GameController.getInstance ().ButtonClick ();
				Application.Quit ();
			}
		}
		
		// Dismissed by an invisible button (GUIStyle.none) placed over the panel art.
		if (_issufficientcoin) {
			GUI.DrawTexture (new Rect (40, 240, 400, 380), no_sufficientscreen, ScaleMode.StretchToFill, true);
			if (GUI.Button (new Rect (160, 510, 160, 75), "", GUIStyle.none)) {
				GameController.getInstance ().ButtonClick ();
				_issufficientcoin = false;
			}
		}
		
		if (isconfirmbuy) {
			GUI.DrawTexture (new Rect (60, 250, 350, 300), confobox, ScaleMode.StretchToFill, true);
			// Yes region of the box. Coins and key are checked again at click time, and HasKey
			// blocks a second purchase once the key is saved; for count 2 with 30000 coins,
			// Player2 becomes 2 and Coin becomes 5000. The box closes whether or not a branch ran.
			if (GUI.Button (new Rect (80, 455, 130, 60), "", GUIStyle.none)) {
				if (count == 2 && PlayerPrefs.GetInt ("Coin") >= 25000 && !PlayerPrefs.HasKey ("Player2")) {
					PlayerPrefs.SetInt ("Player2", count);
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 25000);
				} else if (count == 3 && PlayerPrefs.GetInt ("Coin") >= 50000 && !PlayerPrefs.HasKey ("Player3")) {
					PlayerPrefs.SetInt ("Player3", count);
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 50000);
				} else if (count == 1 && PlayerPrefs.GetInt ("Coin") >= 10000 && !PlayerPrefs.HasKey ("Player1")) {
					PlayerPrefs.SetInt ("Player1", count);
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 10000);
				}
				isconfirmbuy = false;
			}
			// No region: closes the box without buying.
			if (GUI.Button (new Rect (260, 455, 130, 60), "", GUIStyle.none)) {
				isconfirmbuy = false;
			}
		}
	}
}
