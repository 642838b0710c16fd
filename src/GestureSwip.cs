/*
 * Drives a runner-style player each frame: it reads the first touch as a swipe (or keyboard keys)
 * to start jumps and slides, then moves a CharacterController forward, steers it by tilt and
 * applies its own vertical speed. The static flags jumping, isSlide, isMove and enemyCollision are
 * both set and read by the blocks in Update, so their order matters. Input runs first, then death,
 * replay and saved-player handling, then movement. Passing z 360 moves the player back to z -1080
 * and repositions hurdles or cars and coins through the referenced managers. Collision hits either
 * flag a crash or start coroutines that activate power-up objects after a delay.
 */
using UnityEngine;
using System.Collections;

public class GestureSwip : MonoBehaviour
{	
	
	/// <summary>
	/// lastSwipe holds the direction recognised for the current touch and is reset to None when a
	/// new touch begins.
	/// </summary>
	public enum SwipeDirection { None, Up, Down, Left, Right };
	
		
		public float comfortZone = 40;
		/// <summary>
		/// A touch counts as a swipe only if a Moved event arrives within this many seconds of its
		/// Began phase, so a slow drag triggers nothing.
		/// </summary>
		public float maxSwipeTime = 0.2f;
		
		private Vector2 fp;   //First touch position
		private Vector2 lp;   //Last touch position
		private float slideTimer = 1.3f;
		private float deathTimer  = 6f;
		/// <summary>
		/// At 0, any nonzero movement along an axis passes the distance test.
		/// </summary>
		public float minSwipeDist  = 0;
		public CharacterController controller;
		public float jumpforce;
		public float gravityfall;
		public HurdleManagment hurdlemanscript;
		public CoinController coincontrol;
		public EnemyCarController enemycar;
		public SaveMe savescript;
		public GameObject magnet,magnet2;
		/// <summary>
		/// Vertical speed in units per second. A jump sets it to jumpforce, and it drops by
		/// gravityfall per second while airborne. For example, with jumpforce 20 and gravityfall 40
		/// it reaches 0 after 0.5 s and then turns downward.
		/// </summary>
		private float gravity;
		/// <summary>
		/// These are static, so every instance of this script and the other classes that read them
		/// see one shared set of values.
		/// </summary>
		static public bool jumping,stopDeathAnim,isSlide,isMove,enemyCollision,ismagnetpower,isx2power;
		/// <summary>
		/// Starts at 1 and gains 1 per Multiplier pickup. A Props hit multiplies the distance score
		/// by it and resets it to 1.
		/// </summary>
		private int powermultiplier = 1;
		private float startTime;
		private Vector2 startPos;
		private bool couldBeSwipe;
		private float xpos;
		
		public SwipeDirection lastSwipe;
		public float lastSwipeTime;
		/// <summary>
		/// Forward speed in units per second, shared statically. PlayerRandomPosition resets it to
		/// 48.
		/// </summary>
		public static float powerCatchSpeed=48f;
		
		public AudioClip jumpsound;
		public AudioClip slidesound;
		public AudioClip deathSound;
		public GameObject multiplier;
		void Awake ()
		{
			controller = GetComponent<CharacterController>();
		}
		
		// Use this for initialization
		void Start () {
		
			isMove = true;
		}
		
