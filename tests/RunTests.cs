// The run: the Game scene played through the engine's host side.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	/// <summary>
	/// Centre point used as the start of every swipe.
	/// </summary>
	static readonly Vector2 Mid = new Vector2(640, 400);
	GameObject rider;
	PlyerMStright P;
	static LoopTrackCs L { get { return LoopTrackCs.mee; } }
	static SmoothFollowCs C { get { return SmoothFollowCs.mee; } }
	Animator A { get { return P.anim; } }
	float Z { get { return rider.transform.position.z; } }

	/// <summary>
	/// Runs the first scene for a second and then zeroes the ad delay, so ads in the following
	/// scene are not held back by it.
	/// </summary>
	static void Ads() { Load(Scenes.First); Engine.Run(1); AdIDs.AdDelayTime = 0; }

	void Play(bool first = false)
	{
		// A fixed seed makes every random choice in a run repeatable from test to test.
		Random.seed = 5;
		// isStart decides whether the start position and tutorial hints of a first start are used.
		LoopTrackCs.isStart = first;
		// These statics outlive scene loads, so each run resets them before loading.
		characterSelTween.charSelected = "";
		PlyerMStright.boosterEnabled = false;
		Spawn();
	}

	void Spawn()
	{
		Load("Game");
		// One frame runs the scene's Start methods, which spawn the rider before Rider looks up
		// Player.
		Engine.Frame();
		Rider();
	}

	void Rider()
	{
		rider = GameObject.Find("Player");
		P = rider.GetComponent<PlyerMStright>();
	}

	/// <summary>
	/// Host.Contacts delivers the rider's contacts on every step before the condition is checked.
	/// </summary>
	bool RideUntil(System.Func<bool> done, float seconds) { return Host.RunUntil(() => { Host.Contacts(rider); return done(); }, seconds); }
	bool RideToEnd() { return RideUntil(() => P.StopRun, 15); }
	static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }
	static void Swipe(float dx, float dy) { Host.Swipe(Mid, Mid + new Vector2(dx, dy)); }
	static bool On(string name) { return GameObject.Find(name); }
	static void Tap(string name) { Host.Tap(Host.Centre(name)); }
	static BoxCollider Put(string tag, float z) { return Scenes.Box(tag, new Vector3(0, 1, z), new Vector3(2, 2, 2), tag, true); }
	/// <summary>
	/// The box is placed at z=-500, behind the rider, so only the sent message counts and not a
	/// real touch.
	/// </summary>
	void Hit(string tag) { rider.SendMessage("OnTriggerEnter", Put(tag, -500)); }

	[Fact]
	public void Run_start_spawns_the_chosen_rider_and_plays_the_tutorial_on_the_first_app_start_only()
	{
		Ads();
		int shown = AdMobAndroid.Displayed;
		// Each prefab is tagged with its own name, so the spawned rider's tag shows which prefab
		// was used.
		foreach (string n in new[] { "TempleCastleRun3DChar", "Player3" }) ((GameObject)Resources.Load(n)).tag = n;
		Play(true);
		Assert.Equal(shown + 1, AdMobAndroid.Displayed);
		Assert.Equal("TempleCastleRun3DChar", rider.tag);
		// On a first start the rider spawns at z 0 to 3. Player3 below spawns at 50 to 53.
		Assert.InRange(Z, 0, 3);
		Assert.False(L.TryAgainGUI.activeSelf || L.pauseGUI.activeSelf || L.saveMeGUI.activeSelf);
		Assert.All(new[] { L.track1, L.track2 }, t => Assert.Single(t.themes, g => g.activeSelf));
		// The three hints must reach their positions in turn within the given times, and they have
		// faded to alpha 0 four seconds later.
		Assert.True(Host.RunUntil(() => L.help1.transform.position.y > 0.64f, 3));
		Assert.True(Host.RunUntil(() => L.help2.transform.position.x < 0.01f, 5));
		Assert.True(Host.RunUntil(() => L.help3.transform.position.x > 0.59f, 5));
		Engine.Run(4);
		Assert.All(new[] { L.help1, L.help2, L.help3 }, h => Assert.Equal(0, h.color.a));

		characterSelTween.charSelected = "Player3";
		Spawn();
		Assert.Equal("Player3", rider.tag);
		Assert.InRange(Z, 50, 53);

		// Setting isStart again still puts the rider at the start, but the first hint stays at
		// y=0.5 instead of rising past 0.64.
		LoopTrackCs.isStart = true;
		Spawn();
		Assert.InRange(Z, 0, 3);
		Engine.Run(2);
		Assert.Equal(0.5f, L.help1.transform.position.y);
		NoScriptErrors();
	}

	[Fact]
	public void Passing_a_track_groups_end_moves_the_other_group_ahead_and_speeds_the_runner_up()
	{
		Play();
		// The ends are 4766 apart. For the first end, 5766 - 4766 - 150 gives a rider z of 850 to
		// 852 when the group moves.
		float[] ends = { 5766, 10532, 15298 };
		for (int i = 0; i < 3; i++)
		{
			// The groups alternate: the first pass moves group 1, the next group 0, then group 1
			// again.
			Transform moved = L.TrackGroup2[(i + 1) % 2].transform;
			Assert.True(Host.RunUntil(() => moved.position.z == ends[i], 70));
			Assert.InRange(Z, ends[i] - 4766 - 150, ends[i] - 4766 - 148);
			// Each move raises velocity by 1 (91, 92, 93) and animator speed by 0.01 (1.01, 1.02,
			// 1.03).
			Assert.Equal(91 + i, P.PlayerVelocity);
			Assert.Equal(1.01f + i * 0.01f, A.speed, 4);
		}
		NoScriptErrors();
	}

	[Fact]
	public void Runner_runs_steers_by_tilt_within_25_nudges_jumps_on_ground_only_rolls_and_falls()
	{
		Play();
		Engine.Run(1);
		float z = Z;
		Engine.Run(1);
		// The rider covers 90 units per second.
		Assert.Equal(90, Z - z, 1);
		foreach (float tilt in new[] { 0.3f, -0.5f })
		{
			Engine.Acceleration = new Vector3(tilt, 0, 0);
			Engine.Run(3);
			// A tilt of 0.3 settles at x=15, and a tilt of -0.5 hits the -25 clamp.
			Assert.Equal(tilt < -0.4f ? -25 : 15, rider.transform.position.x, 2);
		}
		Engine.Acceleration = new Vector3(-1, 0, 0);
		// A left swipe at the -25 clamp leaves x at -25, while a right swipe nudges it to -23.8
		// even though the full left tilt is still held.
		Swipe(-100, 0);
		Engine.Run(3);
		Assert.Equal(-25, rider.transform.position.x, 2);
		Swipe(100, 0);
		Engine.Run(3);
		Assert.Equal(-23.8f, rider.transform.position.x, 2);

		// Roll clears within 0.9 seconds. Jump lasts at least 0.8 seconds with y above 8 and
		// clears by 0.9.
		Swipe(0, -100);
		Assert.True(A.GetBool("Roll"));
		Engine.Run(0.9f);
		Assert.False(A.GetBool("Roll"));
		Swipe(0, 100);
		Assert.True(A.GetBool("Jump"));
		Engine.Run(0.8f);
		Assert.True(A.GetBool("Jump") && rider.transform.position.y > 8);
		Engine.Run(0.1f);
		Assert.False(A.GetBool("Jump"));
		// A second upward swipe straight after the first jump does not set Jump.
		Swipe(0, 100);
		Engine.Run(0.3f);
		Assert.False(A.GetBool("Jump"));

		// Without the ground the fall lasts more than 28 seconds before StopRun, and the try-again
		// panel shows on the next frame.
		GameObject.Find("Ground").SetActive(false);
		float t0 = Time.time;
		Assert.True(Host.RunUntil(() => P.StopRun, 40));
		Assert.True(Time.time - t0 > 28);
		Engine.Frame();
		Assert.True(L.TryAgainGUI.activeSelf);
		NoScriptErrors();
	}

	[Fact]
	public void Hazards_spare_a_runner_in_power_mode_rolling_or_boosted_and_the_specials_change_the_world()
	{
		Play();
		// Power mode spares the Obstacle hit, rolling spares SlideObstacle and the booster spares
		// the Box005 collision. The runs after the magnet show that each of these hits stops a
		// plain run.
		Hit("powerKey");
		Hit("Obstacle");
		Swipe(0, -100);
		Hit("SlideObstacle");
		PlyerMStright.boosterEnabled = true;
		rider.SendMessage("OnCollisionEnter", new Collision(new GameObject("Box005")));
		Assert.False(P.StopRun);

		// The desert and stop triggers switch skybox, rain, fog and camera position together. The
		// snow triggers switch skybox and snowfall.
		Hit("skyDesert");
		Assert.True(RenderSettings.skybox == L.skyDesert && L.rainFall.activeSelf && !RenderSettings.fog && C.changeCamPosition == 2);
		Hit("skyDesertStop");
		Assert.True(RenderSettings.skybox == L.skyBox1 && !L.rainFall.activeSelf && RenderSettings.fog && C.changeCamPosition == 1);
		Hit("snowFallTrigger");
		Assert.True(RenderSettings.skybox == L.skyIce && L.snowFall.activeSelf);
		Hit("snowStopTrigger");
		Assert.True(RenderSettings.skybox == L.skyBox1 && !L.snowFall.activeSelf);
		Hit("Key");
		Hit("Key");
		Assert.Equal(2, PlayerPrefs.GetInt(GameEnums.Keys));
		C.magnetIcon.transform.position = Vector3.one;
		// The magnet lasts between 14.9 and 15.1 seconds, and when it ends the icon is put back at
		// the origin.
		Hit("Magnet");
		Engine.Run(14.9f);
		Assert.True(PlyerMStright.magnetEnabled);
		Engine.Run(0.2f);
		Assert.True(!PlyerMStright.magnetEnabled && C.magnetIcon.transform.position == Vector3.zero);

		// More than 15 seconds after the power key, the same obstacle now stops the run.
		Hit("Obstacle");
		Assert.True(P.StopRun);
		Play();
		Hit("SlideObstacle");
		Assert.True(P.StopRun);
		Play();
		rider.SendMessage("OnCollisionEnter", new Collision(new GameObject("Box005")));
		Assert.True(P.StopRun);
		NoScriptErrors();
	}

	[Fact]
	public void A_run_picks_up_the_coins_and_its_end_shows_the_try_again_panel_with_the_distances_and_coins_after_the_popup_and_then_the_interstitial()
	{
		Ads();
		Play();
		int shown = AdMobAndroid.Displayed;
		// The scene is expected to hold Coin0 to Coin4; all five are collected before the run ends
		// at z 896 to 899.
		GameObject[] coins = Enumerable.Range(0, 5).Select(i => GameObject.Find("Coin" + i)).ToArray();
		Assert.True(RideToEnd());
		Assert.All(coins, c => Assert.False(c.activeSelf));
		Assert.InRange(Z, 896, 899);
		Assert.True(A.GetBool("Die"));
		Engine.Frame();
		Assert.True(L.TryAgainGUI.activeSelf && L.audio.clip == L.tryagainSound && On("PopupAd(Clone)"));
		// The interstitial shows between 0.75 and 0.8 seconds after the panel and popup appear.
		Engine.Run(0.75f);
		Assert.Equal(shown, AdMobAndroid.Displayed);
		Engine.Run(0.05f);
		Assert.Equal(shown + 1, AdMobAndroid.Displayed);
		int d = C.distanceTraveled;
		Assert.InRange(d, 80, 84);
		Assert.Equal(new[] { "" + d, "" + d, "5" }, new[] { L.distanceTravelled.text, L.bestDistance.text, L.coinsCollected.text });
		// The first run's distance becomes the saved best, and its 5 coins become the saved total.
		Assert.Equal(d, PlayerPrefs.GetInt(GameEnums.bestDistanceOBDAREN));
		Assert.Equal(5, PlayerPrefs.GetInt(GameEnums.totalCoinsOBDAREN));

		Play();
		// An obstacle at z=300 ends the second run sooner, so its distance is shown but the best
		// stays d.
		Put("ObstacleNew", 300);
		Assert.True(RideToEnd());
		Engine.Frame();
		Assert.Equal(new[] { "" + C.distanceTraveled, "" + d, "5" }, new[] { L.distanceTravelled.text, L.bestDistance.text, L.coinsCollected.text });
		Assert.Equal(d, PlayerPrefs.GetInt(GameEnums.bestDistanceOBDAREN));
		NoScriptErrors();
	}

	[Fact]
	public void Panel_buttons_pause_resume_go_home_retry_and_open_more_games_and_share()
	{
		Ads();
		Play();
		Engine.Run(1);
		Tap("pauseButton");
		Assert.True(Time.timeScale == 0 && AudioListener.volume == 0 && L.pauseGUI.activeSelf && !On("pauseButton"));
		float z = Z;
		Engine.Run(1);
		// While paused, the rider does not move.
		Assert.Equal(z, Z);
		Tap("pauseMore");
		// The pause panel's more-games button opens exactly one URL.
		Assert.Equal("market://search?q=pub:YOUR_PUBLISHER_NAME", Engine.OpenedUrls.Single());
		Tap("pauseReset");
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1 && !L.pauseGUI.activeSelf && On("pauseButton"));
		Engine.Run(1);
		Assert.True(Z > z + 80);
		Tap("pauseButton");
		Tap("pauseHome");
		// Going home restores time and volume and loads LoadingScene, with HorseSelection as the
		// level it will load next.
		Assert.True(Time.timeScale == 1 && AudioListener.volume == 1 && Loading.levelName == "HorseSelection" && Application.loadedLevelName == "LoadingScene");

		Play();
		Hit("ObstacleNew");
		Engine.Run(2);
		Tap("TryAgainMore");
		Assert.Equal(2, Engine.OpenedUrls.Count);
		Tap("shareOnFb");
		Assert.Contains(Engine.AndroidCalls, c => c.Contains("nativeshare"));
		Tap("TryAgainReset");
		Assert.True(Loading.levelName == "Game" && Application.loadedLevelName == "LoadingScene");
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Game", 2));
		// After the reload, one frame spawns the new rider so that Rider can find it.
		Engine.Frame();
		Rider();
		Hit("ObstacleNew");
		Engine.Run(2);
		Tap("TryAgainHome");
		Assert.True(Loading.levelName == "HorseSelection" && Application.loadedLevelName == "LoadingScene");
		NoScriptErrors();
	}

	[Fact]
	public void A_fall_with_a_key_offers_save_me_which_spends_the_key_else_the_timer_counts_down_to_try_again_on_screen()
	{
		Play();
		Put("lifeKey", 300);
		Put("lifeKey", 320);
		Assert.True(RideToEnd());
		// Both life keys are counted before the run ends.
		Assert.Equal(2, PlayerPrefs.GetInt(GameEnums.keysNumber));
		Engine.Run(1);
		Assert.True(L.saveMeGUI.activeSelf && !L.TryAgainGUI.activeSelf && !On("pauseButton"));
		// Save me resumes the run, restores the play music and spends one key.
		Tap("saveMePlay");
		Assert.True(!P.StopRun && !A.GetBool("Die") && !L.saveMeGUI.activeSelf && On("pauseButton") && L.audio.clip == L.PlayAreaSound);
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.keysNumber));
		float z = Z;
		Assert.True(RideToEnd());
		Assert.True(Z > z + 250 && !L.TryAgainGUI.activeSelf);
		GUIText timer = L.saveMeGUI.GetComponent<Timer>().MyTime;
		List<string> seconds = new List<string>();
		Assert.True(Host.RunUntil(() =>
		{
			// Each new timer text is recorded once, so the list holds the countdown in order.
			if (L.saveMeGUI.activeSelf && seconds.LastOrDefault() != timer.text) seconds.Add(timer.text);
			return L.TryAgainGUI.activeSelf;
		}, 3.1f));
		Assert.Equal(new[] { "03", "02", "01" }, seconds.Take(3));
		Assert.False(L.saveMeGUI.activeSelf);
		Assert.Equal("5", L.coinsCollected.text);
		Engine.Run(1.6f);
		// A negative y skips that axis, so only x=0.3 is checked for these labels.
		foreach (string label in new[] { "BestDistance", "Coins", "Distance" }) At(label, .3f, -1);
		At("coinsTexture", .02f, .9f);
		At("distanceTexture", .02f, .8f);
		NoScriptErrors();
	}

	[Fact]
	public void Camera_shows_the_distance_switches_views_keeps_power_modes_top_view_10s_and_saves_the_best()
	{
		Play();
		Transform cam = C.transform, aj = LoopTrackCs.Aj;
		Engine.Run(3);
		// The label is recomputed here from the camera's z with the same formula.
		Assert.Equal("Distance : " + Mathf.RoundToInt((cam.position.z + 1178) / 25), C._distance.text);
		// The camera sits 3 along x from Aj in the first view and 8 in the second.
		Assert.Equal(3, cam.position.x - aj.position.x, 2);
		Tap("changePosition");
		Engine.Run(1.3f);
		Assert.True(C.changeCamPosition == 2 && Mathf.Abs(cam.eulerAngles.y - 270) < 0.01f);
		Assert.Equal(8, cam.position.x - aj.position.x, 2);
		Tap("changePosition");
		Assert.Equal(1, C.changeCamPosition);
		Tap("changeTopPosition");
		Engine.Run(1.3f);
		Assert.True(C.onlyTopView && C.changeCamPosition2 == 2 && Mathf.Abs(cam.eulerAngles.x - 50) < 0.01f);
		Tap("changeTopPosition");
		Assert.True(C.onlyTopView && C.changeCamPosition2 == 1);
		Tap("changePosition");
		Assert.False(C.onlyTopView);

		// The power key forces top view for between 9.9 and 10.1 seconds, then returns to camera
		// position 1.
		Hit("powerKey");
		Engine.Run(9.9f);
		Assert.True(C.onlyTopView && C.changeCamPosition2 == 1);
		Engine.Run(0.2f);
		Assert.True(!C.onlyTopView && C.changeCamPosition == 1);
		Hit("ObstacleNew");
		Engine.Frame();
		// The distance is saved on the frame after the hit.
		Assert.Equal(C.distanceTraveled, PlayerPrefs.GetInt(GameEnums.Distance));
		NoScriptErrors();
	}

	// The level-failed screen placed in the Game scene; its best, coins and distance texts.
	static GUIText[] LevelFailInGame()
	{
		GUIText[] texts = new GUIText[3];
		Engine.RegisterScene("Game", () =>
		{
			Scenes.Game();
			texts[0] = Scenes.Text("bestTxt");
			texts[1] = Scenes.Text("Coins");
			texts[2] = Scenes.Text("distanceTxt");
			new GameObject("levelFail").AddComponent<levelFail>();
		});
		return texts;
	}

	void TapAhead(string name)
	{
		Transform cam = Camera.main.transform;
		// The box is put 3 units in front of the camera, so a tap at its screen point lands on it.
		Vector3 at = cam.position + cam.forward * 3;
		Scenes.Box(name, at, Vector3.one);
		Host.Tap(Host.OnScreen(at));
	}

	[Fact]
	public void Level_failed_screen_adds_the_coins_once_shows_the_better_distance_and_replays_or_goes_home()
	{
		GUIText[] texts = LevelFailInGame();
		PlayerPrefs.SetInt(GameEnums.Coins, 10);
		PlayerPrefs.SetInt(GameEnums.Distance, 500);
		Play();
		// No coins are added at load. Coins go from 10 to 15 once the run has ended.
		Assert.Equal(10, PlayerPrefs.GetInt(GameEnums.Coins));
		Assert.True(RideToEnd());
		Engine.Run(1);
		Assert.Equal(15, PlayerPrefs.GetInt(GameEnums.Coins));
		// The saved best of 500 is shown because this run is shorter.
		Assert.Equal(new[] { "500", "15", "" + C.distanceTraveled }, texts.Select(t => t.text));
		TapAhead("replay");
		Assert.True(Loading.levelName == "Game" && Application.loadedLevelName == "LoadingScene");

		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Game", 2));
		// Lowering the saved best before the first frame makes this run's distance the one shown
		// as best.
		PlayerPrefs.SetInt(GameEnums.Distance, 10);
		Engine.Frame();
		Rider();
		// Reloading does not add the coins a second time.
		Assert.Equal(15, PlayerPrefs.GetInt(GameEnums.Coins));
		Put("ObstacleNew", 500);
		Assert.True(RideToEnd());
		Engine.Run(1);
		Assert.Equal(new[] { "" + C.distanceTraveled, "15" }, texts.Take(2).Select(t => t.text));
		TapAhead("home");
		Assert.True(Loading.levelName == "Menu" && Application.loadedLevelName == "LoadingScene");
		NoScriptErrors();
	}

	static void At(string name, float x, float y)
	{
		Vector3 p = GameObject.Find(name).transform.position;
		// A negative argument skips that axis.
		if (x >= 0) Assert.Equal(x, p.x, 3);
		if (y >= 0) Assert.Equal(y, p.y, 3);
	}

	[Fact]
	public void Try_again_panel_tweens_in_and_forsaveMe_counts_100_to_0()
	{
		Play();
		Hit("ObstacleNew");
		Assert.True(Host.RunUntil(() => L.TryAgainGUI.activeSelf, 1));
		Engine.Run(1.6f);
		At("TryAgainHome", .19f, .01f);
		At("TryAgainReset", .58f, .16f);
		At("TryAgainMore", .19f, .16f);
		At("shareOnFb", .58f, .01f);
		At("tryaAgainBoard", .086f, .2f);
		At("tryagainTxt", .44f, .8f);
		At("BestDistance", .3f, .36f);
		At("Coins", .3f, .6f);
		At("Distance", .3f, .48f);
		foreach (string t in new[] { "bestDistance", "coinsCollected", "distanceTravelled" }) At(t, .57f, -1);
		Assert.Equal(0.5f, GameObject.Find("tryaAgainBoard").guiTexture.color.a, 3);

		// Counting starts at 100: "99" after 10 frames, "1" after 207 and "0" after 208. The
		// static countDown then stays at 0.
		GUIText count = Scenes.Text("count");
		count.gameObject.AddComponent<forsaveMe>().decrease = count;
		Frames(10);
		Assert.Equal("99", count.text);
		Frames(197);
		Assert.Equal("1", count.text);
		Frames(1);
		Assert.Equal("0", count.text);
		Frames(10);
		Assert.Equal(0, forsaveMe.countDown);
		NoScriptErrors();
	}
}
