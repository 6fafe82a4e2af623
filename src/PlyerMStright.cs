/*
 * Drives a runner character on a Unity rigidbody. Each frame it steers the player sideways from
 * the accelerometer, turns mouse or touch swipes into sideways nudges, jumps and rolls, raycasts
 * down to detect "Ground", and forces a constant forward z velocity. Trigger and collision
 * callbacks react to tagged objects such as coins, keys, power-ups, obstacles and theme zones, and
 * update counters, PlayerPrefs, skybox and camera through static instances of LoopTrackCs,
 * SmoothFollowCs and Gui_PlayArea. Fall stops the run and schedules levelFailPopup. That method
 * either offers a save-me countdown when keys are held, or shows the try-again screen and stores
 * scores. restoreCartPos resumes the run with a short grace period in which "Obstacle" hits are
 * ignored.
 */
using UnityEngine;
using System.Collections;

public class PlyerMStright : MonoBehaviour {
	
	public GameObject Coineffect;
	
	int tapDistance;
	public AudioClip fallClip;
	public AudioClip coinClip;
	public AudioClip jumpClip;
	public AudioClip runClip;
	public AudioClip powerClip1;

	public AudioClip loopcoinClip;
	public AudioClip magnetClip;
	
	/// <summary>
	/// Set in Start to the last instance whose Start ran, giving other scripts a static handle to
	/// this component.
	/// </summary>
	public static PlyerMStright mee;
	
	GameObject testCoin;
	

	/// <summary>
	/// Key count loaded from PlayerPrefs in Start and kept equal to the stored value when a
	/// "lifeKey" is collected; levelFailPopup offers the save-me screen only while it is above
	/// zero.
	/// </summary>
	public static int totalKeysOBDAREN;

	public static bool gototry=false;
	
