/*
 * Runs the main menu scene. Awake and Start ask the ad manager for menu ads, seed missing
 * PlayerPrefs keys, resize GUITexture elements against a 1280x800 layout, and slide the menu
 * buttons in with iTween. Every frame Update passes the mouse position to two handlers. Pressing
 * on play shrinks it. Releasing on play loads the loading scene with "Game" as the target, and
 * releasing on more-games asks the ad manager to show more games. The other tween methods move the
 * horse selection, settings and store panels between on-screen and off-screen viewport positions,
 * and the static horseIndex picks which horse card the selection panel brings in.
 */
using UnityEngine;
using System;

public class HorseSelectionTween : MonoBehaviour {

	//Scaling for different resolution
	static float customWidth = 1280;
	static float customHeight =800;
	public GameObject horse1,horse2,horse3,horse4,horse5,horse6;
	
	/// <summary>
	/// Static, so it is shared by every instance. Start resets it to 1, and selectHorseIN only
	/// reacts to 1 through 6; any other value moves no horse card and leaves the next and previous
	/// alphas alone.
	/// </summary>
	public static int horseIndex;
	private Animator animatHorse1,animatHorse2,animatHorse3,animatHorse4,animatHorse5,animatHorse6;
	public GameObject[] horsesArray ;
	/// <summary>
	/// Stays false for the first three seconds after Start, until the Invoke of makeHorseRunFun
	/// sets it.
	/// </summary>
	private bool makeHorseRun = false;
	/// <summary>
	/// Layout size that GuiTextureSizer divides by; it is kept separate from the static customWidth
	/// and customHeight used by scaledRect.
	/// </summary>
	private float GUIPageWidth = 1280;
	private float GUIPageHeight = 800;

	/// <summary>
	/// Scales x and width by Screen.width/1280, and y and height by Screen.height/800,
	/// independently. Non-square screens therefore stretch the rect rather than keep its aspect
	/// ratio.
	/// </summary>
	public static Rect scaledRect( float x, float y, float width, float height){
		x = x * (Screen.width/customWidth);
		y = y * (Screen.height/customHeight);
		width = width * (Screen.width/customWidth);
		height = height * (Screen.height/customHeight);
		return new Rect(x,y,width,height);
	}
	
	GUITexture background,Horse1GUI, Horse2GUI, Horse3GUI, Horse4GUI, Horse5GUI, Horse6GUI ,next, previous, selectHorseBoard, SelectionHome,Selectionplay, SelectionStore, SettingsHome, SettingsBoard, settingTitle, soundOn, MenuMoreGamesSett, StoreHome, StoreBoard, StoreTitle, MenuMoreGamesStore, BuyNoAds, BuyHorses;
	
	//menu buttons
	GUITexture Menuplay,MenuMoreGames, GameTitle, MainBG;
	public GameObject  menuGuiBtns;

