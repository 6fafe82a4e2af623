/*
 * Runs the rider picker. A press raycasts into the scene and acts on the name of the object it
 * hits, and a horizontal swipe between press and release steps the selected index. Each frame this
 * object eases toward place[index], and the play-or-buy button changes texture by comparing index
 * with the saved unlocked count. Pressing that button for an unlocked rider deducts coins, saves
 * the count, stores the rider name in charSelected and loads the loading scene with Game as the
 * next level. Next and Prev slide the character row with iTween, and Home returns to the menu.
 */
using UnityEngine;


public class characterSelTween : MonoBehaviour 
{
	public float FadeTime =0.5f;
	/// <summary>
	/// Selected rider slot, 0 to 6; it is static and reset to 0 in Start.
	/// </summary>
	public static int index;
	public Transform[] place;
	public Material[] levels;
	float scalingObj = 1.5f;
	public float speed;
	RaycastHit hit = new RaycastHit();
	Ray ray;
	private Vector2 firstPressPos, secondPressPos, currentSwipe;
	private GUITexture[] allChildren;
	private float screenWidth,screenHight;
    public GUITexture home;
	public GUITexture bggg;
	public GameObject playOrBuy;
	Texture2D playTexture,buyTexture;
	public GameObject[] MainChars, priceArray, titleArray;
	GUIText TotalCoins;
	private float increase = 1;
	int totallevels = 5;
	public static characterSelTween mee;
	/// <summary>
	/// Being static, the chosen rider name outlives the scene load that follows a pick.
	/// </summary>
	public static string charSelected = string.Empty;
	public GameObject nxtButton, CharGroup;
	/// <summary>
	/// Steps taken by Next and Prev, kept between 0 and totallevels-1, which is 4.
	/// </summary>
	private int clickCount;
	/// <summary>
	/// The slot last enlarged on a release, shrunk again on the next one.
	/// </summary>
	private int shownIndex;
	// Use this for initialization
	void Start () 
	{
		mee = this;
		index = 0;
		speed = 5.0f;
		playTexture = Resources.Load("PlayButton") as Texture2D; 
		buyTexture = Resources.Load("BuyButton") as Texture2D;
		playOrBuy = GameObject.Find("playOrBuys");
		playOrBuy.transform.renderer.material.mainTexture = buyTexture;
		TotalCoins = GameObject.Find("TotalCoins").guiText;
		TotalCoins.fontSize =Screen.width/18;
		TotalCoins.text = string.Empty+PlayerPrefs.GetInt(GameEnums.Coins);
		home.pixelInset = new Rect(0,0,Screen.width/10,Screen.width/10);
		// Slot 1's price and title start hidden; after a swipe only the centred slot's are shown.
		priceArray[1].SetActive(false);
		titleArray[1].SetActive(false);
   }

