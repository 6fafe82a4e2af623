/*
 * Scene tests for the menu, loading, rider picker, store, settings, pause, help and transition
 * screens. Each test loads a scene with Load or builds a few objects by hand, drives it with taps,
 * swipes and drags via Host and Engine, lets time pass with Engine.Run, and asserts on positions,
 * textures, PlayerPrefs, static fields and the loaded level. Via checks the route of a button that
 * goes through LoadingScene, Pause and Resumed give the pause test a paused, muted start and its
 * checks after each button, and Logged catches console output so a logged message can be asserted.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : GameTest
{
	static GUITexture G(string name) { return GameObject.Find(name).guiTexture; }

	static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	static void TapOn(string name) { Host.Tap(Host.OnScreen(At(name))); }

	/// <summary>
	/// Swaps Console.Out for a StringWriter while run executes, which catches Debug.Log because the
	/// engine's Log writes to the console; finally puts the old writer back even when run throws.
	/// </summary>
	static string Logged(Action run)
	{
		TextWriter was = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { run(); }
		finally { Console.SetOut(was); }
		return log.ToString();
	}

	// A tap that goes via loading: LoadingScene at once, the level a second later, loaded once.
	static void Via(Action tap, string level)
	{
		// Counting first lets a level already loaded earlier in the test be reached again; after
		// 1.1 s the count must have risen by exactly one.
		int before = Engine.LoadedLevels.Count(l => l == level);
		tap();
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Equal(level, Loading.levelName);
		Engine.Run(1.1f);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(before + 1, Engine.LoadedLevels.Count(l => l == level));
	}

	[Fact]
	public void Main_menu_sizes_tweens_in_plays_toggles_settings_and_leads_via_loading()
	{
		Load("Menu");
		// Sizes follow the default 1280-pixel-wide screen: the settings popup is 1280 / 1.2, about
		// 1066.67 pixels wide.
		Assert.Equal(160, G("Store").pixelInset.width);
		Assert.Equal(1280 / 1.2f, G("SettingsPop").pixelInset.width, 2);
		Assert.Equal(128, G("Lboard").pixelInset.height);
		AudioSource audio = GameObject.Find("MenuPage").audio;
		// The music is silent at 1.4 s and playing by 5.1 s, when the title's tween has ended at
		// its final place, scale and full alpha.
		Engine.Run(1.4f);
		Assert.False(audio.isPlaying);
		string log = Logged(() => Engine.Run(3.7f));
		Assert.True(audio.isPlaying);
		Assert.Contains("The shake completed!", log);
		Transform title = GameObject.Find("title").transform;
		Assert.Equal(new Vector3(-10.4f, 17.25f, 20), title.position);
		Assert.Equal(new Vector3(29, 29, 29), title.localScale);
		Assert.Equal(1, title.renderer.material.color.a);
		Assert.Equal(0, At("Player").z);
		Assert.Equal(new Vector3(0.13f, 0.07f, 54.6f), G("playBtn").transform.localScale);
		foreach (string b in new[] { "playBtn", "Store", "Settings", "Mg", "FBShare", "Lboard", "Achievments" })
			Assert.Equal(1, G(b).color.a);

		// A tap on Settings opens the popup to y 0.095 within 1.1 s; a second tap slides it back
		// to -0.3 and fades it out.
		Host.Tap(Host.Centre("Settings"));
		Engine.Run(1.1f);
		Assert.Equal(0.095f, At("SettingsPop").y, 4);
		Assert.Equal(0.13f, At("audioBtn").x, 4);
		Assert.Equal(0.7f, At("MgBtn").x, 4);
		Assert.Equal(1, G("SettingsPop").color.a);
		Host.Tap(Host.Centre("Settings"));
		Engine.Run(1.1f);
		Assert.Equal(-0.3f, At("SettingsPop").y, 4);
		Assert.Equal(-0.2f, At("audioBtn").x, 4);
		Assert.Equal(0, G("SettingsPop").color.a);

		// A tap on empty space near the top opens nothing and loads no level.
		Host.Tap(new Vector2(640, 700));
		Engine.Run(1.1f);
		Assert.Equal(-0.3f, At("SettingsPop").y, 4);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Single(Engine.LoadedLevels);

		Via(() => Host.Tap(Host.Centre("playBtn")), "HorseSelection");
		Load("Menu");
		Via(() => Host.Tap(Host.Centre("Store")), "StorePage");
		Load("Menu");
		Via(() => TapOn("PlayButton"), "Game");
		NoScriptErrors();
	}

	[Fact]
	public void Settings_button_opens_the_popup_on_a_menu_left_with_it_open()
	{
		Load("Menu");
		Host.Tap(Host.Centre("Settings"));
		// The popup is left open when leaving for the store; on the menu loaded next, one tap
		// still opens it to y 0.095.
		Via(() => Host.Tap(Host.Centre("Store")), "StorePage");
		Load("Menu");
		Host.Tap(Host.Centre("Settings"));
		Engine.Run(1.1f);
		Assert.Equal(0.095f, At("SettingsPop").y, 4);
		NoScriptErrors();
	}

	[Fact]
	public void Loading_loads_its_level_once_a_second_after_and_the_dots_cycle()
	{
		Loading.levelName = "StorePage";
		Load("LoadingScene");
		Assert.Equal(456, G("LoadingText").pixelInset.width);
		TextMesh dots = GameObject.Find("LoadingTxt").GetComponent<TextMesh>();
		Assert.Equal("Loading.", dots.text);
		// The level loads between 0.95 s and 1.05 s, and two further seconds bring no second load.
		Engine.Run(0.95f);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("StorePage", Application.loadedLevelName);
		Engine.Run(2);
		Assert.Single(Engine.LoadedLevels, "StorePage");

		// A loading screen that stays: its dots and its background.
		Load("LoadingScene");
		Object.Destroy(GameObject.Find("Loading"));
		dots = GameObject.Find("LoadingTxt").GetComponent<TextMesh>();
		GUITexture bg = G("bg");
		Assert.Equal(0, bg.color.a);
		// From 0.75 s on, each half second moves the dots one step through '..', '...', '.', while
		// the background goes from alpha 0 to 0.5 by 3.25 s.
		Engine.Run(0.75f);
		foreach (string s in new[] { "..", "...", ".", "..", "..." })
		{
			Engine.Run(0.5f);
			Assert.Equal("Loading" + s, dots.text);
		}
		Assert.Equal(0.5f, bg.color.a);
		NoScriptErrors();
	}

	[Fact]
	public void Horse_selection_sets_first_run_prefs_shows_saved_coins_and_leads_on()
	{
		// The first scene runs for a second before HorseSelection, which then holds a PopupAd
		// clone; on this first run coins and best distance are stored as the string "0".
		Load(Scenes.First);
		Engine.Run(1);
		Load("HorseSelection");
		Assert.NotNull(GameObject.Find("PopupAd(Clone)"));
		Assert.Equal("0", PlayerPrefs.GetString(GameEnums.totalCoinsNSR));
		Assert.Equal("0", PlayerPrefs.GetString(GameEnums.bestDistanceNSR));
		Assert.True(PlayerPrefs.HasKey(GameEnums.keysNumber));
		Assert.Equal("0", GameObject.Find("CoinsText").guiText.text);

		// The coin label reads the integer pref under totalCoinsOBDAREN, not the string pref
		// checked above.
		PlayerPrefs.SetInt(GameEnums.totalCoinsOBDAREN, 250);
		Load("HorseSelection");
		Assert.Equal("250", GameObject.Find("CoinsText").guiText.text);
		Engine.Run(1.8f);
		Host.Tap(Host.Centre("MenuMoreGames"));
		Assert.Equal("market://search?q=pub:YOUR_PUBLISHER_NAME", Engine.OpenedUrls.Single());
		Via(() => Host.Tap(Host.Centre("Menuplay")), "Game");
		NoScriptErrors();
	}

	[Fact]
	public void Rider_picker_steps_picks_and_plays_the_chosen_rider()
	{
		characterSelTween.charSelected = string.Empty;
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 2);
		Load("characterSelection");
		characterSelTween pick = characterSelTween.mee;
		Vector2 right = new Vector2(900, 700), left = new Vector2(500, 700);
		// Eight right-to-left swipes stop at index 6; the selected rider grows to scale 2 with
		// price and title shown, and swiping back returns it to scale 1.
		for (int i = 0; i < 8; i++) Host.Swipe(right, left);
		Assert.Equal(6, characterSelTween.index);
		Assert.Equal(Vector3.one * 2, pick.MainChars[6].transform.localScale);
		Assert.True(pick.priceArray[6].activeSelf && pick.titleArray[6].activeSelf);
		Host.Swipe(left, right);
		Assert.Equal(5, characterSelTween.index);
		Assert.Equal(Vector3.one, pick.MainChars[6].transform.localScale);
		Assert.False(pick.priceArray[6].activeSelf);
		// A swipe that runs 500 px down and only 200 px across leaves the index alone.
		Host.Swipe(right, new Vector2(700, 200));
		Assert.Equal(5, characterSelTween.index);
		for (int i = 0; i < 7; i++) Host.Swipe(left, right);
		Assert.Equal(0, characterSelTween.index);

		Renderer button = GameObject.Find("playOrBuys").renderer;
		// Ch3 selects index 2 with the play texture, Ch4 index 3 with the buy texture; with no
		// coins saved, tapping the button there loads nothing and picks no rider.
		TapOn("Ch3");
		Assert.Equal(2, characterSelTween.index);
		Assert.Equal(Vector3.one, pick.MainChars[0].transform.localScale);
		Assert.False(pick.priceArray[0].activeSelf || pick.titleArray[0].activeSelf);
		Assert.Equal("PlayButton", button.material.mainTexture.name);
		TapOn("Ch4");
		Assert.Equal(3, characterSelTween.index);
		Assert.Equal("BuyButton", button.material.mainTexture.name);
		TapOn("playOrBuys");
		Engine.Frame();
		Assert.Equal("characterSelection", Application.loadedLevelName);
		Assert.Equal(string.Empty, characterSelTween.charSelected);

		TapOn("home");
		Assert.Equal("Menu", Application.loadedLevelName);
		Load("characterSelection");
		TapOn("StoreButton");
		Assert.Equal("StorePage", Application.loadedLevelName);
		Load("characterSelection");
		((GameObject)Resources.Load("Player1")).AddComponent<GUIText>().text = "Player1";
		Via(() => TapOn("playOrBuys"), "Game");
		Assert.Equal("Player1", characterSelTween.charSelected);
		Assert.Equal("Player1", GameObject.Find("Player").guiText.text);
		NoScriptErrors();
	}

	[Fact]
	public void Rider_picker_row_slides_and_stops_at_its_ends_and_an_open_paid_slot_takes_its_price()
	{
		PlayerPrefs.SetInt(GameEnums.Coins, 30000);
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedChars, 2);
		Load("characterSelection");
		Assert.Equal("30000", GameObject.Find("TotalCoins").guiText.text);
		Transform row = characterSelTween.mee.CharGroup.transform;
		// Prev at the start leaves the row at 0, and five Nxt taps end at -4, so at least one tap
		// is stopped at the far end.
		TapOn("Prev");
		Engine.Run(0.2f);
		Assert.Equal(0, row.position.x);
		for (int i = 0; i < 5; i++)
		{
			TapOn("Nxt");
			Engine.Run(0.2f);
		}
		Assert.Equal(-4, row.position.x);
		// Buying Ch3 with 30000 coins leaves 5000, a price of 25000, keeps the unlocked count at 2
		// and goes into loading with Player3.
		TapOn("Ch3");
		TapOn("playOrBuys");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Equal(5000, PlayerPrefs.GetInt(GameEnums.Coins));
		Assert.Equal(2, PlayerPrefs.GetInt(GameEnums.TotalUnlockedChars));
		Assert.Equal("Player3", characterSelTween.charSelected);
		NoScriptErrors();
	}

	[Fact]
	public void Store_drag_scrolls_within_bounds_release_snaps_back_and_home_loads_menu()
	{
		Load("StorePage");
		Transform panel = GameObject.Find("Panel").transform;
		Host.Swipe(new Vector2(640, 700), new Vector2(640, 780));
		Assert.Equal(0, panel.position.y);
		// A 100 px upward drag held 0.5 s carries the panel to 6.5 and release snaps it to 5.5;
		// the opposite drag reaches -6.5 and snaps to -5.7, x staying at 20.
		Host.Press(new Vector2(640, 300));
		Engine.MousePosition = new Vector2(640, 400);
		Engine.Run(0.5f);
		Assert.Equal(6.5f, panel.position.y);
		Host.Release();
		Assert.Equal(5.5f, panel.position.y);
		Host.Press(new Vector2(640, 400));
		Engine.MousePosition = new Vector2(640, 300);
		Engine.Run(1);
		Assert.Equal(-6.5f, panel.position.y);
		Host.Release();
		Assert.Equal(-5.7f, panel.position.y);
		Assert.Equal(20, panel.position.x);
		TapOn("Home");
		Assert.NotNull(Object.FindObjectOfType<MenuPage>());
		NoScriptErrors();
	}

	[Fact]
	public void Settings_sizes_mute_goes_home_and_two_mute_clicks_swap_texture_and_volume()
	{
		mute.mute1 = false;
		Scenes.MainCamera(new Vector3(0, 0, -10));
		GUITexture button = Scenes.Gui("mute", 0.4f, 0.4f, 0, 0);
		mute m = button.gameObject.AddComponent<mute>();
		m.muteTex = new Texture2D(1, 1);
		m.unMuteTex = new Texture2D(2, 2);
		new GameObject("settings").AddComponent<settings>();
		Scenes.Box("Home", new Vector3(-4, -3, 0), Vector3.one);
		Engine.Frame();
		// The mute button is a sixth of the 1280-pixel width on both sides, about 213.33 pixels.
		Assert.Equal(1280 / 6f, button.pixelInset.width, 3);
		Assert.Equal(1280 / 6f, button.pixelInset.height, 3);
		// Each tap swaps texture and volume: muted gives muteTex and 0, the next tap unMuteTex and
		// 1.
		Host.Tap(Host.Centre("mute"));
		Assert.Same(m.muteTex, button.texture);
		Assert.Equal(0, AudioListener.volume);
		Host.Tap(Host.Centre("mute"));
		Assert.Same(m.unMuteTex, button.texture);
		Assert.Equal(1, AudioListener.volume);
		TapOn("Home");
		Assert.Equal("Menu", Application.loadedLevelName);
		NoScriptErrors();
	}

	// The pause screen's buttons on an empty level, the game paused and muted.
	static GameObject Pause()
	{
		Load("SM3DLevel-1Change");
		foreach (string n in new[] { "reset", "mute", "home", "Tgame", "closebutton" }) Scenes.Gui(n, 0, 0, 0, 0);
		mute m = GameObject.Find("mute").AddComponent<mute>();
		m.muteTex = new Texture2D(1, 1);
		m.unMuteTex = new Texture2D(2, 2);
		GameObject pause = new GameObject("pause");
		pause.AddComponent<pauseScreen>();
		Engine.Frame();
		// Pause is set only after the frame that starts pauseScreen, and the mute tap leaves mute1
		// set, which every resume must clear.
		Time.timeScale = 0;
		Gui_PlayArea.gamePause = true;
		Host.Tap(Host.Centre("mute"));
		return pause;
	}

	static void Resumed(string level)
	{
		Assert.Equal(1, Time.timeScale);
		Assert.False(Gui_PlayArea.gamePause);
		Assert.False(mute.mute1);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void Pause_screen_reset_close_and_home_each_resume_and_clear_the_flags()
	{
		GameObject pause = Pause();
		// A tap at (350, 120) changes nothing; (990, 280) closes the pause screen, puts back the
		// unmuted texture and resumes.
		Host.Tap(new Vector2(350, 120));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Gui_PlayArea.gamePause && mute.mute1 && pause.activeSelf);
		Host.Tap(new Vector2(990, 280));
		Assert.False(pause.activeSelf);
		Assert.Equal(2, GameObject.Find("mute").guiTexture.texture.width);
		Resumed("SM3DLevel-1Change");
		Pause();
		// The point (100, 120) resumes into Menu and (850, 120) into characterSelection, each with
		// all flags cleared.
		Host.Tap(new Vector2(100, 120));
		Resumed("Menu");
		Pause();
		Host.Tap(new Vector2(850, 120));
		Resumed("characterSelection");
		NoScriptErrors();
	}

	[Fact]
	public void Slide_panel_follows_a_drag_within_bounds_and_help_textures_are_sized()
	{
		Transform panel = Scenes.Obj("panel", Vector3.zero).transform;
		new GameObject("slide").AddComponent<objectsSlide>().targetObj = panel.gameObject;
		// A 200 px drag left for 1 s moves the panel to about -2; holding on and releasing ends
		// near -4.199, and a long drag back right stops near 0.599.
		Host.Press(new Vector2(800, 400));
		Engine.MousePosition = new Vector2(600, 400);
		Engine.Run(1);
		Assert.Equal(-2, panel.position.x, 1);
		Engine.Run(2);
		Host.Release();
		Engine.Run(1);
		Assert.Equal(-4.199f, panel.position.x, 3);
		Host.Press(new Vector2(600, 400));
		Engine.MousePosition = new Vector2(800, 400);
		Engine.Run(4);
		Assert.Equal(0.599f, panel.position.x, 3);

		// On a 1080x1920 screen each help texture is sized to 425.25 by 165 pixels.
		Screen.SetResolution(1080, 1920, true);
		HelpScript help = new GameObject("help").AddComponent<HelpScript>();
		help.Tilt_Right = Scenes.Gui("Tilt_Right", 0, 0, 0, 0);
		help.Tilt_Left = Scenes.Gui("Tilt_Left", 0, 0, 0, 0);
		help.Swipe_Up = Scenes.Gui("Swipe_Up", 0, 0, 0, 0);
		Engine.Frame();
		foreach (GUITexture t in new[] { help.Tilt_Right, help.Tilt_Left, help.Swipe_Up })
		{
			Assert.Equal(425.25f, t.pixelInset.width, 2);
			Assert.Equal(165, t.pixelInset.height, 2);
		}
		NoScriptErrors();
	}

	[Fact]
	public void Transition_asked_every_frame_fades_to_cyan_and_loads_once()
	{
		new GameObject("transition").AddComponent<screenTransition>();
		Engine.Frame();
		// Once screenTransition has run a frame, AutoFade's colour is cyan (0, 1, 1); the level
		// loads within 1.1 s and two more seconds add no second load.
		Color c = AutoFade.Current.CurrentColor;
		Assert.Equal(new[] { 0f, 1, 1 }, new[] { c.r, c.g, c.b });
		Engine.Run(1.1f);
		Assert.Equal("SM3DLevel-1Change", Application.loadedLevelName);
		Engine.Run(2);
		Assert.Single(Engine.LoadedLevels);
		NoScriptErrors();
	}
}