	/// <summary>
	/// Static counter that Start raises by one, so it counts how often the menu has started in this
	/// process.
	/// </summary>
	public static int showedtimes;
	/// <summary>
	/// GUITexture transforms sit in viewport space, where 0..1 covers the screen. The IN tweens use
	/// these targets, while the OUT tweens use literals outside that range, such as y -0.49 or x
	/// 1.07, to park elements off screen.
	/// </summary>
	Vector3 horseStartPos = new Vector3(75, -2.2f, 200);
	Vector3 Text3dPos = new Vector3(0.2f,0.815f,0);
	Vector3 acchivementsPos = new Vector3(0.07000017f,0.8700008f,0);
	Vector3 GameTitlePos = new Vector3(0.377f,0.42f,0);
	Vector3 leaderboardsPos = new Vector3(0f,0.8700008f,0);
	Vector3 MenuplayPos = new Vector3(0.38f,0.24f,0);
	Vector3 menuRunPos = new Vector3(0.55f,0.5f,5);
	Vector3 MenuSettingPos = new Vector3(0.015f,0,0);
	Vector3 menuStickPos = new Vector3(0.84f,0,0);
	Vector3 MenuStorePos = new Vector3(0.8400002f,0.01000023f,0);
	Vector3 MenuMoreGamesPos = new Vector3(0.38f,0.08f,0);
	Vector3 oTitlePos = new Vector3(0.323f,0.6f,20);
	Vector3 nextPos = new Vector3(0.9012551f,0.27f,0);
	Vector3 previousPos = new Vector3(0.01866913f,0.27f,0);
	Vector3 selectHorseBoardPos = new Vector3(0.1832552f,0.7786674f,0);
	/// <summary>
	/// All six horse cards share one target. selectHorseIN sends whichever card is current to
	/// Horse1GUIPos, so only one card occupies that spot at a time.
	/// </summary>
	Vector3 Horse1GUIPos = new Vector3(0.5632548f,0.5786686f,0);
	Vector3 Horse2GUIPos = new Vector3(0.5632548f,0.5786686f,0);
	Vector3 Horse3GUIPos = new Vector3(0.5632548f,0.5786686f,0);
	Vector3 Horse4GUIPos = new Vector3(0.5632548f,0.5786686f,0);
	Vector3 Horse5GUIPos = new Vector3(0.5632548f,0.5786686f,0);
	Vector3 Horse6GUIPos = new Vector3(0.5632548f,0.5786686f,0);
	Vector3 MenuMoreGamesSettPos = new Vector3(0.4299998f,0.02000046f,0);
	Vector3 SettingsHomePos = new Vector3(0.2599998f,0.02000046f,0);
	Vector3 SettingsBoardPos = new Vector3(0.08999968f,0.05000114f,0);
	Vector3 settingTitlePos = new Vector3(0.4499998f,0.6700001f,0);
	Vector3 soundOnPos = new Vector3(0.5999999f,0.02000046f,0);
	Vector3 MenuMoreGamesStorePos = new Vector3(0.5299997f,0.02000046f,0);
	Vector3 StoreHomePos = new Vector3(0.3799996f,0.02000046f,0);
	Vector3 StoreBoardPos = new Vector3(0.08999968f,0.05000114f,0);
	Vector3 StoreTitlePos = new Vector3(0.4499998f,0.6700001f,0);
	Vector3 BuyNoAdsPos = new Vector3(0.2529998f,0.1200008f,0);
	Vector3 BuyHorsesPos = new Vector3(0.6199999f,0.1200008f,0);
	public GUIText CoinsText_HS;
	public GUITexture CoinsTexture;
	public GUITexture[] CharCost;

	/// <summary>
	/// Outputs of buttoncalculations, which fills them in a fixed order.
	/// </summary>
	float xval, xdashval, ydashval, zval;
	
	/// <summary>
	/// Awake runs before Start, so the popup ad is requested before the banner ShowAd call. The
	/// check on Instance uses Unity's object truthiness, which is false when the manager is missing
	/// or destroyed.
	/// </summary>
	void Awake () {
		if (OBMENOAdsManager.Instance) {
			OBMENOAdsManager.Instance.ShowPopupAd(GameState.MENU);
		}
	}