		// Update is called once per frame
		void Update () 
		{	
		// Only the first touch is read; further fingers are ignored.
		if (Input.touchCount > 0) 
		{
				Touch touch = Input.touches[0];
				
				
				//Record initial touch position.
				switch(touch.phase)
				{
				case TouchPhase.Began:

					// Reset information about the last swipe
					lastSwipe = SwipeDirection.None;
					lastSwipeTime = 0.0f;
					
					couldBeSwipe = true;
					startPos = touch.position;
					startTime = Time.time;
						
					break;
					
					//Determine if the touch is a moving swipe
				case TouchPhase.Moved:
					
					if (couldBeSwipe)
					{
							
								float deltaTime = Time.time - startTime;
								
								Vector3 tmpVecY = new Vector3(0, touch.position.y, 0);
								Vector3 tmpVecStartPosY = new Vector3(0, startPos.y, 0);
								// Distances are absolute per-axis differences. The direction comes
								// later from Mathf.Sign of the signed difference.
								float swipeDistVertical = (tmpVecY - tmpVecStartPosY).magnitude;
							
								Vector3 tmpVecX = new Vector3(touch.position.x, 0, 0);
								Vector3 tmpVecStartPosX = new Vector3(startPos.x, 0, 0);			
								float swipeDistHorizontal = (tmpVecX- tmpVecStartPosX).magnitude;			
								
								
								// The vertical and horizontal tests run one after the other on the
								// same event. An Up swipe sets jumping and a Down swipe sets
								// isSlide, and both block the left/right branches, so a diagonal
								// swipe resolves to its vertical part.
								if ((deltaTime < maxSwipeTime) && (swipeDistVertical > minSwipeDist))
								// It's a swipe
								{
									float swipeValueVertical = Mathf.Sign(touch.position.y - startPos.y);
							
									// Input is ignored until StartNotification.goTimer has gone
									// below zero.
									if (swipeValueVertical > 0  && !jumping && !enemyCollision && StartNotification.goTimer<0f)
									{
										lastSwipe = SwipeDirection.Up;
										jumping = true; 
										isMove = true;
										isSlide = false;
										animation.Play("jumpnormal");
										if( MenuController.soundsave == 0)
										{
											AudioSource.PlayClipAtPoint(jumpsound,this.transform.position,1f);
										}
										int soundjump = Random.Range(1,4);
										gravity = jumpforce;
							
										}
									else if (swipeValueVertical < 0  && !isSlide && !enemyCollision && StartNotification.goTimer<0f)
									{
										lastSwipe = SwipeDirection.Down;
										isSlide = true;
										isMove = true;
										jumping = false;
										animation.Play("Slide");
										if( MenuController.soundsave == 0)
										{
											AudioSource.PlayClipAtPoint(slidesound,this.transform.position,1f);
										}
									}
									
									// This is stamped whenever the swipe passes the time and
									// distance test, even if the flags blocked both branches.
									lastSwipeTime = Time.time;
									
								} 
									if ((deltaTime < maxSwipeTime) && (swipeDistHorizontal > minSwipeDist))
									{
										float swipeValueHorizontal = Mathf.Sign(touch.position.x - startPos.x);
										// Left and right swipes play the same jump as an Up swipe.
										// Sideways movement comes only from the tilt and arrow-key
										// blocks below.
										if (swipeValueHorizontal < 0 && !jumping && !isSlide  && !enemyCollision && StartNotification.goTimer<0f)
										{
											lastSwipe = SwipeDirection.Left;
											jumping = true;  
											isMove = true;
											animation.Play("jumpnormal");
											if( MenuController.soundsave == 0)
											{
												AudioSource.PlayClipAtPoint(jumpsound,this.transform.position,1f);
											}
											gravity = jumpforce;

										}
										else if (swipeValueHorizontal > 0 && !jumping && !isSlide && !enemyCollision && StartNotification.goTimer<0f)
										{
											lastSwipe = SwipeDirection.Right;
										jumping = true; 
											isMove = true;
											animation.Play("jumpnormal");
											if( MenuController.soundsave == 0)
											{
												AudioSource.PlayClipAtPoint(jumpsound,this.transform.position,1f);
											}
											gravity = jumpforce;
	
										}
									
										lastSwipeTime = Time.time;
									
									} 
						
					}
					
				break;			
					
		

			}//switch end
		}//Touch Count end
			//swipes end
			
			
			if(enemyCollision)
			{
				if(!stopDeathAnim)
				{
					// _issave guards the coin and score saving so it runs once per crash until
					// SaveMe clears the flag.
					if(!SaveMe._issave && !SaveMe._savedplayer)
					{
						animation.Play("death",PlayMode.StopAll);
						SaveMe._issave = true;
					
						//Coin Save edit
						PlayerPrefs.SetInt("Coin", CoinManagement.coin + PlayerPrefs.GetInt("Coin"));
						ScoreManager.getInstance().SaveScore( CoinManagement.meterps, Application.loadedLevel);
					}
					
				}
				
					// This drops by 10 per second, so from 6 it reaches 0 in about 0.6 s and is
					// then reset to 6.
					deathTimer -= Time.deltaTime*10f;
				
				isSlide = false;
				jumping = false;
				isMove = true;
			}
			
			if(deathTimer<=0f)
			{
				deathTimer = 6f;
			}
			
		if(LevelFailedScreen.isreply)
		{
				controller.transform.position = new Vector3(0,controller.transform.position.y,-1080);
				LevelFailedScreen.isreply = false;
				animation.Play("Idle");	
				animation["Idle"].speed =0.9f;
		}
		
			// For LevelFour, setting isreply takes effect next frame, because the replay block
			// above has already run in this one.
			if (SaveMe._savedplayer)
		{
			
			isMove = false;
			SaveMe._savedplayer = false;
				if(Application.loadedLevelName=="LevelThree" || Application.loadedLevelName=="LevelOne" || Application.loadedLevelName == "LevelTwo")
				{
					PlayerRandomPosition();
					hurdlemanscript.HurdleSwap();
				}else if( Application.loadedLevelName == "LevelFour"){
					LevelFailedScreen.isreply = true;
					enemycar.CarSwap();
					enemycar.PropsPosition();
					
				}	
			}
				// A slide moves the player forward until the Slide clip stops. It then clears all
				// three flags, and isMove false hands control to the running block below.
				if(isSlide)
				{
				
					controller.Move(Vector3.forward * powerCatchSpeed* Time.smoothDeltaTime);
							if(!animation.IsPlaying("Slide"))
							{
								isMove = false;
								isSlide = false;
								jumping = false;
							}
				}
				
				if(!enemyCollision)
				{
			// Tilt steering applies in the running state (isMove false) or while sliding or
			// jumping. The factor depends on the object name: for example, Player02 with
			// acceleration.x 0.5 moves 18.5 units per second sideways.
			if(!isMove|| isSlide || jumping)
			{
					if(this.gameObject.name == "Player01")
					{
						controller.Move(new Vector3(Input.acceleration.x*30f * Time.smoothDeltaTime, 0, 0));
					}else if(this.gameObject.name == "Player02"){
						controller.Move(new Vector3(Input.acceleration.x*37f * Time.smoothDeltaTime, 0, 0));
					
					}else if(this.gameObject.name == "Player03"){
						controller.Move(new Vector3(Input.acceleration.x*42f * Time.smoothDeltaTime, 0, 0));
					
					}else if(this.gameObject.name == "Player04"){
						controller.Move(new Vector3(Input.acceleration.x*50f * Time.smoothDeltaTime, 0, 0));
					}else{
						controller.Move(new Vector3(Input.acceleration.x*35f * Time.smoothDeltaTime, 0, 0));
					
					}
			}
		}
		// isMove false is the normal running state: it moves forward at powerCatchSpeed and shows
		// Idle.
		if(!isMove)
		{
		
			controller.Move(Vector3.forward *powerCatchSpeed* Time.smoothDeltaTime);
				animation.Play("Idle");
				if (controller.isGrounded) 
        		PlayAnimation("Idle");
		}
		
		
		//Keyboard controls for the computer version
		 if (Input.GetKey (KeyCode.Space) && !jumping && !enemyCollision && StartNotification.goTimer < 0f)
		{
			jumping = true;  
			isMove = true;
			isSlide = false;
			animation.Play("jumpnormal");
			if( MenuController.soundsave == 0)
			{
				AudioSource.PlayClipAtPoint(jumpsound,this.transform.position,1f);
			}
			gravity = jumpforce;
		}
		
		
		// Arrow keys move the player 50 units per second, and xpos changes by 2.2 per frame.
		if(Input.GetKey(KeyCode.LeftArrow))
		{
			xpos-=2.2f;
			controller.Move(Vector3.left * 50*Time.deltaTime);
		}
		
		if(Input.GetKey(KeyCode.RightArrow))
		{
			
			xpos+=2.2f;
			controller.Move(Vector3.right * 50*Time.deltaTime);
		}
		
		if(Input.GetKey(KeyCode.DownArrow) && !jumping && !isSlide && !enemyCollision && StartNotification.goTimer < 0f)
		{
			isSlide = true;
			isMove = true;
			jumping = false;
			animation.Play("Slide");
			if( MenuController.soundsave == 0)
			{
				AudioSource.PlayClipAtPoint(slidesound,this.transform.position,1f);
			}
		}

		
		
		//////////////////////////////////////////////////


		if(jumping)
		{
		
		// A jump moves the player forward and up by gravity, adds a direct upward translation of
		// 10 units per second, and then decays gravity. Landing returns the player to the running
		// state.
		controller.Move( Vector3.forward * powerCatchSpeed * Time.deltaTime); 
		controller.Move(Vector3.up*gravity*Time.deltaTime);
	
		controller.collider.transform.Translate(Vector3.up * 10 * Time.deltaTime);
		gravity -= (gravityfall*Time.deltaTime);
		if(controller.isGrounded)
		{
			jumping = false;
			isMove = false;
			isSlide= false;		
		}
		}
		
		// Falling without a jump keeps using whatever value gravity was left with.
		if(!controller.isGrounded && !jumping)
		{
			
		controller.Move(Vector3.up*gravity*Time.deltaTime);
			gravity -= (gravityfall*Time.deltaTime);
		}
		
		// Reaching z 360 moves the player back to z -1080 and repositions the track objects for
		// the current level.
		if(controller.transform.position.z>=360f)
		{
			controller.transform.position = new Vector3(controller.transform.position.x,controller.transform.position.y,-1080);
			if(Application.loadedLevelName != "LevelFour"){
				hurdlemanscript.HurdleSwap();
				hurdlemanscript.LastTwoHurdle();
			}
			if(Application.loadedLevelName== "LevelFour"){
				enemycar.CarSwap();
				enemycar.PropsPosition();
			}
			coincontrol.StartingpositionCoin();
			coincontrol.MagnetCoinReposition();
			coincontrol.X2PowerRandomPosition();
			
		}
		
	}
		/// <summary>
		/// The crossfade starts only if the clip is not already playing, so calling this every
		/// frame does not restart it.
		/// </summary>
		void PlayAnimation (string AnimName) 
    	{
        if (!animation.IsPlaying (AnimName)) 
        {
            animation.CrossFadeQueued (AnimName, 0.5f, QueueMode.PlayNow);
        }
    	}
	