	private static PlyerMStright _instance;

	
	/// <summary>
	/// Lazily searches the scene for a PlyerMStright on first access and caches it; it is filled
	/// independently of mee and playerStraight.
	/// </summary>
	public static PlyerMStright SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance= FindObjectOfType(typeof(PlyerMStright)) as PlyerMStright;
			}
			return _instance;
		}
		
	}
	
	AnimationManager animationManager;
	float force =1000;
	public Animator anim;
	public float speed = 1;
	
	
	public Transform center; 
	private Vector3 axis = Vector3.up ;
	
	public float rotationSpeed=10;
	
	int currentIndex = 1;

	
	public static PlyerMStright playerStraight;
	
	private int turnRight = 0;
	private int turnLeft = 0;
	
	
	public GameObject L;
	public GameObject R;
	

	public bool StopRun;
	public bool isGround;

	
	/// <summary>
	/// Forward speed that Update writes into the rigidbody's z velocity every running frame, so
	/// forces and collisions cannot change forward speed.
	/// </summary>
	public float PlayerVelocity = 90;
	
	
	/// <summary>
	/// Three x lanes at -11, 0 and 11, built in Start at the player's starting y and z.
	/// </summary>
	Vector3[] positionArray;
	
	
	
	
	
	
	/// <summary>
	/// Replaced in Start by a thirtieth of the screen width; a drag must exceed it on its dominant
	/// axis to count as a swipe, e.g. 1080 / 30 = 36 pixels.
	/// </summary>
	float minimumDrag= 20;
	float spee = 1;
	
	Ray ray;
	
	/// <summary>
	/// Bounds for xMove and for the player's x; tilt is scaled by 2 * 25 = 50, so an acceleration
	/// of ±0.5 reaches them.
	/// </summary>
	float maxXlimit = 25;
	float minXlimit = -25;
	
	LoopTrackCs lt;
	
	
	bool feltDown = false;
	public ParticleEmitter waterPartcls;
	
	
	
	public bool jumpToRun = true;
	private bool moveIt = true;
	
	
	float jumpSpeed = 7;
 	
	 float fallSpeed = 12;
    
	 float dragX, dragY,absDragX,absDragY;
	 bool canPlayerMove;
	
	
	Vector3 fallPos, dir;
	
	/// <summary>
	/// Target x that Update eases the player toward; written both by tilt and by swipe turns.
	/// </summary>
	float xMove;
	
	public float tiltX;
	
	public GUIText xMoveText;
	public int totalcoinsThere;

	
	bool isRestarted = false;
    
	public static bool runningfirst = false;
	
	bool activeInput = false;
	
	Vector2 currentPos;
	
	public GameObject myplayer;
	
	bool InAir =false;
	
	
	/// <summary>
	/// While true, "Obstacle" triggers don't kill the player and "autoJump" triggers make it jump;
	/// set for 3.5 seconds after a restore and by a power key.
	/// </summary>
	public bool GameTesting;
	
	 public bool inputJump;
	
	float tempBoosterSpeed;
	
	public static bool boosterEnabled;
	
	Vector3 playerRestore;
	Vector3 playerRestore2;
	int restoreIndex;
	
	bool playlooptrack;
	
	public GameObject coinPositionCatch;
	public static bool magnetEnabled;
	
	public float playerY;
	float currentCoinsYPos;
	float currentPlayerSpeed;
	
	void Start()
	{
		print("Keys" + totalKeysOBDAREN);
		mee = this;
		
		
		
		StopRun= false;
		
	 	// Reads myplayer's position, so myplayer must be assigned before Start.
	 	positionArray = new Vector3[]
		{
			new Vector3(-11f,myplayer.transform.position.y,myplayer.transform.position.z),
			new Vector3(0f,myplayer.transform.position.y,myplayer.transform.position.z),
			new Vector3(11f,myplayer.transform.position.y,myplayer.transform.position.z)
		};
		playerStraight = this;
		
		
		// Integer division of the screen width, e.g. 1080 / 20 = 54.
		tapDistance = Screen.width/20;
		minimumDrag = Screen.width/30;
		
		// Takes the emitter from LoopTrackCs, replacing any value set in the inspector;
		// LoopTrackCs.looptrackCs must already be set.
		waterPartcls = LoopTrackCs.looptrackCs.waterDrops;
		
		feltDown = false;
		
		testCoin = GameObject.FindGameObjectWithTag("Coin");
		
		// Seeds best distance and coin total with 0 on first launch, so later comparisons and sums
		// start from zero.
		if(!PlayerPrefs.HasKey(GameEnums.bestDistanceOBDAREN))
		{
     PlayerPrefs.SetInt(GameEnums.bestDistanceOBDAREN,0);
    	}
		
		if(!PlayerPrefs.HasKey(GameEnums.totalCoinsOBDAREN))
		{
     PlayerPrefs.SetInt(GameEnums.totalCoinsOBDAREN,0);
    	}
		
		totalKeysOBDAREN = PlayerPrefs.GetInt(GameEnums.keysNumber);
		print("keys available :  " + totalKeysOBDAREN);
	}
	
	
	void Update()
	{
		// Once Fall sets StopRun, steering, input, ground checks and velocity enforcement all stop
		// until restoreCartPos clears it.
		if(!StopRun)
		{
			
		
		// Scaled tilt inside ±25 replaces xMove outright, e.g. 0.3 gives 15; outside that range
		// (0.8 gives 40) tilt is ignored and xMove is only clamped.
		if(((2*maxXlimit)*Input.acceleration.x) <= maxXlimit && ((2*maxXlimit)*Input.acceleration.x) >= minXlimit)xMove = ((2*maxXlimit)*Input.acceleration.x);
		else
		{
			if(xMove > maxXlimit) xMove = maxXlimit;
			else if(xMove < minXlimit) xMove = minXlimit;

		}
			dir.x = Input.acceleration.x;
			
		
	   	// Moves the player 3 * deltaTime of the way toward xMove each frame (about 0.05 at 60
	   	// fps); a player already beyond a limit is snapped back onto it.
	   	if(moveIt)
		{
			if(myplayer.transform.position.x >= minXlimit && myplayer.transform.position.x <= maxXlimit)
			myplayer.transform.position = Vector3.Lerp(myplayer.transform.position,new Vector3(xMove,myplayer.transform.position.y,myplayer.transform.position.z),3*Time.deltaTime);
			else if(myplayer.transform.position.x < minXlimit)
				myplayer.transform.position = new Vector3(minXlimit,myplayer.transform.position.y,myplayer.transform.position.z);
			else if(myplayer.transform.position.x > maxXlimit)
				myplayer.transform.position = new Vector3(maxXlimit,myplayer.transform.position.y,myplayer.transform.position.z);				
					
		}
			
			
			
			// A press records the start point and arms one swipe.
			if(Input.GetMouseButtonDown(0))
			{
				canPlayerMove = true;
				currentPos =Input.mousePosition;
				
				
			}
			
			
			// The drag is measured from the press point; its absolute components decide which axis
			// dominates.
			if(Input.GetMouseButton(0))
			{
				dragX = Input.mousePosition.x - currentPos.x;
				dragY = Input.mousePosition.y - currentPos.y;
				
				
				
				if(dragX < 0)
				{
					 absDragX =dragX*-1;
				}else
				{
					absDragX = dragX;
				}
				
				if(dragY <0)
				{
					absDragY = dragY*-1;
				}else
				{
					absDragY = dragY;
				}
			
			   // Swipes are ignored unless time runs at normal scale, e.g. while paused.
			   if(canPlayerMove && Time.timeScale==1 )
				{
					// Horizontal wins only when strictly larger; ties go to the vertical branch.
					// Example: drag (-50, 10) with minimumDrag 36 calls LeftTurn, and disarming
					// canPlayerMove stops a held drag from repeating.
					if(absDragX > absDragY)
					{
				
					if(absDragX > minimumDrag)
					{
						if(dragX < 0)
						{
							LeftTurn();
							canPlayerMove = false;
						}else
						{
							canPlayerMove = false;
							RightTurn();
						}
					}
			}else
				{
					
					if(absDragY > minimumDrag)
					{
						if(dragY < 0)
						{
							Roll();
							canPlayerMove = false;
						}else
						{
							Jump();
							canPlayerMove = false;
						}
					}
					}
				}
				
				
				
				
				
			}
			
			
			if(Input.GetMouseButtonUp(0))
			{
				canPlayerMove = true;
			}
			
		// Ground is re-tested each frame with a 4-unit ray from myplayer along this object's down
		// direction; only a collider tagged "Ground" counts.
		isGround = false;
		RaycastHit hit;
		
		if (Physics.Raycast (myplayer.transform.position , - transform.up, out hit, 4))
		{
			
			Debug.DrawRay(myplayer.transform.position, -transform.up,Color.red);
			
			if(hit.collider.tag == "Ground")
			{
				isGround = true;
			}else
			{
				isGround = false;	
			}
		}
		// Off ground and below -4000: starts the fall sequence, places water particles 2 units
		// under the player, disables gravity and lifts y to 40, so the check does not fire again
		// next frame.
		if (!isGround)
		{
			if(transform.position.y < -4000)
			{
				StartCoroutine(FallDown());
				fallPos =  myplayer.transform.position - new Vector3(0,2,0);
				waterPartcls.transform.position = fallPos;
				waterPartcls.emit = true;
				feltDown = true;
				transform.rigidbody.useGravity= false;
				transform.position = new Vector3(transform.position.x,40,transform.position.z);
	
			}
		}
		
		
		
			
		
		
		// x velocity is zeroed so sideways motion comes only from the position easing, y is kept
		// for gravity and jumps, and z is fixed.
		rigidbody.velocity = new Vector3( 0 ,rigidbody.velocity.y, PlayerVelocity);
		}		
	}
	
	/// <summary>
	/// Waits 0.1 seconds, plays the fall sound, stops the water emission and runs the death
	/// sequence.
	/// </summary>
	IEnumerator FallDown()
	{
		yield return new WaitForSeconds(0.1f);
		audio.clip = fallClip;
			audio.Play();
		waterPartcls.emit = false;
		Fall();		
	}
	
	/// <summary>
	/// Nudges xMove by 1.2 only while it is below the limit; the nudge lasts only while tilt is out
	/// of range, since Update otherwise overwrites xMove.
	/// </summary>
	void RightTurn()
	{
		if(xMove < maxXlimit)
		{
			print("right..................");
			xMove += 1.2f;
		}
	}
	
	void LeftTurn()
	{
		if(xMove > minXlimit)
		{
			xMove -= 1.2f;
			print("left..................");
		}
	}
	
	/// <summary>
	/// Jumps only when grounded, jumpToRun is set and the run is active; the upward force is added
	/// once, and comeDown clears the animation flags 0.9 seconds later.
	/// </summary>
	void Jump()
	{
		print("jumping...............");
		print("bool isground " + isGround);
			print("bool jumpToRun " + jumpToRun);
			print("bool StopRun " + StopRun);	
		if(isGround && jumpToRun && !StopRun )
		{
			print("jumping inside");
			rigidbody.AddForce(Vector3.up*90000);
			
			
			if(!StopRun)
			{
				print("this is jumping Horse.......");
				anim.SetBool("Jump",true);	
			}
			
			
			
			StartCoroutine(comeDown(0.9f));
			print("player jump..............");
		}
	}
	
	/// <summary>
	/// Holds the Roll flag for 0.9 seconds; while it is set, "SlideObstacle" triggers are not
	/// fatal.
	/// </summary>
	void Roll()
	{
		anim.SetBool("Roll",true);
		StartCoroutine(SlideDown(0.9f));
	}
	
	/// <summary>
	/// The early return makes the death sequence run once even if several obstacles are hit. Making
	/// the body kinematic hands movement to the tween, which slides the player 20 units back along
	/// z in 0.5 seconds before levelFailPopup runs through Invoke.
	/// </summary>
	public void Fall()
	{
		if(StopRun) return;
		print("player fall");
		SmoothFollowCs.mee.PlayAreaCheck();
		anim.SetBool("Die",true);
		LoopTrackCs.mee.tryAgainSoun();
		
		SmoothFollowCs.mee.horseDead = true;
		
		StopRun = true ;
		rigidbody.isKinematic = true;
		iTween.MoveTo(gameObject,iTween.Hash("x",transform.position.x, "y",transform.position.y, "z",transform.position.z - 20, "time",.5, "delay",0, "easetype", "easeOutQuint"));
		print("this is level fail popup...............");
		Invoke("levelFailPopup",0.0f);
	}
	
	
	/// <summary>
	/// Clears the animation flags, moves the player 240 units back on z at height 15 and zeroes
	/// velocity. It cancels the pending save-me timeout so try-again doesn't appear after a revive,
	/// and grants 3.5 seconds of GameTesting.
	/// </summary>
	public void restoreCartPos()
	{
		SmoothFollowCs.mee.horseDead = false;
		rigidbody.isKinematic = false;
		anim.SetBool("Run", true);
		anim.SetBool("Jump",false);
		anim.SetBool("LeftTurn",false);
		anim.SetBool("RightTurn",false);
		anim.SetBool("Roll",false);
		anim.SetBool("Dead",false);
		
		transform.position = new Vector3(transform.position.x,15,transform.position.z-240);
		StopRun = false ;
		rigidbody.velocity = new Vector3(0,0,0);
		CancelInvoke("notClickedSaveMe");
		GameTesting = true;	
		Invoke("stopGameTesting",3.5f);
	}
	
	public void stopGameTesting()
	{
		GameTesting= false;
	}
	
	IEnumerator restoreGravity()
	{
		yield break;
	}

	/// <summary>
	/// Resets the Timer countdown to 3 seconds. With keys it shows save-me and defers the
	/// end-of-run bookkeeping to notClickedSaveMe after the countdown; without keys it shows ads
	/// and try-again, then saves and displays scores here.
	/// </summary>
	void levelFailPopup()
	{	
		Timer.countDownSeconds = 3;
		Timer.guiTime = 0.0f;
		Timer.restSeconds = 0.0f;
		LoopTrackCs.mee.TryAgainGUI.gameObject.transform.position=new Vector3(0,0,50);
		if(totalKeysOBDAREN > 0)
		{
			LoopTrackCs.mee.saveMeGUI.SetActive(true);
			LoopTrackCs.mee.pauseButton.gameObject.SetActive(false);
			Invoke("notClickedSaveMe",Timer.countDownSeconds);
			return;
		}
		print("in level  fail pop up");
		
		if(!LoopTrackCs.mee.TryAgainGUI.activeSelf)
		{
			if(OBMENOAdsManager.Instance)
			{
				OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_FAIL);
			}
			
			
			Invoke("RequestToLoadAds",0.8f);
			print("in else part");
			LoopTrackCs.mee.help1.gameObject.SetActive(false);
			LoopTrackCs.mee.help2.gameObject.SetActive(false);
			LoopTrackCs.mee.help3.gameObject.SetActive(false);
			LoopTrackCs.mee.TryAgainGUI.SetActive (true);
		}
		LoopTrackCs.mee.pauseButton.gameObject.SetActive (false);
		LoopTrackCs.mee.saveMeGUI.gameObject.SetActive (false);

		
		// Best distance is only ever raised.
		if(PlayerPrefs.GetInt(GameEnums.bestDistanceOBDAREN) < SmoothFollowCs.mee.distanceTraveled)
		{
			PlayerPrefs.SetInt(GameEnums.bestDistanceOBDAREN,SmoothFollowCs.mee.distanceTraveled);
		}
		
		totalcoinsThere = PlayerPrefs.GetInt(GameEnums.totalCoinsOBDAREN);
		// Adds this run's coins to the stored total; coinsCollected then shows the new lifetime
		// total, not the run's count.
		PlayerPrefs.SetInt(GameEnums.totalCoinsOBDAREN,totalcoinsThere + Gui_PlayArea.mee.Coins);
		
		

		
		LoopTrackCs.mee.distanceTravelled.text =	SmoothFollowCs.mee.distanceTraveled.ToString();
		LoopTrackCs.mee.bestDistance.text =			PlayerPrefs.GetInt(GameEnums.bestDistanceOBDAREN).ToString(); 
		LoopTrackCs.mee.coinsCollected.text =		PlayerPrefs.GetInt(GameEnums.totalCoinsOBDAREN).ToString();

		print(" No Keys ");

		
	}
	
	/// <summary>
	/// Shows the level-fail ad if the ads manager exists, then cancels any further pending calls to
	/// itself.
	/// </summary>
	void RequestToLoadAds()
	{
		if(OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		}
		
		CancelInvoke("RequestToLoadAds");
	}
	
	/// <summary>
	/// Runs when the save-me countdown expires without a revive and performs the same try-again, ad
	/// and score-saving steps as the no-key path.
	/// </summary>
	void notClickedSaveMe()
	{
		LoopTrackCs.mee.help1.gameObject.SetActive(false);
		LoopTrackCs.mee.help2.gameObject.SetActive(false);
		LoopTrackCs.mee.help3.gameObject.SetActive(false);
		if(OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_FAIL);
		}
		Invoke("RequestToLoadAds",0.8f);
		
		Timer.countDownSeconds = 3;
		Timer.guiTime = 0.0f;
		Timer.restSeconds = 0.0f;
		print ("in not clicked save me");
		LoopTrackCs.mee.TryAgainGUI.SetActive (true);
		LoopTrackCs.mee.pauseButton.gameObject.SetActive (false);
		LoopTrackCs.mee.saveMeGUI.gameObject.SetActive (false);
		if(PlayerPrefs.GetInt(GameEnums.bestDistanceOBDAREN) < SmoothFollowCs.mee.distanceTraveled)
		{
			
			PlayerPrefs.SetInt(GameEnums.bestDistanceOBDAREN,SmoothFollowCs.mee.distanceTraveled);
			
		}
		
		totalcoinsThere = PlayerPrefs.GetInt(GameEnums.totalCoinsOBDAREN);
		PlayerPrefs.SetInt(GameEnums.totalCoinsOBDAREN,totalcoinsThere + Gui_PlayArea.mee.Coins);
		
		LoopTrackCs.mee.distanceTravelled.text =	SmoothFollowCs.mee.distanceTraveled.ToString();
		LoopTrackCs.mee.bestDistance.text =			PlayerPrefs.GetInt(GameEnums.bestDistanceOBDAREN).ToString(); 
		LoopTrackCs.mee.coinsCollected.text =		PlayerPrefs.GetInt(GameEnums.totalCoinsOBDAREN).ToString();
	}
	
	/// <summary>
	/// Toggles myplayer nTimes with the given on and off durations and always leaves it visible; a
	/// count of zero or less just shows it.
	/// </summary>
	IEnumerator Blink(int nTimes, float timeOn, float timeOff)
	{
		
		while (nTimes > 0)
		{
			myplayer.SetActive(true);
			yield return new WaitForSeconds(timeOn);
			
			myplayer.SetActive(false);
			yield return new WaitForSeconds(timeOff);
			nTimes--;
		}
		
		myplayer.SetActive(true);
	}
	
	IEnumerator SlideDown(float time)
	{
		yield return new WaitForSeconds(time);
		anim.SetBool("Roll",false);
	}
	
	/// <summary>
	/// Clears the animation flags only if still running, so a death during the jump keeps its
	/// animation state.
	/// </summary>
	IEnumerator comeDown(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		if(!StopRun)
		{
			anim.SetBool("Jump",false);
			anim.SetBool("LeftTurn",false);
			anim.SetBool("RightTurn",false);
			anim.SetBool("Roll",false);
			anim.SetBool("Dead",false);
			
		}
		 
	}
	
	
	
	
	/// <summary>
	/// While playlooptrack is set, collected coins make no sound; this clears it after 0.2 seconds.
	/// </summary>
	IEnumerator stoploopsound()
	{
		yield return new WaitForSeconds(0.2f);
		playlooptrack = false;
	}
	
	
	/// <summary>
	/// Each tag test is independent, so one collider is checked against every case.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Coin")
		{
			print("kkkkkkkkkkkkkkkkkk");
			// Deactivating the coin stops it from being counted twice.
			other.gameObject.SetActive(false);
			if(!playlooptrack)
			{
			audio.PlayOneShot(coinClip);
			}
			Gui_PlayArea.gui.Coins++;
		}
		
		// "Obstacle" respects the GameTesting grace period, while "ObstacleNew" is always fatal.
		if(other.tag == "Obstacle")
		{
			if(!GameTesting)
			{
				Fall();
				print("player level fail..................");
			}
		}
		if(other.tag == "ObstacleNew")
		{
			
			
			Fall();
			print("player level fail..................");
			
		}
		// The active check plus deactivation count each key once; the incremented count is written
		// to PlayerPrefs and read back.
		if(other.tag == "lifeKey" && other.gameObject.activeInHierarchy)
		{
			print("Got life Key");
			audio.PlayOneShot(powerClip1);
			other.gameObject.SetActive(false);
			
			PlayerPrefs.SetInt(GameEnums.keysNumber,totalKeysOBDAREN+1);
			totalKeysOBDAREN = PlayerPrefs.GetInt(GameEnums.keysNumber);
			print("keys available are............." + totalKeysOBDAREN );
		}
		// Cancels any pending stopGameTesting from a restore so that timer cannot end the power
		// mode started here.
		if(other.tag == "powerKey"  && other.gameObject.activeInHierarchy)
		{
			audio.PlayOneShot(powerClip1);
			CancelInvoke("stopGameTesting");
			other.gameObject.SetActive(false);
			print("this is poewr key.............");
			SmoothFollowCs.mee.powerModeOn();
			GameTesting = true;
		}
		
		
		if(other.tag == "autoJump" && GameTesting == true)
		{
			Jump();
		}
		
		// Entering the desert zone switches skybox, turns rain on and fog off, selects camera
		// position 2 and rotates the camera over 1.2 seconds; "skyDesertStop" reverses this with
		// position 1.
		if(other.tag =="skyDesert")
		{
			
			
			print("desert theme....................1");
			RenderSettings.skybox = LoopTrackCs.mee.skyDesert;
			LoopTrackCs.mee.rainTrue();
			RenderSettings.fog = false;
			SmoothFollowCs.mee.onlyTopView = false;
			SmoothFollowCs.mee.changeCamPosition = 2;
			iTween.RotateTo(SmoothFollowCs.mee.cam.gameObject,iTween.Hash("x", 0 , "y", 270 , "z", 0 , "time", 1.2f,"delay", 0.01,"easetype", "easeInOutQuint"));
		}
		
		if(other.tag == "skyDesertStop")
		{
			
			
			print("desert theme....................2");
			LoopTrackCs.mee.rainFalse();
			RenderSettings.fog = true;
			RenderSettings.skybox = LoopTrackCs.mee.skyBox1;
			
			SmoothFollowCs.mee.onlyTopView = false;
			SmoothFollowCs.mee.changeCamPosition = 1;
			
			iTween.RotateTo(SmoothFollowCs.mee.cam.gameObject,iTween.Hash("x", 20 , "y", 330.95 , "z", 0 , "time", 1.2f,"delay", 0.01,"easetype", "easeInOutCirc"));
		}
		
		if(other.tag =="snowFallTrigger")
		{
			print("snow can fall now");
			LoopTrackCs.mee.snowTrue();
		
			RenderSettings.skybox = LoopTrackCs.mee.skyIce;
			
		}
		if(other.tag =="snowStopTrigger")
		{
			print("snow can stop now");
			LoopTrackCs.mee.snowFalse();
			
			RenderSettings.skybox = LoopTrackCs.mee.skyBox1;
		}
		// Stopping the named coroutine first restarts the 15-second timer, so an earlier magnet
		// cannot end the new one early.
		if(other.tag == "Magnet")
		{
			audio.PlayOneShot(magnetClip);
			magnetEnabled = true;
			StopCoroutine("magnetDelay");
			StartCoroutine("magnetDelay");
		}
		if(other.gameObject.name == "camNormalTrigger")
		{
			StartCoroutine(getCameraDown());
		}
		
		
		if(other.tag == "Key")
		{
			 PlayerPrefs.SetInt(GameEnums.Keys,PlayerPrefs.GetInt(GameEnums.Keys)+1);
		}
		
		if(other.tag == "SlideObstacle" && !anim.GetBool("Roll"))
		{
			Fall();
		}
		
		// Stores both transforms' positions and the lane index as a checkpoint.
		if(other.tag == "startPoint")
		{
			playerRestore = transform.position;
			playerRestore2 = myplayer.transform.position;
			restoreIndex = currentIndex;
			print(playerRestore2 +"player Start SavePoint");
		}
	}
	
	
	/// <summary>
	/// After 15 seconds turns the magnet off and moves its icon to the origin.
	/// </summary>
	IEnumerator magnetDelay()
	{
		yield return new WaitForSeconds(15);
		magnetEnabled = false;
		SmoothFollowCs.mee.magnetIcon.transform.position = Vector3.zero;
	}
	
	
	
	/// <summary>
	/// A physical collision with an object named "Box005" is fatal unless the booster is enabled.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.name == "Box005" && !boosterEnabled)
		{
		 	audio.clip = fallClip;
			audio.Play();
			Fall();
		}
		
	}
	
	IEnumerator getCameraDown()
	{
		yield return new WaitForSeconds(1.5f);
		SmoothFollowCs.mee.runOnGround = true;
	}
	
	/// <summary>
	/// After 10 seconds ends the booster: restores gravity, clears Fly, resets forward speed to
	/// currentPlayerSpeed and switches the camera to ground mode one second later.
	/// </summary>
	IEnumerator removeBooster()
	{
		yield return new WaitForSeconds(10);
		PlayerVelocity = tempBoosterSpeed;
		boosterEnabled = false;
		rigidbody.useGravity= true;
		
		anim.SetBool("Fly",false);
		PlayerVelocity = currentPlayerSpeed;
		StartCoroutine(changeCamAngle("cam1"));
	}
	
	/// <summary>
	/// After one second, "cam1" sets ground camera mode and "cam2" clears it; any other string
	/// changes nothing.
	/// </summary>
	IEnumerator changeCamAngle(string str)
	{
		yield return new WaitForSeconds(1);
		if( str == "cam1")
		{
			SmoothFollowCs.mee.runOnGround = true;
		}
		else if( str == "cam2")
		{
			SmoothFollowCs.mee.runOnGround = false;
		}
	}
}