	void Start () {

		if (OBMENOAdsManager.Instance) {
			OBMENOAdsManager.Instance.ShowAd (GameState.MENU);
		}
		showedtimes++;

		// check locks
		checkLocks();

		// store public key
		string base64Key	= "YOUR_STORE_PUBLIC_KEY";

		checkLocks();
		
		print (".........................");

		// Resets the flag and schedules makeHorseRunFun by its string name three seconds later;
		// renaming that method would make the Invoke fail at runtime rather than at compile time.
		makeHorseRun = false;
		Invoke("makeHorseRunFun",3f);
		horseIndex = 1;
		
		// Looks up the objects by exact scene name, so the scene must contain objects called
		// Menuplay, MenuMoreGames, GameTitle and MainBG with GUITextures. Each inset is moved to
		// the origin and its width and height are scaled, e.g. a 256-wide inset becomes 384 on a
		// 1920-wide screen.
		Menuplay = GameObject.Find("Menuplay").guiTexture;
		Menuplay.pixelInset = scaledRect(0, 0, Menuplay.pixelInset.width, Menuplay.pixelInset.height);

		
		MenuMoreGames = GameObject.Find("MenuMoreGames").guiTexture;
		MenuMoreGames.pixelInset = scaledRect(0, 0, MenuMoreGames.pixelInset.width, MenuMoreGames.pixelInset.height);

		
		GameTitle = GameObject.Find("GameTitle").guiTexture;
		GameTitle.pixelInset = scaledRect(0, 0, GameTitle.pixelInset.width, GameTitle.pixelInset.height);

		
		MainBG = GameObject.Find("MainBG").guiTexture;
		MainBG.pixelInset = scaledRect(0, 0, MainBG.pixelInset.width, MainBG.pixelInset.height);

		
		// Must follow the four lookups above, because it tweens those fields.
		menuTweenINFirst();


		// Integer division, so a 1280-wide screen gives font size 32 and an 800-wide screen gives
		// 20.
		CoinsText_HS.fontSize = Screen.width / 40;
		// GetInt returns 0 when the key does not exist yet; this read happens before LocksCheck
		// seeds defaults.
		CoinsText_HS.text = PlayerPrefs.GetInt(GameEnums.totalCoinsNSR).ToString();
		
		// TEXTURES SCALING
		GuiTextureSizer(CoinsTexture, 236, 64);
		// Touches indices 0 to 5, so the CharCost array set in the inspector needs at least six
		// entries.
		for (int i = 0; i <= 5; i++) {
			GuiTextureSizer(CharCost[i], 316, 64);
		}
		LocksCheck ();
		// Calls Ad_Menu_RunAction by name through Invoke rather than directly.
		Invoke("Ad_Menu_RunAction",0);
	}

	/// <summary>
	/// Sizes a texture as a fraction of the 1280x800 page and resets its offset to 0,0. For
	/// example, 236x64 on a 1920x1200 screen gives 1920*236/1280 = 354 by 1200*64/800 = 96.
	/// </summary>
	void GuiTextureSizer (GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight)
	{
		GUITextureName.pixelInset = new Rect(0, 0, Screen.width * (GUITextureWidth / GUIPageWidth), Screen.height * (GUITextureHeight / GUIPageHeight));
	}
	
	/// <summary>
	/// Writes a default only when the key is absent, so existing coins, best distance and key
	/// counts are never overwritten.
	/// </summary>
	void LocksCheck ()
	{
		if (!PlayerPrefs.HasKey (GameEnums.totalCoinsNSR)) {
			PlayerPrefs.SetString (GameEnums.totalCoinsNSR, 0.ToString ());
		}

		if (!PlayerPrefs.HasKey (GameEnums.bestDistanceNSR)) {
			PlayerPrefs.SetString (GameEnums.bestDistanceNSR, 0.ToString ());
		}
		
		if (!PlayerPrefs.HasKey (GameEnums.keysNumber)) {
			PlayerPrefs.SetInt (GameEnums.keysNumber, 0);
		}
		
	}

