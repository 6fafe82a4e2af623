/*
 * Runs the gameplay scene of an endless runner: it spawns the chosen character, keeps two track
 * groups leapfrogging ahead of the player, picks which theme child is active on each group, and
 * drives the pause, try-again and save-me panels. Start must run before Update, because it finds
 * the GUI textures, instantiates the player and sets the mee reference that tryAgainSoun and the
 * save-me handler use. Each frame, Update compares the player's z with the two groups in
 * TrackGroup2, moves whichever is behind forward by trackLength, raises the player's speed and may
 * move the key and start a cooldown coroutine. It then polls the mouse for presses and releases.
 * Shared fields such as once, canPlaceBooster, randomTheme and the two group flags link these
 * steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class LoopTrackCs : MonoBehaviour {
	/// <summary>
	/// Static, so it keeps its value across scene reloads in the same run; Start uses it to put the
	/// player at playerStartPos only on the first load and at playerPos2 on every later one.
	/// </summary>
	public static bool isStart = true;
	private GUITexture TryAgainReset;
	private GUITexture BestDistance;
	private GUITexture Coins;
	private GUITexture Distance;
	private GUITexture shareOnFb;
	private GUITexture share;
	private GUITexture tryaAgainBoard;
	private GUITexture tryagainTxt;
	private GUITexture TryAgainMore;
	private GUITexture TryAgainHome;
	public GameObject TryAgainGUI;
	private GUITexture coinsTexture;
	private GUITexture distanceTexture;
	public AudioClip PlayAreaSound;
	public AudioClip tryagainSound;

	private GUITexture pauseReset;
	private GUITexture pauseBoard;
	private GUITexture pauseMore;
	private GUITexture pauseHome;
	public GUITexture pauseButton;
	public GameObject pauseGUI;
	private GUITexture saveMeBoard;
	private GUITexture saveMePlay;
	public GUITexture saveLife;
	public GameObject saveMeGUI;

	public Transform Player;

	public static LoopTrackCs looptrackCs;
	public ParticleEmitter waterDrops;

	public void tryAgainSoun () {
		// Reads the clip through mee rather than this, so it depends on Start having set mee; it
		// then replaces the looping play-area music on this object's AudioSource with a single
		// non-looping play at full volume.
		audio.clip = mee.tryagainSound;
		audio.Play ();
		audio.volume = 1f;
		audio.loop = false;
	}



	private float boosterplacedpos;
	public Transform playerPos2;
	public Transform playerStartPos;
	
	private GameObject playerObj;

	public static Transform Aj;
	
	public GUITexture help1;
	public GUITexture help2;
	public GUITexture help3;
	/// <summary>
	/// Set in Start and used as the shared access point by tryAgainSoun and the save-me handler;
	/// looptrackCs is set earlier, in Awake.
	/// </summary>
	public static LoopTrackCs mee;
	public Material skyBox1;
	public Material skyDesert;
	public Material skyIce;
	private int h1Count = 0;
	void Awake () {
		// Music starts in Awake, before Start, looping at 0.3 volume; the save-me handler restores
		// exactly these settings after a revive.
		audio.clip = PlayAreaSound;
		audio.Play ();
		audio.loop = true;
		audio.volume = 0.3f;
		looptrackCs = this;
	}

	/// <summary>
	/// Distance, in z units, before a group's position at which the other group is moved ahead of
	/// it.
	/// </summary>
	private float limitToCreatTrack = 300;
	/// <summary>
	/// Offset added to a group's z when the other group is placed after it, so the two groups sit
	/// end to end.
	/// </summary>
	private float trackLength = 4766f;
	/// <summary>
	/// Shared cooldown gate for magnet and key handling; it is cleared when either one fires and
	/// set again only by callbackmagnet (50 s) or callbackKey (40 s).
	/// </summary>
	private bool canPlaceBooster = true;

	/// <summary>
	/// secondGroupAhead and firstGroupDue form a two-step cycle: the first is set when
	/// TrackGroup2[tnum1] is moved ahead, the second then waits until TrackGroup2[tnum0] can be
	/// moved ahead, and both are cleared together.
	/// </summary>
	private bool secondGroupAhead;
	private bool firstGroupDue;
	private bool bool3 = false;
	public GameObject snowFall;
	public GameObject rainFall;
	private bool track3Bool = false;
	private bool track4Bool = false;
	public Tracks track1;
	public Tracks track2;
	void Start () {
		print ("game play");

		if(OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
		}

		TryAgainReset = GameObject.Find ("TryAgainReset").guiTexture;
		// Each button keeps its current pixel size, passed through HorseSelectionTween.scaledRect,
		// and its inset origin is reset to 0,0.
		TryAgainReset.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, TryAgainReset.pixelInset.width, TryAgainReset.pixelInset.height);
		
		share = GameObject.Find ("shareOnFb").guiTexture;
		share.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, share.pixelInset.width, share.pixelInset.height);
		
		tryaAgainBoard = GameObject.Find ("tryaAgainBoard").guiTexture;
		tryaAgainBoard.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, tryaAgainBoard.pixelInset.width, tryaAgainBoard.pixelInset.height);

		TryAgainMore = GameObject.Find ("TryAgainMore").guiTexture;
		TryAgainMore.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, TryAgainMore.pixelInset.width, TryAgainMore.pixelInset.height);

		TryAgainHome = GameObject.Find ("TryAgainHome").guiTexture;
		TryAgainHome.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, TryAgainHome.pixelInset.width, TryAgainHome.pixelInset.height);
		
		BestDistance = GameObject.Find ("BestDistance").guiTexture;
		BestDistance.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, BestDistance.pixelInset.width, BestDistance.pixelInset.height);
		
		Distance = GameObject.Find ("Distance").guiTexture;
		Distance.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, Distance.pixelInset.width, Distance.pixelInset.height);
		
		Coins = GameObject.Find ("Coins").guiTexture;
		Coins.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, Coins.pixelInset.width, Coins.pixelInset.height);
		
		pauseReset = GameObject.Find ("pauseReset").guiTexture;
		pauseReset.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, pauseReset.pixelInset.width, pauseReset.pixelInset.height);
		
		pauseBoard = GameObject.Find ("pauseBoard").guiTexture;
		pauseBoard.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, pauseBoard.pixelInset.width, pauseBoard.pixelInset.height);

		pauseMore = GameObject.Find ("pauseMore").guiTexture;
		pauseMore.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, pauseMore.pixelInset.width, pauseMore.pixelInset.height);
		
		pauseHome = GameObject.Find ("pauseHome").guiTexture;
		pauseHome.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, pauseHome.pixelInset.width, pauseHome.pixelInset.height);
		
		pauseButton = GameObject.Find ("pauseButton").guiTexture;
		pauseButton.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, pauseButton.pixelInset.width, pauseButton.pixelInset.height);
		
		saveMePlay = GameObject.Find ("saveMePlay").guiTexture;
		saveMePlay.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, saveMePlay.pixelInset.width, saveMePlay.pixelInset.height);

		coinsTexture = GameObject.Find ("coinsTexture").guiTexture;
		// Sizes the icon from a 1280-wide reference layout; see buttoncalculations for how
		// ydashval and zval make the result scale with Screen.width.
		buttoncalculations (coinsTexture.pixelInset.width, coinsTexture.pixelInset.height, 1280, 480);
		coinsTexture.pixelInset = new Rect (0f, 0f,Screen.width/ydashval,Screen.width/zval);

		distanceTexture = GameObject.Find ("distanceTexture").guiTexture;
		buttoncalculations (distanceTexture.pixelInset.width, distanceTexture.pixelInset.height, 1280, 480);
		distanceTexture.pixelInset = new Rect (0f, 0f, Screen.width/ydashval, Screen.width/zval);

		saveMeBoard = GameObject.Find ("saveMeBoard").guiTexture;
		saveMeBoard.pixelInset = HorseSelectionTween.scaledRect (0f, 0f, saveMeBoard.pixelInset.width, saveMeBoard.pixelInset.height);
		mee = this;
		snowFall.SetActive(false);
			// Three x lanes; ResetObstacles indexes this with Random.Range(0,3), so it needs at
			// least three entries.
			coinPos = new int[3] {10, 0, -10};
		// The help images are sized from Screen.width only, so their aspect ratio stays fixed on
		// every screen.
		help1.pixelInset = new Rect (0f, 0f, (Screen.width / 4.2f), (Screen.width / 3));
		help2.pixelInset = new Rect (0f, 0f, (Screen.width / 3), (Screen.width / 4.2f));
		help3.pixelInset = new Rect (0f, 0f, (Screen.width / 3), (Screen.width / 4.2f));
				
		// Resource name of the selected character; null or empty falls back to a default prefab
		// name, which Resources.Load must be able to find or Instantiate gets nothing to clone.
		ChartoLoad = characterSelTween.charSelected;

		if (ChartoLoad == null || ChartoLoad == "")  {
			ChartoLoad = "TempleCastleRun3DChar";
		}

		playerObj = Instantiate (Resources.Load (ChartoLoad)) as GameObject;

		Player = playerObj.transform;
		Player.name = "Player";
		// Aj is static, so it holds this scene's "AJ" transform for other scripts until the next
		// load replaces it.
		Aj = GameObject.Find ("AJ").transform;
		bool3 = true;
		
		playerPos2 = GameObject.Find ("PlayerPos2").transform;
		playerStartPos = GameObject.Find ("PlayerStartPos").transform;
		
		// The pref is created only when missing, so "true" marks a first launch; it is set to
		// "false" once the help sequence has been started, so the tutorial plays once per install.
		if (!PlayerPrefs.HasKey (GameEnums.IsAppStart)) {
			PlayerPrefs.SetString (GameEnums.IsAppStart, "true");
		}
		
		if (isStart) { 
			Player.position = playerStartPos.position;
			isStart = false;
			print ("Runner position" + Player.position);
			if (PlayerPrefs.GetString (GameEnums.IsAppStart) == "true") {	
				iTween.FadeTo (help1.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 0.5, "easetype", "easeincubic"));
				// Starts the tutorial chain: iTween calls moveComplete by name on this object when
				// the move ends, so renaming any of the moveComplete methods breaks the chain
				// silently.
				iTween.MoveTo (help1.gameObject, iTween.Hash ("y", 0.65, "time", 0.7, "delay", 1, "onComplete", "moveComplete", "onCompleteTarget", this.gameObject));

				PlayerPrefs.SetString (GameEnums.IsAppStart, "false");
			}
		} else {
			Player.position = playerPos2.position;
			print ("in else runner position" + Player.position );
		}
		once = true;
		// Random.Range with ints excludes the upper bound, so this yields 3 or 4, and randomTheme
		// here is 0 to 4, one of the five themes.
		RandomTrackChangeCount = Random.Range (3, 5);
		randomTheme = Random.Range (0, totalTracks);
		// Both groups start with the same theme, because randomTheme is not redrawn between these
		// two calls.
		restOfThemes (track1.themes);
		restOfThemes (track2.themes);

		TryAgainGUI.gameObject.SetActive (false);
		pauseGUI.gameObject.SetActive (false);
		saveMeGUI.gameObject.SetActive (false);
	
		// Integer division, so a 1280-wide screen gives font size 32.
		bestDistance.fontSize = Screen.width/40;
		coinsCollected.fontSize = Screen.width/40;
		distanceTravelled.fontSize = Screen.width/40;
		totalKeysAva.fontSize = Screen.width/40;		
	}

	/// <summary>
	/// Snaps help1 back to y 0.5 and hides it at once; the move's completion then calls
	/// moveComplete2, which decides what plays next.
	/// </summary>
	void moveComplete () {
		iTween.MoveTo (help1.gameObject, iTween.Hash ("y", 0.5, "time", 0.1, "delay", 0,"onComplete", "moveComplete2", "onCompleteTarget", this.gameObject));
		iTween.FadeTo (help1.gameObject, iTween.Hash ("alpha", 0, "time", 0, "delay", 0, "easetype", "easeincubic"));
	}
	void moveComplete2 () {
		// Traced through the chain: counts 1 and 2 replay help1, 3 and 4 show help2, 5 and 6 show
		// help3, and from 7 on nothing is started, which ends the tutorial. So help1 plays three
		// times in all, help2 and help3 twice each.
		h1Count++;
		if (h1Count < 3) {
			iTween.FadeTo (help1.gameObject, iTween.Hash ("alpha", 1, "time", 0, "delay", 0, "easetype", "easeincubic"));
			iTween.MoveTo (help1.gameObject, iTween.Hash ("y", 0.65, "time", 0.7, "delay", 0, "onComplete", "moveComplete", "onCompleteTarget", this.gameObject));
		}
		else if (h1Count>=3 && h1Count<5) {
			iTween.FadeTo (help2.gameObject, iTween.Hash ("alpha", 1, "time", 0.1, "delay", 0, "easetype", "easeincubic"));
			iTween.MoveTo (help2.gameObject, iTween.Hash ("x", 0, "time", 1, "delay", 0, "onComplete", "moveComplete3", "onCompleteTarget", this.gameObject));
		}
		else if (h1Count>=5 && h1Count<7) {
			iTween.FadeTo (help3.gameObject, iTween.Hash ("alpha", 1, "time", 0.1, "delay", 0, "easetype", "easeincubic"));
			iTween.MoveTo (help3.gameObject, iTween.Hash ("x", 0.6, "time", 1, "delay", 0, "onComplete", "moveComplete4", "onCompleteTarget", this.gameObject));
		}
	}
	/// <summary>
	/// Hides help2 and parks it at x 0.2, then returns to moveComplete2 so the count advances;
	/// moveComplete4 does the same for help3 at x 0.5.
	/// </summary>
	void moveComplete3 () {
		iTween.FadeTo (help2.gameObject, iTween.Hash ("alpha", 0, "time", 0, "delay", 0, "easetype", "easeincubic"));
		iTween.MoveTo (help2.gameObject, iTween.Hash ("x", 0.2, "time", 0.1, "delay", 0,"onComplete", "moveComplete2", "onCompleteTarget", this.gameObject));
	}
	
	void moveComplete4 () {
		iTween.FadeTo (help3.gameObject, iTween.Hash ("alpha", 0, "time", 0, "delay", 0, "easetype", "easeincubic"));
		iTween.MoveTo (help3.gameObject, iTween.Hash ("x", 0.5, "time", 0.1, "delay", 0,"onComplete", "moveComplete2", "onCompleteTarget", this.gameObject));
	}

	/// <summary>
	/// Draws from num1 up to but not including num2 and keeps redrawing until the value is not in
	/// usedValues, then returns the first such value.
	/// </summary>
	private int RandNoRepeat (int num1, int num2) {
		var num = Random.Range (num1, num2);
		while (usedValues.Contains (num)) {
			num = Random.Range (num1, num2);
			continue;
		}

		return num;
	}
	
	private List<int> usedValues = new List<int>();

	private int tnum0 = 0;
	/// <summary>
	/// The two leapfrogging track groups; tnum0 and tnum1 are fixed at 0 and 1, so this array needs
	/// exactly these two entries.
	/// </summary>
	public GameObject[] TrackGroup2 = new GameObject[2];
	private int tnum1 = 1;

	private int buildDistance = 100;
	public GameObject[] ObstacleSet;
	private string ChartoLoad = string.Empty;
	private float Speed = 0.5f;
	public int[] coinPos;
	public GameObject[] coinSet;
	public GameObject booster;
	public GameObject magnet;
	public GameObject Key;
	
	private int RandomPlace;
	private int RandomTrackChangeCount;
	private int TempIncNumb;
	private int TempIncNumb2;
	public float PlayerXpos;
	private int randomTheme;
	private int randomKeyPower;
	/// <summary>
	/// Upper bound, exclusive, for theme draws in Update: themes 0 to 2 at first, widened to
	/// totalTracks (0 to 4) once PlayerXpos passes 2000.
	/// </summary>
	private int MaxRandomRange = 3;
	private int MinRandomRange = 0;
	private int totalTracks = 5;
	private int R;

	private GUIStyle myStyle = new GUIStyle ();
		public GUIText distanceTravelled;
		public GUIText coinsCollected;
		public GUIText bestDistance;
		public GUIText totalKeysAva;
		public int randonThCheck = 0;


		public bool Is_Pause = false;

	// Update is called once per frame
	void Update () {

						// Despite its name this is the player's z shifted back by 150, and every
						// track and pickup comparison below uses it.
						PlayerXpos = Player.transform.position.z - 150;
			   
								if (!secondGroupAhead) {
				
										// Example: with TrackGroup2[0] at z 1000, this fires once
										// the player's z reaches 850 (PlayerXpos 700 = 1000 -
										// 300), and TrackGroup2[1] is placed at z 5766.
										if (PlayerXpos >= TrackGroup2 [tnum0].transform.position.z - limitToCreatTrack) {
											TrackGroup2 [tnum1].transform.position = new Vector3 (TrackGroup2 [tnum0].transform.position.x, TrackGroup2 [tnum0].transform.position.y, TrackGroup2 [tnum0].transform.position.z + trackLength );
											print ("TrackGroup2[tnum1] Rotation" + TrackGroup2 [tnum1].transform.rotation);
											print ("TrackGroup2[tnum1] Rotation After" + TrackGroup2 [tnum1].transform.rotation);
						secondGroupAhead = true;
												firstGroupDue = true;
						once = true;
												// Every swap adds 1 to PlayerVelocity and 0.01 to
												// the animation speed, so the run speeds up once per
												// track length; this branch first checks that the
												// player instance exists.
												if (PlyerMStright.playerStraight) {
													PlyerMStright.playerStraight.PlayerVelocity += 1;
													PlyerMStright.playerStraight.anim.speed += 0.01f;
												}

												TempIncNumb++;
												// Reuses the theme drawn at the previous group-0
												// swap, or in Start, so group 1 takes the theme
												// group 0 was given last.
												restOfThemes (track2.themes);
												TempIncNumb = 0;

					}
				}
		
		
								
								if (firstGroupDue) {
										
					// Continuing the example, group 1 at 5766 triggers this once the player's z
					// reaches 5616, and group 0 jumps to 10532; the cycle then restarts from the
					// first branch.
					if (PlayerXpos >= TrackGroup2 [tnum1].transform.position.z - limitToCreatTrack) {
											TrackGroup2 [tnum0].transform.position = new Vector3 (TrackGroup2 [tnum1].transform.position.x, TrackGroup2 [tnum1].transform.position.y, TrackGroup2 [tnum1].transform.position.z + trackLength );
											print ("TrackGroup2[tnum0] Rotation After" + TrackGroup2 [tnum0].transform.rotation);
											      firstGroupDue = false;
											      secondGroupAhead = false;
											      once = true;
											      // Unlike the first branch, this one accesses
											      // PlyerMStright.playerStraight without checking it
											      // first.
											      PlyerMStright.playerStraight.PlayerVelocity += 1;

													PlyerMStright.playerStraight.anim.speed += 0.01f;
											      TempIncNumb2++;
												  print ("track is adding now...........");
												  randomTheme = Random.Range (MinRandomRange,MaxRandomRange);
												  print ("........................." +randomTheme);
												  R = randomTheme;
												// Widening happens only on a group-0 swap after
												// PlayerXpos exceeds 2000, and the if keeps
												// MaxRandomRange from being set again once it equals
												// totalTracks.
												if (PlayerXpos > 2000) {
												print ("-------- NOw increase MaxTracks" + SmoothFollowCs.mee.distanceTraveled);
														
														if (MaxRandomRange < totalTracks) {
															MaxRandomRange = totalTracks;								
															
													}	
												}
												restOfThemes (track1.themes);
												TempIncNumb2 = 0;
					// Magnet and key checks run only on the frame group 0 is moved, and they share
					// canPlaceBooster, so at most one of them fires per cooldown; if both
					// positions are passed, the magnet wins.
					if (PlayerXpos > magnet.transform.position.z) {
						if (canPlaceBooster) {
						canPlaceBooster = false;
							RandomPlace = Random.Range (0,3);
							lenght = Random.Range (500, 1000);
							Booster.checkRayCast = true;
							// Coroutines started by name must match a method name exactly;
							// WaitForSeconds uses scaled time, so a pause with timeScale 0 also
							// stalls the cooldown.
							StartCoroutine ("callbackmagnet");
						}
					}
					if (PlayerXpos > Key.transform.position.z) {
						if (canPlaceBooster) {
							canPlaceBooster = false;		
						RandomPlace = Random.Range (0,3);
						lenght = Random.Range (500, 1000);
							// Moves the key to the spot for the newly drawn theme on track2, so
							// keyPlaces must have an entry for every theme index randomTheme can
							// take.
							Key.transform.position = track2.keyPlaces[randomTheme].position;
						Booster.checkRayCast = true;
						StartCoroutine ("callbackKey");
						}
					}					
		}
	}
	// Unity calls Update even while Time.timeScale is 0, so these polls keep the pause menu
	// working while the game is paused.
	buttonClickFunDown(Input.mousePosition);
	buttonClickFun(Input.mousePosition);
	}
	/// <summary>
	/// Handles the mouse-down frame: most buttons only shrink as press feedback and act on release
	/// in buttonClickFun, but save-me and more-games act here on the press.
	/// </summary>
	void buttonClickFunDown (Vector2 position) {
		if (Input.GetMouseButtonDown (0)) {
			
			// The pause button reacts only when neither the pause panel nor the try-again panel is
			// showing.
			if (pauseButton.GetScreenRect ().Contains (position) && !pauseGUI.gameObject.activeInHierarchy && !TryAgainGUI.activeInHierarchy) {
				iTween.ScaleTo (pauseButton.gameObject, iTween.Hash ("x", -0.01, "y", -0.01, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));

			} 
			if (TryAgainHome.GetScreenRect ().Contains (position) && TryAgainGUI.gameObject.activeInHierarchy) {
				iTween.ScaleTo (TryAgainHome.gameObject, iTween.Hash ("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));	
			} 
			if (TryAgainReset.GetScreenRect ().Contains (position) && TryAgainGUI.gameObject.activeInHierarchy) {
				iTween.ScaleTo (TryAgainReset.gameObject, iTween.Hash ("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));	
			}
			if (pauseHome.GetScreenRect ().Contains (position) && pauseGUI.gameObject.activeInHierarchy) {
				iTween.ScaleTo (pauseHome.gameObject, iTween.Hash ("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));	
			}
			if (pauseReset.GetScreenRect ().Contains (position) && pauseGUI.gameObject.activeInHierarchy) {
						iTween.ScaleTo (pauseReset.gameObject, iTween.Hash ("x", -0.02, "y", -0.03, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));	
			}
			if (saveMePlay.GetScreenRect ().Contains (position) && saveMeGUI.gameObject.activeInHierarchy) {
				// Revives the player: clears the die animation flag, spends one key and saves the
				// new count to PlayerPrefs, restores the cart position, hides the save-me and
				// try-again panels and brings back the pause button.
				PlyerMStright.SharedInstance.anim.SetBool ("Die",false);
				print ("saved me............");
				mee.TryAgainGUI.gameObject.transform.position = new Vector3 (100, 0, 50);
				PlyerMStright.totalKeysOBDAREN -= 1;
				PlayerPrefs.SetInt (GameEnums.keysNumber, PlyerMStright.totalKeysOBDAREN);

				PlyerMStright.mee.restoreCartPos ();
				mee.saveMeGUI.SetActive (false);
				mee.pauseButton.gameObject.SetActive (true); 
				mee.TryAgainGUI.gameObject.SetActive (false);
				SmoothFollowCs.mee.firstLightAngle ();


				// Restores the looping play-area music with the same settings as in Awake, undoing
				// tryAgainSoun.
				audio.clip = PlayAreaSound;
				audio.Play ();
				audio.loop = true;
				audio.volume = 0.3f;
			}


			if (TryAgainMore.GetScreenRect ().Contains (position) && TryAgainGUI.gameObject.activeInHierarchy) {
				print ("Try Again More games");
				if (OBMENOAdsManager.Instance) {
					OBMENOAdsManager.Instance.ShowMoreGames ();
				}
			}
		}
	}
	/// <summary>
	/// Handles the mouse-up frame: the button under the pointer acts only if its panel is active,
	/// and afterwards the five pressable buttons are scaled back to 0 offset so press feedback ends
	/// even when the release lands elsewhere.
	/// </summary>
	void buttonClickFun (Vector2 position) {
		if (Input.GetMouseButtonUp (0)) {
			if (TryAgainHome.GetScreenRect ().Contains (position) && TryAgainGUI.gameObject.activeInHierarchy) {
				print ("home Page");
				// Scene changes go through LoadingScene, which reads the static Loading.levelName
				// to know what to load next.
				Loading.levelName = "HorseSelection";
				Application.LoadLevel ("LoadingScene");
			} 
			if (TryAgainReset.GetScreenRect ().Contains (position) && TryAgainGUI.gameObject.activeInHierarchy) {
				print ("reset Button");
				// timeScale is reset before reloading, since a static value like timeScale would
				// otherwise carry a paused or slowed state into the new scene.
				Time.timeScale = 1f;
				Loading.levelName = "Game";
				Application.LoadLevel ("LoadingScene");
			}
			if (pauseHome.GetScreenRect ().Contains (position) && pauseGUI.gameObject.activeInHierarchy) {
				print ("home Page in pause");
				AudioListener.volume = 1;
				Time.timeScale = 1f;
				Loading.levelName = "HorseSelection";
				Application.LoadLevel ("LoadingScene");
			}
			// Despite its name this button resumes play: it hides the pause panel and restores
			// volume and timeScale without reloading.
			if (pauseReset.GetScreenRect ().Contains (position) && pauseGUI.gameObject.activeInHierarchy) {
				AudioListener.volume = 1;
				pauseGUI.gameObject.SetActive (false); 
				pauseButton.gameObject.SetActive (true);
				Time.timeScale = 1f;
			}
			// Pausing mutes everything through AudioListener.volume and stops scaled time; the
			// pause home and resume handlers both set volume back to 1.
			if (pauseButton.GetScreenRect ().Contains (position) && !pauseGUI.gameObject.activeInHierarchy && !TryAgainGUI.activeInHierarchy) {
				Is_Pause = true;
				AudioListener.volume = 0;
				Time.timeScale = 0;
				pauseGUI.gameObject.SetActive (true); 
				pauseButton.gameObject.SetActive (false);
				print ("pauseButton Button");
			}
			if (pauseMore.GetScreenRect().Contains(position) && pauseGUI.gameObject.activeInHierarchy){
				if (OBMENOAdsManager.Instance) {
					OBMENOAdsManager.Instance.ShowMoreGames ();
				}
				print ("Pause MenuMoreGames");
				
			}
			// The share button is checked only against the pause panel, not against the try-again
			// panel.
			if (share.GetScreenRect ().Contains (position) && !pauseGUI.gameObject.activeInHierarchy) {
				
				if (OBMENOAdsManager.Instance) {
					OBMENOAdsManager.Instance.Share ();
				}
				print ("shareOnFb Button");
			}
			iTween.ScaleTo (TryAgainHome.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo (TryAgainReset.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo (pauseHome.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo (pauseReset.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			iTween.ScaleTo (pauseButton.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
		}
	}


	/// <summary>
	/// Reopens the shared placement gate 40 s of scaled time after a key was placed.
	/// </summary>
	IEnumerator callbackKey () {
		yield return new WaitForSeconds (40f);
		canPlaceBooster = true;
	}	
	
	/// <summary>
	/// Public switches for the rain and snow effect objects; Start turns snow off, while rain keeps
	/// the state it has in the scene.
	/// </summary>
	public void rainFalse () {
			rainFall.SetActive (false);	
	}

	public void rainTrue () {
		rainFall.SetActive (true);	
	}

	public void snowFalse () {
		snowFall.SetActive (false);	
	}
	
	public void snowTrue () {
		snowFall.SetActive (true);	
	}
	
	/// <summary>
	/// Reopens the shared placement gate 50 s of scaled time after the magnet branch fired.
	/// </summary>
	IEnumerator callbackmagnet () {
		yield return new WaitForSeconds (50f);
		canPlaceBooster = true;
	}
	
	/// <summary>
	/// Uses the field randomTheme, not a parameter: for 0 to 4 it activates the child with that
	/// index and deactivates the others; for 5 to 7 it deactivates all five; any other value leaves
	/// them unchanged. gm needs at least five entries.
	/// </summary>
	private void restOfThemes (GameObject[] gm) {
		print ("change theme to" + randomTheme);
		switch (randomTheme) {
		case 0:
			if(!gm[0].activeInHierarchy)
			{
				gm[0].SetActive(true);
			}
			if(gm[1].activeInHierarchy)
			{
				gm[1].SetActive(false);
			}
			if(gm[2].activeInHierarchy)
			{
				gm[2].SetActive(false);
			}
			if(gm[2].activeInHierarchy)
			{
				gm[2].SetActive(false);
			}
			if(gm[3].activeInHierarchy)
			{
				gm[3].SetActive(false);
			}
			if(gm[4].activeInHierarchy)
			{
				gm[4].SetActive(false);
			}
			
			break;
		case 1:
			if(gm[0].activeInHierarchy)
			{
				gm[0].SetActive(false);
			}
			if(!gm[1].activeInHierarchy)
			{
				gm[1].SetActive(true);
			}
			if(gm[2].activeInHierarchy)
			{
				gm[2].SetActive(false);
			}
			if(gm[2].activeInHierarchy)
			{
				gm[2].SetActive(false);
			}
			if(gm[3].activeInHierarchy)
			{
				gm[3].SetActive(false);
			}
			if(gm[4].activeInHierarchy)
			{
				gm[4].SetActive(false);
			}
			break;
		case 2:
			if(gm[0].activeInHierarchy)
			{
				gm[0].SetActive(false);
			}
			if(gm[1].activeInHierarchy)
			{
				gm[1].SetActive(false);
			}
			if(!gm[2].activeInHierarchy)
			{
				gm[2].SetActive(true);
			}
			if(gm[3].activeInHierarchy)
			{
				gm[3].SetActive(false);
			}
			if(gm[4].activeInHierarchy)
			{
				gm[4].SetActive(false);
			}
			break;
		case 3:
			if(gm[0].activeInHierarchy)
			{
				gm[0].SetActive(false);
			}
			if(gm[1].activeInHierarchy)
			{
				gm[1].SetActive(false);
			}
			if(gm[2].activeInHierarchy)
			{
				gm[2].SetActive(false);
			}
			if(!gm[3].activeInHierarchy)
			{
				gm[3].SetActive(true);
			}
			if(gm[4].activeInHierarchy)
			{
				gm[4].SetActive(false);
			}
			break;
		case 4:
			if(gm[0].activeInHierarchy)
			{
				gm[0].SetActive(false);
			}
			if(gm[1].activeInHierarchy)
			{
				gm[1].SetActive(false);
			}
			if(gm[2].activeInHierarchy)
			{
				gm[2].SetActive(false);
			}
			if(gm[3].activeInHierarchy)
			{
				gm[3].SetActive(false);
			}
			if(!gm[4].activeInHierarchy)
			{
				gm[4].SetActive(true);
			}
			break;
			case 5:
			if(gm[0].activeInHierarchy)
			{
				gm[0].SetActive(false);
			}
			if(gm[1].activeInHierarchy)
			{
				gm[1].SetActive(false);
			}
			if(gm[2].activeInHierarchy)
			{
				gm[2].SetActive(false);
			}
			if(gm[3].activeInHierarchy)
			{
				gm[3].SetActive(false);
			}
			if(gm[4].activeInHierarchy)
			{
				gm[4].SetActive(false);
			}
			break;
		case 6:
			if(gm[0].activeInHierarchy)
			{
				gm[0].SetActive(false);
			}
			if(gm[1].activeInHierarchy)
			{
				gm[1].SetActive(false);
			}
			if(gm[2].activeInHierarchy)
			{
				gm[2].SetActive(false);
			}
			if(gm[3].activeInHierarchy)
			{
				gm[3].SetActive(false);
			}
			if(gm[4].activeInHierarchy)
			{
				gm[4].SetActive(false);
			}
			break;
			case 7:
			if(gm[0].activeInHierarchy)
			{
				gm[0].SetActive(false);
			}
			if(gm[1].activeInHierarchy)
			{
				gm[1].SetActive(false);
			}
			if(gm[2].activeInHierarchy)
			{
				gm[2].SetActive(false);
			}
			if(gm[3].activeInHierarchy)
			{
				gm[3].SetActive(false);
			}
			if(gm[4].activeInHierarchy)
			{
				gm[4].SetActive(false);
			}
			break;
		}
	}

	private void DisableAlltrcks () {
	}
	
	/// <summary>
	/// Only while once is true, moves every child of obsGroup to a random lane from coinPos,
	/// keeping its y and z; once is then cleared, so later calls do nothing until a group swap or
	/// Start sets it again.
	/// </summary>
	void ResetObstacles (GameObject obsGroup) {
		if (once) {
			for (int i = 0; i < obsGroup.transform.GetChildCount(); i++) {
				RandomPlace = Random.Range (0,3);
				int rnadNoUsed = RandNoRepeat (0, obsGroup.transform.GetChildCount());
				float childsLength = Random.Range (obsGroup.transform.GetChild (i).transform.position.z + 100, obsGroup.transform.GetChild (i).transform.position.z + 200);
				obsGroup.transform.GetChild (i).transform.position = new Vector3 (coinPos [RandomPlace], obsGroup.transform.GetChild (i).transform.position.y, obsGroup.transform.GetChild (i).transform.position.z);
			}
		}
		once = false;
	}
	public float lenght;
	public float lenght2;
	private bool once = false;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	
	/// <summary>
	/// These four helpers each write one shared field, and buttoncalculations must call them in its
	/// order, because ydashfun reads xdashval and zfun reads xval and ydashval.
	/// </summary>
	void xfun (float buttonwidth, float buttonheight) {
		xval = buttonwidth / buttonheight; 
	}

	void xdashfun (float buttonwidth, float pageres, float minscreen) {
		xdashval = (buttonwidth * minscreen) / pageres;
	}

	void ydashfun (float minscreen, float xdashval) {
		ydashval = minscreen / xdashval;
	}

	void zfun () {
		zval = xval * ydashval;

	}

	/// <summary>
	/// The result reduces to ydashval = pageres / buttonwidth and zval = pageres / buttonheight.
	/// Example: a 64x32 icon with pageres 1280 gives 20 and 40, so on a 1920-wide screen Start
	/// sizes it 96x48, the same share of the width as in the 1280 layout.
	/// </summary>
	void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen) {
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}

	/// <summary>
	/// Serializable so the Inspector can fill it; themes is indexed by theme number and switched by
	/// restOfThemes, and keyPlaces is indexed by the same number when the key is moved.
	/// </summary>
	[System.Serializable]
	public class Tracks {
		public GameObject[] themes;
		public Transform[] boosterPlaces;
		public Transform[] keyPlaces;
	}
}