	void OnControllerColliderHit (ControllerColliderHit hit) 
	{
		
		if(hit.gameObject.tag == "Props" )
		{
			enemyCollision = true;
			GameController.getInstance().PlayerCollison();
			// For example, two Multiplier pickups make powermultiplier 3, so the distance score is
			// tripled at the crash.
			CoinManagement.meterps = powermultiplier * CoinManagement.meterps; 
			powermultiplier  = 1;
		}
		
		if(hit.gameObject.tag == "MagnetPower")
		{
			hit.gameObject.SetActive(false);
			ismagnetpower = true;
			StartCoroutine(waitformagnetactive(1.8f));
		}
		
		if(hit.gameObject.tag == "Multiplier")
		{
			hit.gameObject.SetActive(false);
			powermultiplier += 1; 
			isx2power = true;
			StartCoroutine(waitformultiplier(1.5f));

		}
		
	}
	
	/// <summary>
	/// Random.Range with integer bounds excludes the upper one, so place is 1 or 2. When called
	/// from Update, placing the player at z 360 meets the z 360 check later in the same frame,
	/// which moves them to -1080.
	/// </summary>
	protected void PlayerRandomPosition()
	{
		powerCatchSpeed =48f;
		isMove = false;
		
		if(Application.loadedLevelName=="LevelThree" || Application.loadedLevelName=="LevelOne" || Application.loadedLevelName == "LevelTwo")
		{
			hurdlemanscript.HurdleSwap();
			hurdlemanscript.LastTwoHurdle();
		}
		int place = Random.Range (1,3);
    	switch(place)
    	{
			case 1:
    		controller.transform.position = new Vector3(0,controller.transform.position.y,-1060);
    		break;
			case 2:
			controller.transform.position = new Vector3(0,controller.transform.position.y,360);
    		break;
  	  }
	}
	
	/// <summary>
	/// After the delay it activates the multiplier object and clears isx2power.
	/// </summary>
	IEnumerator waitformultiplier(float waittime)
	{
		yield return new WaitForSeconds(waittime);
		multiplier.SetActive(true);
		isx2power = false;
	}
	
	/// <summary>
	/// Each magnet object is activated only if it is assigned.
	/// </summary>
	IEnumerator waitformagnetactive(float waittime)
	{
		yield return new WaitForSeconds(waittime);
		if(magnet != null)
		{
			magnet.SetActive(true);
		}
		
		if(magnet2 != null)
		{
			magnet2.SetActive(true);
		}
	}
	
	/// <summary>
	/// After the delay it moves the controller to z -1080 and keeps its current height.
	/// </summary>
	IEnumerator WaitAndPrint (float waitTime)
{
	yield return new WaitForSeconds(waitTime);
	controller.transform.position = new Vector3(0, controller.transform.position.y, -1080);
}
	
}