	void Ad_Menu_RunAction()
	{
		print ("Calling Menu Run Action");
	}
	
	
	/// <summary>
	/// Staggers the entrances: the title starts at 0.2s, play at 1s and more-games at 1.2s, each
	/// taking 0.5s. Only x and y are passed, so each object keeps its z.
	/// </summary>
	void menuTweenINFirst(){
		iTween.MoveTo(Menuplay.gameObject,  iTween.Hash("x", MenuplayPos.x,"y",MenuplayPos.y, "time",0.5,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(MenuMoreGames.gameObject,  iTween.Hash("x", MenuMoreGamesPos.x,"y",MenuMoreGamesPos.y, "time",0.5,"delay",1.2,"easetype", "easeOutQuint"));
		iTween.MoveTo(GameTitle.gameObject,  iTween.Hash("x", GameTitlePos.x,"y",GameTitlePos.y, "time",0.5,"delay",0.2,"easetype", "easeOutQuint"));
	}
	
	/// <summary>
	/// The same moves as menuTweenINFirst with every delay one second longer, leaving time for an
	/// OUT tween of another panel to clear first.
	/// </summary>
	void menuTweenIN(){
		iTween.MoveTo(Menuplay.gameObject,  iTween.Hash("x", MenuplayPos.x,"y",MenuplayPos.y, "time",0.5,"delay",2,"easetype", "easeOutQuint"));
		iTween.MoveTo(MenuMoreGames.gameObject,  iTween.Hash("x", MenuMoreGamesPos.x,"y",MenuMoreGamesPos.y, "time",0.5,"delay",2.2,"easetype", "easeOutQuint"));
		iTween.MoveTo(GameTitle.gameObject,  iTween.Hash("x", GameTitlePos.x,"y",GameTitlePos.y, "time",0.5,"delay",1.2,"easetype", "easeOutQuint"));
		
	}
	
	/// <summary>
	/// Sends the menu buttons below the screen and the title above it (y 2), reversing
	/// menuTweenINFirst.
	/// </summary>
	void menuTweenOUT(){
		iTween.MoveTo(MenuMoreGames.gameObject,  iTween.Hash("x", 0.89f,"y",-0.22f, "time",0.5,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(Menuplay.gameObject,  iTween.Hash("x", 0.8000002f,"y",-0.59f, "time",0.5,"delay",1.1,"easetype", "easeOutQuint"));
		iTween.MoveTo(GameTitle.gameObject,  iTween.Hash("x", 0.25f,"y",2f, "time",0.5,"delay",0.2,"easetype", "easeOutQuint"));
	}
	
	/// <summary>
	/// Brings in the board, the coin counter and the first cost tag at 1.4s, then branches on
	/// horseIndex. Within each branch the card arrives at 1.5s, and next and previous follow at
	/// 1.7s and 1.9s.
	/// </summary>
	void selectHorseIN(){
		Invoke("Ad_LvlCmplt_RunAction",2.30f);
		iTween.MoveTo(selectHorseBoard.gameObject,  iTween.Hash("x", selectHorseBoardPos.x,"y",selectHorseBoardPos.y, "time",0.5,"delay",1.4,"easetype", "easeOutQuint"));
		iTween.MoveTo(CoinsTexture.gameObject,  iTween.Hash("x", 0.06f , "time",0.5,"delay",1.40,"easetype", "easeOutQuint"));
		iTween.MoveTo(CharCost[0].gameObject,  iTween.Hash("x", 0.73f , "time",0.5,"delay",1.40,"easetype", "easeOutQuint"));
		
		if(horseIndex == 1){
			iTween.MoveTo(Horse1GUI.gameObject,  iTween.Hash("x", Horse1GUIPos.x,"y",Horse1GUIPos.y, "time",0.5,"delay",1.5,"easetype", "easeOutQuint"));
			// On the first horse, previous is faded to 0.1 and next to full, since there is no
			// earlier horse to go to.
			iTween.FadeTo( previous.gameObject,  iTween.Hash("alpha",0.10,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));
			iTween.FadeTo( next.gameObject,  iTween.Hash("alpha",1,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));	
			iTween.MoveTo(CharCost[0].gameObject,  iTween.Hash("x", 0.73f , "time",0.5,"delay",1.40,"easetype", "easeOutQuint"));
			// Cost tags 1 to 5 are pushed to x 1.5, right of the viewport, so only tag 0 shows
			// with the first horse.
			for (int i = 1; i <= 5; i++) {
				iTween.MoveTo(CharCost[i].gameObject,  iTween.Hash("x", 1.5f, "time",0.5,"delay",1.40,"easetype", "easeOutQuint"));
			}
			
		}else if(horseIndex == 2){
			iTween.MoveTo(Horse2GUI.gameObject,  iTween.Hash("x", Horse1GUIPos.x,"y",Horse1GUIPos.y, "time",0.5,"delay",1.5,"easetype", "easeOutQuint"));
			iTween.FadeTo( previous.gameObject,  iTween.Hash("alpha",1,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));
			iTween.FadeTo( next.gameObject,  iTween.Hash("alpha",1,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));
			
		}else if(horseIndex == 3){
			iTween.MoveTo(Horse3GUI.gameObject,  iTween.Hash("x", Horse1GUIPos.x,"y",Horse1GUIPos.y, "time",0.5,"delay",1.5,"easetype", "easeOutQuint"));
			iTween.FadeTo( previous.gameObject,  iTween.Hash("alpha",1,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));
			iTween.FadeTo( next.gameObject,  iTween.Hash("alpha",1,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));
			
		}else if (horseIndex == 4){
			iTween.MoveTo(Horse4GUI.gameObject,  iTween.Hash("x", Horse1GUIPos.x,"y",Horse1GUIPos.y, "time",0.5,"delay",1.5,"easetype", "easeOutQuint"));
			iTween.FadeTo( previous.gameObject,  iTween.Hash("alpha",1,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));
			iTween.FadeTo( next.gameObject,  iTween.Hash("alpha",1,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));
			
		}else if(horseIndex == 5){
			iTween.MoveTo(Horse5GUI.gameObject,  iTween.Hash("x", Horse1GUIPos.x,"y",Horse1GUIPos.y, "time",0.5,"delay",1.5,"easetype", "easeOutQuint"));
			iTween.FadeTo( previous.gameObject,  iTween.Hash("alpha",1,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));
			iTween.FadeTo( next.gameObject,  iTween.Hash("alpha",1,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));
			
		}else if (horseIndex == 6){
			iTween.MoveTo(Horse6GUI.gameObject,  iTween.Hash("x", Horse1GUIPos.x,"y",Horse1GUIPos.y, "time",0.5,"delay",1.5,"easetype", "easeOutQuint"));
			iTween.FadeTo( previous.gameObject,  iTween.Hash("alpha",1,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));
			// On the last horse the fade is mirrored: next is dimmed to 0.1 and previous is fully
			// visible.
			iTween.FadeTo( next.gameObject,  iTween.Hash("alpha",0.10,"time",4,"delay",0.1f,"easetype", "easeOutQuint"));
		}
		iTween.MoveTo(next.gameObject,  iTween.Hash("x", nextPos.x,"y",nextPos.y, "time",0.5,"delay",1.7,"easetype", "easeOutQuint"));
		iTween.MoveTo(previous.gameObject,  iTween.Hash("x", previousPos.x,"y",previousPos.y, "time",0.5,"delay",1.9,"easetype", "easeOutQuint"));
		iTween.MoveTo(Selectionplay.gameObject,  iTween.Hash("x", 0.44f,"y",-0.02f, "time",0.5,"delay",1.9,"easetype", "easeOutQuint"));
		iTween.MoveTo(SelectionHome.gameObject,  iTween.Hash("x", 0.599f,"y",0.02000046f, "time",0.5,"delay",2,"easetype", "easeOutQuint"));
		
	}
	
	void Ad_LvlCmplt_RunAction()
	{
		print ("Calling Level Complete Run Action");
	}
	
	/// <summary>
	/// Moves all six horse cards off to x 1.07 whatever horseIndex is, so no card is left on screen
	/// after a change of index.
	/// </summary>
	void selectHorseOUT(){
		iTween.MoveTo(selectHorseBoard.gameObject,  iTween.Hash("x", 0.1832552f,"y",0.99f, "time",0.5,"delay",0.1,"easetype", "easeOutQuint"));
		iTween.MoveTo(Horse1GUI.gameObject,  iTween.Hash("x", 1.07f,"y",0.5786686f, "time",0.5,"delay",0.3,"easetype", "easeOutQuint"));
		iTween.MoveTo(Horse2GUI.gameObject,  iTween.Hash("x", 1.07f,"y",0.5786686f, "time",0.5,"delay",0.3,"easetype", "easeOutQuint"));
		iTween.MoveTo(Horse3GUI.gameObject,  iTween.Hash("x", 1.07f,"y",0.5786686f, "time",0.5,"delay",0.3,"easetype", "easeOutQuint"));
		iTween.MoveTo(Horse4GUI.gameObject,  iTween.Hash("x", 1.07f,"y",0.5786686f, "time",0.5,"delay",0.3,"easetype", "easeOutQuint"));
		iTween.MoveTo(Horse5GUI.gameObject,  iTween.Hash("x", 1.07f,"y",0.5786686f, "time",0.5,"delay",0.3,"easetype", "easeOutQuint"));
		iTween.MoveTo(Horse6GUI.gameObject,  iTween.Hash("x", 1.07f,"y",0.5786686f, "time",0.5,"delay",0.3,"easetype", "easeOutQuint"));
		iTween.MoveTo(next.gameObject,  iTween.Hash("x", 0.9012551f,"y",-0.13f, "time",0.5,"delay",0.6,"easetype", "easeOutQuint"));
		iTween.MoveTo(previous.gameObject,  iTween.Hash("x", -0.13f,"y",-0.13f, "time",0.5,"delay",0.7,"easetype", "easeOutQuint"));
		iTween.MoveTo(Selectionplay.gameObject,  iTween.Hash("x", 0.44f,"y",-0.49f, "time",0.5,"delay",0.9,"easetype", "easeOutQuint"));
		iTween.MoveTo(SelectionHome.gameObject,  iTween.Hash("x", 0.599f,"y",-0.49f, "time",0.5,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(SelectionStore.gameObject,  iTween.Hash("x", 0.36f,"y",-0.49f, "time",0.5,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(CoinsTexture.gameObject,  iTween.Hash("x", -1f , "time",0.5,"delay",0,"easetype", "easeOutQuint"));
		
		// The coin counter and all six cost tags leave with no delay, ahead of the rest of the
		// panel.
		for (int i = 0; i <= 5; i++) {
			iTween.MoveTo(CharCost[i].gameObject,  iTween.Hash("x", 1.5f, "time",0.5,"delay",0,"easetype", "easeOutQuint"));
		}

	}
	
	/// <summary>
	/// Settings elements arrive one after another between 1.2s and 1.9s. Each goes to its stored
	/// position and keeps its z, because only x and y are passed.
	/// </summary>
	void SettingsTweenIN(){
		iTween.MoveTo(SettingsBoard.gameObject,  iTween.Hash("x", SettingsBoardPos.x,"y",SettingsBoardPos.y, "time",0.5,"delay",1.2,"easetype", "easeOutQuint"));
		iTween.MoveTo(settingTitle.gameObject,  iTween.Hash("x", settingTitlePos.x,"y",settingTitlePos.y, "time",0.5,"delay",1.4,"easetype", "easeOutQuint"));
		iTween.MoveTo(SettingsHome.gameObject,  iTween.Hash("x", SettingsHomePos.x,"y",SettingsHomePos.y, "time",0.5,"delay",1.5,"easetype", "easeOutQuint"));
		iTween.MoveTo(MenuMoreGamesSett.gameObject,  iTween.Hash("x", MenuMoreGamesSettPos.x,"y",MenuMoreGamesSettPos.y, "time",0.5,"delay",1.7,"easetype", "easeOutQuint"));
		iTween.MoveTo(soundOn.gameObject,  iTween.Hash("x", soundOnPos.x,"y",soundOnPos.y, "time",0.5,"delay",1.9,"easetype", "easeOutQuint"));
	}
	
	/// <summary>
	/// Exit order differs from entry: the title leaves first at 0.2s and the board last at 0.8s, so
	/// the board stays behind the elements as they slide away.
	/// </summary>
	void SettingsTweenOUT(){
		iTween.MoveTo(SettingsBoard.gameObject,  iTween.Hash("x", 0.08999968f,"y",1.1f, "time",0.5,"delay",0.8,"easetype", "easeOutQuint"));
		iTween.MoveTo(settingTitle.gameObject,  iTween.Hash("x", 1.08f,"y",0.92f, "time",0.5,"delay",0.2,"easetype", "easeOutQuint"));
		iTween.MoveTo(SettingsHome.gameObject,  iTween.Hash("x", 0.2599998f,"y",-0.33f, "time",0.5,"delay",0.3,"easetype", "easeOutQuint"));
		iTween.MoveTo(MenuMoreGamesSett.gameObject,  iTween.Hash("x", 0.4299998f,"y",-0.33f, "time",0.5,"delay",0.5,"easetype", "easeOutQuint"));
		iTween.MoveTo(soundOn.gameObject,  iTween.Hash("x", 0.5999999f,"y",-0.33f, "time",0.5,"delay",0.6,"easetype", "easeOutQuint"));
		
	}
	
	/// <summary>
	/// Same pattern as the settings panel: the board arrives at 1.2s and the last button at 1.9s.
	/// BuyNoAds and BuyHorses both start at 1.7s.
	/// </summary>
	void storeTweenIN(){
		iTween.MoveTo(StoreBoard.gameObject,  iTween.Hash("x", StoreBoardPos.x,"y",StoreBoardPos.y, "time",0.5,"delay",1.2,"easetype", "easeOutQuint"));
		iTween.MoveTo(StoreTitle.gameObject,  iTween.Hash("x", StoreTitlePos.x,"y",StoreTitlePos.y, "time",0.5,"delay",1.5,"easetype", "easeOutQuint"));
		iTween.MoveTo(BuyNoAds.gameObject,  iTween.Hash("x", BuyNoAdsPos.x,"y",BuyNoAdsPos.y, "time",0.5,"delay",1.7,"easetype", "easeOutQuint"));
		iTween.MoveTo(BuyHorses.gameObject,  iTween.Hash("x", BuyHorsesPos.x,"y",BuyHorsesPos.y, "time",0.5,"delay",1.7,"easetype", "easeOutQuint"));
		iTween.MoveTo(StoreHome.gameObject,  iTween.Hash("x", StoreHomePos.x,"y",StoreHomePos.y, "time",0.5,"delay",1.8,"easetype", "easeOutQuint"));
		iTween.MoveTo(MenuMoreGamesStore.gameObject,  iTween.Hash("x", MenuMoreGamesStorePos.x,"y",MenuMoreGamesStorePos.y, "time",0.5,"delay",1.9,"easetype", "easeOutQuint"));
	}
	
	/// <summary>
	/// The two buy buttons leave sideways in opposite directions (x -0.34 and 1.31), while the home
	/// and more-games buttons drop below the screen.
	/// </summary>
	void storeTweenOUT(){
		iTween.MoveTo(StoreBoard.gameObject,  iTween.Hash("x", 0.08999968f,"y",1.07f, "time",0.5,"delay",0.7,"easetype", "easeOutQuint"));
		iTween.MoveTo(StoreTitle.gameObject,  iTween.Hash("x", 1.29f,"y",0.97f, "time",0.5,"delay",0.3,"easetype", "easeOutQuint"));
		iTween.MoveTo(BuyNoAds.gameObject,  iTween.Hash("x", -0.34f,"y",0.1200008f, "time",0.5,"delay",0.4,"easetype", "easeOutQuint"));
		iTween.MoveTo(BuyHorses.gameObject,  iTween.Hash("x", 1.31f,"y",0.1200008f, "time",0.5,"delay",0.4,"easetype", "easeOutQuint"));
		iTween.MoveTo(StoreHome.gameObject,  iTween.Hash("x", 0.3799996f,"y",-0.28f, "time",0.5,"delay",0.6,"easetype", "easeOutQuint"));
		iTween.MoveTo(MenuMoreGamesStore.gameObject,  iTween.Hash("x", 0.5299997f,"y",-0.28f, "time",0.5,"delay",0.6,"easetype", "easeOutQuint"));
		
	}
	
	void makeHorseRunFun(){
		makeHorseRun = true;
	}

	/// <summary>
	/// The release handler runs before the press handler each frame. GetMouseButtonDown and
	/// GetMouseButtonUp are true only on the frame of the event, so each acts once per click. The
	/// Vector3 mouse position is converted to Vector2, which drops z.
	/// </summary>
	void Update () {
		buttonClickFun(Input.mousePosition);
		buttonClickFunDown(Input.mousePosition);
	}
	
	/// <summary>
	/// Hit-tests the play button's screen rect on press; buttonClickFun restores its scale to 1 on
	/// release over the button.
	/// </summary>
	void buttonClickFunDown(Vector2 positions){
		if (Input.GetMouseButtonDown (0)) {
			if (Menuplay.GetScreenRect ().Contains (positions)) { 
				iTween.ScaleTo (Menuplay.gameObject, iTween.Hash ("x", -0.02, "y", -0.02, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
			} 
		}
	}
	
	/// <summary>
	/// The two checks are separate ifs, so each button is tested on its own. Loading.levelName is a
	/// static field, so the value set here survives the LoadLevel scene change.
	/// </summary>
	void buttonClickFun(Vector2 position){
		if (Input.GetMouseButtonUp (0)) {
			if (Menuplay.GetScreenRect ().Contains (position)) { 
				iTween.ScaleTo (Menuplay.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
				Loading.levelName = "Game";
				Application.LoadLevel ("LoadingScene");
			} 
			if (MenuMoreGames.GetScreenRect ().Contains (position)) {
				print("menu MenuMoreGames");
				if ( OBMENOAdsManager.Instance) {
					OBMENOAdsManager.Instance.ShowMoreGames();
				}
			} 
		}
	}
	

	
	/// <summary>
	/// Clears the "run" bool on all six animators. It relies on the animatHorse fields already
	/// holding Animator references.
	/// </summary>
	void makeRunFalse(){
		animatHorse1.SetBool("run",false);
		animatHorse2.SetBool("run",false);
		animatHorse3.SetBool("run",false);
		animatHorse4.SetBool("run",false);
		animatHorse5.SetBool("run",false);
		animatHorse6.SetBool("run",false);
	}	
	
	void OnGUI () {
	}
					
	/// <summary>
	/// buttoncalculations chains these four helpers. ydashval = minscreen/xdashval, which
	/// simplifies to pageres/buttonwidth, so zval = pageres/buttonheight. For example, width 200,
	/// height 100, pageres 1280 and minscreen 800 give xval 2, xdashval 125, ydashval 6.4 and zval
	/// 12.8.
	/// </summary>
	void xfun(float buttonwidth, float buttonheight){
		xval = (buttonwidth/buttonheight);
	}
	
	void xdashfun(float buttonwidth, float pageres, float minscreen){
		xdashval = (buttonwidth*minscreen)/pageres;
	}
	
	void ydashfun(float minscreen, float xdashval){
		ydashval = (minscreen/xdashval);
	}
	
	void zfun(){
		zval = xval*ydashval;
	}
	
	/// <summary>
	/// The order matters: ydashfun reads the xdashval just written, and zfun reads both xval and
	/// ydashval. With a zero buttonheight the float division yields infinity rather than throwing.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	
	
	/// <summary>
	/// Discards the error string.
	/// </summary>
	void queryInventoryFailedEvent(string error) {}
	
	/// <summary>
	/// Compares stored strings with the exact text "true"; a missing key reads as an empty string
	/// and leaves the button active. BuyHorses is hidden only when all six flags, Char2Unlocked
	/// through Char7Unlocked, are "true".
	/// </summary>
	void checkLocks () {
		if (PlayerPrefs.GetString (GameEnums.NoAdsDone) == "true") {
			BuyNoAds.gameObject.SetActive(false);
		}
		if (	PlayerPrefs.GetString (GameEnums.Char2Unlocked) == "true" &&	PlayerPrefs.GetString (GameEnums.Char3Unlocked) == "true" &&	PlayerPrefs.GetString (GameEnums.Char4Unlocked) == "true" &&	PlayerPrefs.GetString (GameEnums.Char5Unlocked) == "true" &&	PlayerPrefs.GetString (GameEnums.Char6Unlocked) == "true" &&	PlayerPrefs.GetString (GameEnums.Char7Unlocked) == "true") {
			BuyHorses.gameObject.SetActive(false);
		}
	}


}//class