	// Update is called once per frame
	void Update () 
	{
		Swipe();
		// Subtracting (0,0,-3) puts the goal 3 units further along z than place[index]; place
		// needs an entry for every index up to 6.
		this.transform.position = Vector3.Lerp(transform.position,place[index].position-new Vector3(0,0,-3),(speed*Time.deltaTime));
	}
	public void checkCharacterLocks(int checkLock)
	{
		// Index 0 shows play even on a fresh save, since a missing key reads as 0. With 2 riders
		// unlocked, slots 0 to 2 show play and slots 3 and up show buy.
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>=checkLock)
		{
			playOrBuy.transform.renderer.material.mainTexture = playTexture;
		}
		else
		{
			playOrBuy.transform.renderer.material.mainTexture = buyTexture;
		}

	}
	public void Swipe () 
	{
		if (Input.GetMouseButtonDown (0))
		{
			firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) 
			{
				print(index+" hit.transform.name "+hit.transform.name);
				print("chars"+PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars));
				// Each rider branch below needs the saved unlocked count to reach its index. It
				// then subtracts that slot's price from the saved coins and saves the index as the
				// count.
				if (hit.transform.name == "playOrBuys")
				{
					if(index==0)
					{
						charSelected = "Player1";
						Loading.levelName = "Game";
						Application.LoadLevel("LoadingScene");
						print("add Player1"+index);
					}
					// For example, with 1 rider unlocked and 30000 coins, slot 1 leaves 20000
					// coins and starts the game as Player2.
					if(index==1 && PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>=1)
					{
						PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins)-10000);
						PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars,1);
						charSelected = "Player2";
						print("add Player2"+index);
						Loading.levelName = "Game";
						Application.LoadLevel("LoadingScene");
					}
					else
					{
					}
					if(index==2 && PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>=2)
					{
						PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins)-25000);
						PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars,2);
						charSelected = "Player3";
						print("add Player3"+index);
						Loading.levelName = "Game";
						Application.LoadLevel("LoadingScene");
					}
					else
					{
					}
					if(index==3 && PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>=3)
					{
						PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins)-50000);
						PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars,3);
						charSelected = "Player4";
						print("add Player3"+index);
						Loading.levelName = "Game";
						Application.LoadLevel("LoadingScene");
					}
					else
					{
					}
					if(index==4 && PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>=4)
					{
						PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins)-100000);
						PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars,4);
						charSelected = "Player5";
						print("add Player3"+index);
						Loading.levelName = "Game";
						Application.LoadLevel("LoadingScene");
					}
					else
					{
					}
					if(index==5 && PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>=5)
					{
						PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins)-200000);
						PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars,5);
						charSelected = "Player6";
						print("add Player3"+index);
						Loading.levelName = "Game";
						Application.LoadLevel("LoadingScene");
					}
					else
					{
					}
					if(index==6 && PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>=6)
					{
						PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins)-300000);
						PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars,6);
						charSelected = "Player7";
						Loading.levelName = "Game";
						Application.LoadLevel("LoadingScene");
					}
					else
					{
					}
					if(index==7 && PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars)>=7)
					{
						PlayerPrefs.SetInt(GameEnums.Coins,PlayerPrefs.GetInt(GameEnums.Coins)-500000);
						PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars,7);
						charSelected = "Player7";
						Loading.levelName = "Game";
						Application.LoadLevel("LoadingScene");
					}
					else
					{
					}

				}
				if (hit.transform.name == "home")
				{
					Application.LoadLevel("Menu");
				}
				// Next moves the row left by increase per step: with increase 1, steps 1 to 4 give
				// x = -1 to -4. A row sitting at exactly 0 resets the count to 1 first.
				if(clickCount < totallevels-1 && hit.transform.name == "Nxt")
				{
					clickCount++;
					if(CharGroup.transform.position.x == 0)
						clickCount = 1;
					if(CharGroup.transform.position.x != -300)
						iTween.MoveTo(CharGroup,iTween.Hash("x",clickCount*-increase,"time",0.1));
						
				}
				// Prev does nothing once the row is at x 0. Dropping to step 0 tweens straight to
				// 0; otherwise the row moves right by increase from where it is now.
				if(clickCount > 0 && hit.transform.name == "Prev")
				{
					if(CharGroup.transform.position.x != 0)
					{
						clickCount--;
						if(clickCount < 1) {
							
							iTween.MoveTo(CharGroup,iTween.Hash("x",clickCount*increase,"time",0.1));

						} else {
							iTween.MoveTo(CharGroup,iTween.Hash("x",CharGroup.transform.position.x+increase,"time",0.1));
						}
				}
				}
				// Tapping a rider jumps straight to its slot, with Ch1 to Ch7 giving 0 to 6.
				if(hit.transform.name =="Ch1")
				{
					print("ch1");
					index =0;
				}
				if(hit.transform.name =="Ch2")
				{
					index =1;
				}
				if(hit.transform.name =="Ch3")
				{
					index =2;
				}
				if(hit.transform.name =="Ch4")
				{
					index =3;
				}
				if(hit.transform.name =="Ch5")
				{
					index =4;
				}
				if(hit.transform.name =="Ch6")
				{
					index =5;
				}
				if(hit.transform.name =="Ch7")
				{
					index =6;
				}
				if(hit.transform.name =="StoreButton")
				{
					Application.LoadLevel("StorePage");
				}
			}
			// Runs on every press, hit or not, so touching the home GUITexture also loads the
			// menu.
			MovementControl(Input.mousePosition);
		}
		if (Input.GetMouseButtonUp (0))
		{
			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			// Vector from press to release, normalized so only its direction counts; a tap with no
			// movement stays zero and changes nothing.
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			currentSwipe.Normalize();


			// A normalized y within ±0.5 means the swipe is within 30 degrees of horizontal. For
			// example, (-100, 40) becomes about (-0.93, 0.37), so index goes up by one. Left
			// swipes advance, right swipes go back, and index stays within 0 to 6.
			if(currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && index <6)
			{
				index=index + 1;                                      
			}
			if(currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && index>0)
			{
				index=index - 1;
			}
			print(index+" : index");
			// Shrinks and hides the two neighbours of the new slot and the slot shown before, then
			// enlarges and shows the new one; MainChars, priceArray and titleArray need 7 entries.
			if(index>0)
			{
			   MainChars[index-1].transform.localScale = new Vector3(1,1,1);
			   priceArray[index-1].SetActive(false);
			   titleArray[index-1].SetActive(false);
			}
			if(index<6)
			{
			   MainChars[index+1].transform.localScale = new Vector3(1,1,1); 
			   priceArray[index+1].SetActive(false);
			   titleArray[index+1].SetActive(false);
			}
			MainChars[shownIndex].transform.localScale = new Vector3(1,1,1);
			priceArray[shownIndex].SetActive(false);
			titleArray[shownIndex].SetActive(false);
			shownIndex = index;
			MainChars[index].transform.localScale = new Vector3(2,2,2);
			priceArray[index].SetActive(true);
			titleArray[index].SetActive(true);
		}
		// Runs every frame, not only on input, so the button follows index changes from both taps
		// and swipes.
		checkCharacterLocks(index);
	}
	void MovementControl(Vector2 position)
	{
		if (home.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");
			print("home");
		}
		
	}
}
