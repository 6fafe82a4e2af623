// The Unity player's part: builders for the scenes that the scripts load by name, each with just
// the objects that its scripts look up, and the prefabs that Resources.Load asks for. Scenes are
// not files here; these builders stand in for them.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Program loads this level first. Its builder adds only the ads manager, so leaving Splash is
	/// up to that script.
	/// </summary>
	public const string First = "Splash";
	/// <summary>
	/// Holds all trigger boxes made by Box, which Host.Contacts walks each frame.
	/// </summary>
	public static readonly List<BoxCollider> Triggers = new List<BoxCollider>();

	public static void Register()
	{
		Engine.RegisterScene(First, Splash);
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("LoadingScene", LoadingScene);
		Engine.RegisterScene("HorseSelection", HorseSelection);
		Engine.RegisterScene("characterSelection", CharacterSelection);
		Engine.RegisterScene("StorePage", StorePage);
		Engine.RegisterScene("Game", Game);
		Engine.RegisterScene("SM3DLevel-1Change", delegate { });
		Engine.RegisterPrefab("Prefabs/PopupAd", PopupAd());
		Engine.RegisterPrefab("TempleCastleRun3DChar", Rider("TempleCastleRun3DChar"));
		// Builds Player1 to Player7; with TempleCastleRun3DChar that makes eight riders that
		// differ only in name.
		for (int i = 1; i <= 7; i++) Engine.RegisterPrefab("Player" + i, Rider("Player" + i));
	}

	/// <summary>
	/// The parent is set before the position, and position is in world space, so the object ends at
	/// the given world point wherever its parent is.
	/// </summary>
	public static GameObject Obj(string name, Vector3 position, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = position;
		return go;
	}

	// A GUI texture at a viewport position with a pixel size.
	public static GUITexture Gui(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		GUITexture gui = Obj(name, new Vector3(x, y, 0), parent).AddComponent<GUITexture>();
		// As in Unity's GUITexture, the transform's x and y are viewport fractions and its scale
		// adds to the size. Zero scale leaves pixelInset alone to give the rect, so a 0 by 0 inset
		// makes a point-sized rect whose centre is the viewport point itself.
		gui.transform.localScale = Vector3.zero;
		gui.pixelInset = new Rect(0, 0, width, height);
		return gui;
	}

	public static GUIText Text(string name, GameObject parent = null)
	{
		return Obj(name, Vector3.zero, parent).AddComponent<GUIText>();
	}

	public static BoxCollider Box(string name, Vector3 position, Vector3 size, string tag = "Untagged", bool trigger = false, GameObject parent = null)
	{
		GameObject go = Obj(name, position, parent);
		go.tag = tag;
		go.AddComponent<Renderer>();
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		// Non-trigger boxes, such as the ground and the menu buttons, stay out of Triggers, so
		// Host.Contacts never reports them.
		if (trigger) Triggers.Add(box);
		return box;
	}

	public static Camera MainCamera(Vector3 position)
	{
		GameObject go = Obj("Main Camera", position);
		go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	public static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	public static void Splash()
	{
		new GameObject("AdsManager").AddComponent<OBMENOAdsManager>();
	}

	// The popup: a backdrop, its own orthographic camera, two game icons and a more-games button,
	// far from the game's world.
	public static GameObject PopupAd()
	{
		GameObject root = Obj("PopupAd", new Vector3(0, 5000, 0));
		root.AddComponent<Renderer>();
		OBMENOPopupAd ad = root.AddComponent<OBMENOPopupAd>();
		// The popup camera sits 10 units in front of the icons (z -10 against z 0). Being
		// orthographic, it shows the icons at the same size whatever that distance.
		ad.PopupCamera = Obj("PopupCamera", new Vector3(0, 5000, -10), root).AddComponent<Camera>();
		ad.PopupCamera.orthographic = true;
		ad.LeftIcon = Box("LeftIcon", new Vector3(-2, 5000, 0), Vector3.one, parent: root).gameObject;
		ad.RightIcon = Box("RightIcon", new Vector3(2, 5000, 0), Vector3.one, parent: root).gameObject;
		ad.MoreGames = Box("MoreGames", new Vector3(0, 4997, 0), Vector3.one, parent: root).gameObject;
		return root;
	}

	public static GameObject Rider(string name)
	{
		GameObject rider = Obj(name, new Vector3(0, 1, 0));
		rider.tag = "Player";
		// The rider is a 2-unit cube like the coins. At scale 1, Host.Contacts counts two such
		// cubes as overlapping when their centres are under 2 apart on every axis: a rider at z
		// 599 touches Coin0 at z 600, and one at z 598 does not.
		rider.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		rider.AddComponent<Rigidbody>().mass = 100;
		rider.AddComponent<AudioSource>();
		PlyerMStright player = rider.AddComponent<PlyerMStright>();
		player.anim = rider.AddComponent<Animator>();
		player.myplayer = rider;
		player.fallClip = Clip("fall");
		player.coinClip = Clip("coin");
		Obj("AJ", new Vector3(0, 1, 0), rider);
		return rider;
	}

	public static void Menu()
	{
		MainCamera(new Vector3(0, 0, -10));
		GameObject go = new GameObject("MenuPage");
		go.AddComponent<AudioSource>().clip = Clip("menu");
		MenuPage page = go.AddComponent<MenuPage>();
		page.title = Obj("title", new Vector3(0, 8, 20));
		page.title.AddComponent<Renderer>();
		page.Player = Obj("Player", new Vector3(0, -2, 30));
		page.Gplus = Gui("Gplus", 0.02f, 0.02f, 0, 0);
		page.FBShare = Gui("FBShare", 0.2f, 0.8f, 0, 0);
		page.Settings = Gui("Settings", 0.02f, 0.8f, 0, 0);
		// These three start outside the viewport, at y -0.3 or x -0.2.
		page.SettingsPop = Gui("SettingsPop", 0.08f, -0.3f, 0, 0);
		page.audioBtn = Gui("audioBtn", -0.2f, 0.15f, 0, 0);
		page.MgBtn = Gui("MgBtn", -0.2f, 0.15f, 0, 0);
		page.Lboard = Gui("Lboard", 0.7f, 0.85f, 0, 0);
		page.Achievments = Gui("Achievments", 0.8f, 0.85f, 0, 0);
		page.playBtn = Gui("playBtn", 0.42f, 0.3f, 0, 0);
		page.Store = Gui("Store", 0.85f, 0.02f, 0, 0);
		page.Mg = Gui("Mg", 0.6f, 0.85f, 0, 0);
		Box("PlayButton", new Vector3(0, -3, 0), new Vector3(2, 1, 1));
	}

	public static void LoadingScene()
	{
		Loading loading = new GameObject("Loading").AddComponent<Loading>();
		loading.LoadintText = Gui("LoadingText", 0.3f, 0.1f, 0, 0);
		loadRotater rotater = new GameObject("Wheel").AddComponent<loadRotater>();
		rotater.bg = Gui("bg", 0, 0, 1280, 800).gameObject;
		rotater.loadingTxt = Obj("LoadingTxt", Vector3.zero).AddComponent<TextMesh>();
	}

	public static void HorseSelection()
	{
		HorseSelectionTween menu = new GameObject("HorseSelection").AddComponent<HorseSelectionTween>();
		// Menuplay is built below the viewport (y -0.59). Host.Centre reads its rect only when the
		// host taps, after Engine.Run(2).
		Gui("Menuplay", 0.8f, -0.59f, 256, 96);
		Gui("MenuMoreGames", 0.89f, -0.22f, 256, 96);
		Gui("GameTitle", 0.25f, 2f, 512, 256);
		Gui("MainBG", 0, 0, 1280, 800);
		menu.CoinsText_HS = Text("CoinsText");
		menu.CoinsTexture = Gui("CoinsTexture", 0.06f, 0.9f, 0, 0);
		menu.CharCost = new GUITexture[6];
		for (int i = 0; i < 6; i++) menu.CharCost[i] = Gui("CharCost" + i, 1.5f, 0.3f, 0, 0);
	}

	// The rider picker: seven slots in a row, each with a rider, its price and its title, and the
	// buttons that the camera's rays find by name.
	public static void CharacterSelection()
	{
		MainCamera(new Vector3(0, 0, -10));
		GameObject pick = new GameObject("CharacterSelection");
		characterSelTween tween = pick.AddComponent<characterSelTween>();
		tween.home = Gui("homeGui", 0.01f, 0.85f, 0, 0);
		tween.CharGroup = Obj("CharGroup", Vector3.zero);
		tween.place = new Transform[7];
		tween.MainChars = new GameObject[7];
		tween.priceArray = new GameObject[7];
		tween.titleArray = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			// Slot places run along x 10 units apart (0 to 60), while the rider boxes sit 1 apart
			// from x -3 to 3 under CharGroup. Slot i's box is named Ch(i+1), so slot 0 holds Ch1.
			tween.place[i] = Obj("place" + i, new Vector3(i * 10, 0, 0)).transform;
			tween.MainChars[i] = Box("Ch" + (i + 1), new Vector3(-3 + i, 2, 0), new Vector3(0.8f, 0.8f, 0.8f), parent: tween.CharGroup).gameObject;
			tween.priceArray[i] = Obj("price" + i, Vector3.zero);
			tween.titleArray[i] = Obj("title" + i, Vector3.zero);
		}
		Text("TotalCoins");
		Box("playOrBuys", new Vector3(0, -3, 0), new Vector3(2, 1, 1));
		tween.nxtButton = Box("Nxt", new Vector3(4, 0, 0), Vector3.one).gameObject;
		Box("Prev", new Vector3(-4, 0, 0), Vector3.one);
		Box("home", new Vector3(-4, -3, 0), Vector3.one);
		Box("StoreButton", new Vector3(4, -3, 0), Vector3.one);
	}

	public static void StorePage()
	{
		MainCamera(new Vector3(0, 0, -10));
		Gui("Touch_tex", 0.5f, 0.5f, 0, 0);
		store_tween store = new GameObject("Store").AddComponent<store_tween>();
		store.TargetObject = Obj("Panel", new Vector3(20, 0, 0));
		Box("Home", new Vector3(-4, -3, 0), Vector3.one);
	}

	// The run: two track groups, the runner's start points, the play area, the try-again, pause
	// and save-me panels, the help overlay, a long ground, coins, a pickup and an obstacle ahead.
	public static void Game()
	{
		// Clearing first stops Host.Contacts from checking triggers left from a Game scene built
		// earlier.
		Triggers.Clear();
		Camera cam = MainCamera(new Vector3(3, 5, -10));
		SmoothFollowCs follow = cam.gameObject.AddComponent<SmoothFollowCs>();
		follow.cam = cam;
		follow._distance = Text("DistanceText");
		follow.magnetIcon = Obj("magnetIcon", Vector3.zero);
		follow.myDirectionLight = Obj("Directional light", Vector3.zero);
		// Gui_PlayArea sets its static mee and gui in Awake; Program reads the run's coin count
		// through Gui_PlayArea.gui.
		follow.PlayAreaGUI = Obj("PlayAreaGUI", Vector3.zero);
		follow.PlayAreaGUI.AddComponent<Gui_PlayArea>();
		Gui("changePosition", 0.9f, 0.6f, 96, 96, follow.PlayAreaGUI);
		Gui("changeTopPosition", 0.9f, 0.45f, 96, 96, follow.PlayAreaGUI);

		GameObject track = new GameObject("LoopTrack");
		track.AddComponent<AudioSource>();
		LoopTrackCs loop = track.AddComponent<LoopTrackCs>();
		loop.PlayAreaSound = Clip("playArea");
		loop.tryagainSound = Clip("tryAgain");
		loop.waterDrops = Obj("waterDrops", Vector3.zero).AddComponent<ParticleEmitter>();
		loop.snowFall = Obj("snowFall", Vector3.zero);
		loop.rainFall = Obj("rainFall", Vector3.zero);
		loop.skyBox1 = new Material { name = "skyBox1" };
		loop.skyDesert = new Material { name = "skyDesert" };
		loop.skyIce = new Material { name = "skyIce" };
		loop.help1 = Gui("help1", 0.4f, 0.5f, 0, 0);
		loop.help2 = Gui("help2", 0.2f, 0.5f, 0, 0);
		loop.help3 = Gui("help3", 0.5f, 0.5f, 0, 0);
		// The array field named TrackGroup2 holds both groups: TrackGroup1 at z 1000 first and
		// TrackGroup2 at z -3766 second. track1 and track2 are built from them in that order.
		loop.TrackGroup2 = new GameObject[] { Obj("TrackGroup1", new Vector3(0, 0, 1000)), Obj("TrackGroup2", new Vector3(0, 0, -3766)) };
		loop.track1 = Themes(loop.TrackGroup2[0]);
		loop.track2 = Themes(loop.TrackGroup2[1]);
		loop.magnet = Box("Magnet", new Vector3(0, 1, 8000), new Vector3(2, 2, 2), "Magnet", true).gameObject;
		// Magnet at z 8000 and LifeKey at z 9000 lie far past the rock at z 900. The key is also
		// 10 to the side, so a rider at x 0 cannot overlap it, since the centres must be under 2
		// apart in x.
		loop.Key = Box("LifeKey", new Vector3(10, 1, 9000), new Vector3(2, 2, 2), "lifeKey", true).gameObject;
		loop.distanceTravelled = Text("distanceTravelled");
		loop.coinsCollected = Text("coinsCollected");
		loop.bestDistance = Text("bestDistance");
		loop.totalKeysAva = Text("totalKeysAva");
		Obj("PlayerStartPos", new Vector3(0, 1, 0));
		Obj("PlayerPos2", new Vector3(0, 1, 50));

		loop.TryAgainGUI = Obj("TryAgainGUI", Vector3.zero);
		TryAgainTween tryAgain = loop.TryAgainGUI.AddComponent<TryAgainTween>();
		// The board starts above the viewport (y 1.2), and the buttons and labels start below it
		// (y -0.5). Home shares its spot with More, Reset shares one with shareOnFb, and the three
		// labels share one spot.
		tryAgain.Board = Gui("tryaAgainBoard", 0.086f, 1.2f, 1100, 500, loop.TryAgainGUI);
		tryAgain.Btn1 = Gui("TryAgainHome", 0.19f, -0.5f, 150, 100, loop.TryAgainGUI);
		tryAgain.Btn2 = Gui("TryAgainReset", 0.58f, -0.5f, 150, 100, loop.TryAgainGUI);
		tryAgain.Btn3 = Gui("TryAgainMore", 0.19f, -0.5f, 150, 100, loop.TryAgainGUI);
		tryAgain.Btn4 = Gui("shareOnFb", 0.58f, -0.5f, 150, 100, loop.TryAgainGUI);
		tryAgain.Title = Gui("tryagainTxt", 1.2f, 0.8f, 300, 80, loop.TryAgainGUI);
		tryAgain.BestDistance = Gui("BestDistance", 0.3f, -0.5f, 200, 50, loop.TryAgainGUI);
		tryAgain.Coins = Gui("Coins", 0.3f, -0.5f, 200, 50, loop.TryAgainGUI);
		tryAgain.Distance = Gui("Distance", 0.3f, -0.5f, 200, 50, loop.TryAgainGUI);
		// Text1 to Text3 are the same objects as LoopTrackCs's bestDistance, coinsCollected and
		// distanceTravelled labels, in that order, so both scripts act on one set of labels.
		tryAgain.Text1 = loop.bestDistance.gameObject;
		tryAgain.Text2 = loop.coinsCollected.gameObject;
		tryAgain.Text3 = loop.distanceTravelled.gameObject;
		Gui("coinsTexture", 0.02f, 0.9f, 96, 32, loop.TryAgainGUI);
		Gui("distanceTexture", 0.02f, 0.8f, 96, 32, loop.TryAgainGUI);

		loop.pauseGUI = Obj("pauseGUI", Vector3.zero);
		Gui("pauseBoard", 0.2f, 0.2f, 800, 500, loop.pauseGUI);
		Gui("pauseReset", 0.3f, 0.3f, 150, 100, loop.pauseGUI);
		Gui("pauseHome", 0.45f, 0.3f, 150, 100, loop.pauseGUI);
		Gui("pauseMore", 0.6f, 0.3f, 150, 100, loop.pauseGUI);
		// The pause button is not under pauseGUI, so switching pauseGUI on or off leaves it as it
		// is.
		Gui("pauseButton", 0.92f, 0.88f, 80, 80);

		loop.saveMeGUI = Obj("saveMeGUI", Vector3.zero);
		Gui("saveMeBoard", 0.3f, 0.6f, 500, 200, loop.saveMeGUI);
		Gui("saveMePlay", 0.45f, 0.65f, 150, 100, loop.saveMeGUI);
		Timer timer = loop.saveMeGUI.AddComponent<Timer>();
		timer.MyTime = Text("TimerText", loop.saveMeGUI);

		// A centre at y -50 with height 100 puts the top at y 0, where a rider at y 1 with a
		// 2-unit box rests. A z size of 200000 around z 50000 covers z -50000 to 150000.
		Box("Ground", new Vector3(0, -50, 50000), new Vector3(200, 100, 200000), "Ground");
		// Five coins sit at z 600, 610, 620, 630 and 640. With 2-unit boxes, each coin's 4-unit
		// contact window is separate from the next, so each coin is entered on its own.
		for (int i = 0; i < 5; i++) Box("Coin" + i, new Vector3(0, 1, 600 + i * 10), new Vector3(2, 2, 2), "Coin", true);
		// The rock is 6 wide, 4 high and 2 deep. A rider at x 0 overlaps it while the rider's z is
		// within 2 of 900 and its x within 4 of 0.
		Box("Rock", new Vector3(0, 1, 900), new Vector3(6, 4, 2), "ObstacleNew", true);
	}

	static LoopTrackCs.Tracks Themes(GameObject group)
	{
		LoopTrackCs.Tracks tracks = new LoopTrackCs.Tracks();
		tracks.themes = new GameObject[5];
		tracks.keyPlaces = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			// Each theme sits at its group's own position, and each key place is 1 up and 2000
			// ahead, for example (0, 1, 3000) for TrackGroup1 at z 1000.
			tracks.themes[i] = Obj(group.name + "Theme" + i, group.transform.position, group);
			tracks.keyPlaces[i] = Obj(group.name + "KeyPlace" + i, group.transform.position + new Vector3(0, 1, 2000), group).transform;
		}
		return tracks;
	}
}
