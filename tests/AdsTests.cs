/*
 * Tests of the ads manager run through the engine: Start serves TwoEntries from an XmlServer on
 * loopback, points one of the two XML URLs at an unreachable port, loads the first scene and waits
 * for the first AdMob request, by which point the settings are read. The tests then check which
 * entry is taken and how it is saved and restored, when interstitials are displayed, how the
 * popup's icons answer touches, and which Android web view calls come from the back key, share and
 * messages.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	/// <summary>
	/// Entry 5 comes first, yet the first test shows entry 2 is taken; XmlServer puts its own URL
	/// in place of {url}, so the left icon image is a PNG it serves.
	/// </summary>
	const string TwoEntries = @"<Ads>
	<Entry ID=""5""><AdmobID>unit-5</AdmobID><PublisherName>Five</PublisherName></Entry>
	<Entry ID=""2""><AdmobID>unit-2</AdmobID><NextLevel>Next</NextLevel><LevelLoadTime>1.5</LevelLoadTime><AdDelayTime>16</AdDelayTime>
		<MarketLink>mkt</MarketLink><GameName>Name</GameName><GameDescription>Desc</GameDescription><GamePackageName>pkg</GamePackageName>
		<AdmobXmlData>1,3</AdmobXmlData><CurrentIDPopupInfo>0,3</CurrentIDPopupInfo>
		<PublisherName>Two</PublisherName><MoreGamesURL>more</MoreGamesURL><ExitPageURL>exit</ExitPageURL>
		<MenuPopup><LeftIconURL>menu-left</LeftIconURL></MenuPopup>
		<LevelFailPopup><LeftIconURL>left</LeftIconURL><RightIconURL>right</RightIconURL><LeftIconImage>{url}.png</LeftIconImage></LevelFailPopup></Entry>
</Ads>";

	// The first scene started with the XML served on the first URL (or, with backup, on the backup
	// one), run until its settings are read.
	static OBMENOAdsManager Start(bool backup = false)
	{
		using (XmlServer server = new XmlServer(TwoEntries))
		{
			// Nowhere is port 9 on loopback, where nothing answers, so only one of the two URLs
			// gives XML.
			AdIDs.XML_Url = backup ? Nowhere : server.Url;
			AdIDs.Backup_XML_Url = backup ? server.Url : Nowhere;
			Load(Scenes.First);
			Assert.True(Host.RunUntil(() => AdMobAndroid.Requests.Any(), 1));
		}
		return OBMENOAdsManager.Instance;
	}

	[Fact]
	public void Start_up_takes_the_entry_of_its_id_saves_it_and_restores_it_on_the_next_start()
	{
		OBMENOAdsManager ads = Start(true);
		Assert.Equal("unit-2", AdIDs.Admob_ID);
		Assert.Equal("unit-2", PlayerPrefs.GetString(AdIDs.ADMOB));
		Assert.Equal("unit-2", AdMobAndroid.Requests.Single());
		// Entry 2 has LevelLoadTime 1.5: at 1.45 s the first scene is still loaded, by 1.55 s its
		// NextLevel is.
		Engine.Run(1.45f);
		Assert.Equal(Scenes.First, Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("Next", Application.loadedLevelName);

		Object.Destroy(ads.gameObject);
		AdIDs.Admob_ID = "stale";
		AdIDs.AdDelayTime = 90;
		// With both URLs unreachable, the values saved on the first start replace the stale ones
		// at once; after the failed fetch a second request goes out with the ID asserted below.
		AdIDs.XML_Url = AdIDs.Backup_XML_Url = Nowhere;
		Load(Scenes.First);
		Assert.Equal("unit-2", AdIDs.Admob_ID);
		Assert.Equal(16f, AdIDs.AdDelayTime);
		Assert.True(Host.RunUntil(() => AdMobAndroid.Requests.Count == 2, 1));
		Assert.Equal("YOUR_ADMOB_INTERSTITIAL_ID", AdIDs.Admob_ID);
		Assert.Equal(AdIDs.Admob_ID, AdMobAndroid.Requests[1]);
		NoScriptErrors();
	}

	[Fact]
	public void Interstitials_keep_to_no_ads_the_delay_window_and_the_listed_states()
	{
		OBMENOAdsManager ads = Start();
		// NoAds set to true blocks the display and hides Gplus; once it is false again the call
		// shows Gplus.
		PlayerPrefs.SetString("NoAds", "true");
		ads.ShowAd(GameState.GAME_PLAY);
		Assert.Equal(0, AdMobAndroid.Displayed);
		Assert.EndsWith("hideGplus()", Engine.AndroidCalls.Last());
		PlayerPrefs.SetString("NoAds", "false");
		ads.ShowAd(GameState.LEVEL_FAIL);
		Assert.EndsWith("showGplus()", Engine.AndroidCalls.Last());
		ads.ShowAd(GameState.LEVEL_FAIL);
		Assert.Equal(1, AdMobAndroid.Displayed);

		// A new request follows about one second after the display: none by 0.95 s, one by 1.05 s.
		Engine.Run(0.95f);
		Assert.Single(AdMobAndroid.Requests);
		Engine.Run(0.1f);
		Assert.Equal(new[] { "unit-2", "unit-2" }, AdMobAndroid.Requests);

		AdIDs.AdDelayTime = 0.2f;
		// The sleep lets 250 ms of wall-clock time pass beyond the 0.2 s delay; LEVEL_COMPLETE
		// then shows Gplus but displays nothing, while GAME_PLAY displays.
		System.Threading.Thread.Sleep(250);
		ads.ShowAd(GameState.LEVEL_COMPLETE);
		Assert.EndsWith("showGplus()", Engine.AndroidCalls.Last());
		Assert.Equal(1, AdMobAndroid.Displayed);
		ads.ShowAd(GameState.GAME_PLAY);
		Assert.Equal(2, AdMobAndroid.Displayed);
		NoScriptErrors();
	}

	// A touch on an icon, at the screen point where the popup's camera shows it.
	static void Touch(OBMENOPopupAd popup, GameObject icon)
	{
		Camera cam = popup.PopupCamera;
		Vector3 d = icon.transform.position - cam.transform.position;
		float s = cam.orthographicSize;
		// Maps the offset from the orthographic camera to pixels as (dx / (size * aspect) + 1) *
		// width / 2, so an icon straight ahead lands at (640, 400) on the default 1280x800 screen,
		// and one at dx = size * aspect on the right edge.
		Engine.Touches.Add(new Touch(new Vector2((d.x / (s * cam.aspect) + 1) * Screen.width / 2, (d.y / s + 1) * Screen.height / 2)));
		// One frame with the touch held and one without, so the press is seen going down and then
		// up.
		Engine.Frame();
		Engine.Touches.Clear();
		Engine.Frame();
	}

	[Fact]
	public void A_listed_state_builds_its_popup_whose_icons_open_their_links_while_shown()
	{
		OBMENOAdsManager ads = Start();
		ads.ShowPopupAd(GameState.GAME_PLAY);
		Engine.Frame();
		// GAME_PLAY builds no popup, LEVEL_FAIL does; its icons sit at x = ±7.25, 5000 up, and
		// only the left one gets an image.
		Assert.Null(Object.FindObjectOfType<OBMENOPopupAd>());
		ads.ShowPopupAd(GameState.LEVEL_FAIL);
		Engine.Frame();
		OBMENOPopupAd popup = Object.FindObjectOfType<OBMENOPopupAd>();
		Assert.Equal(1, popup.LeftIcon.renderer.material.mainTexture.width);
		Assert.Null(popup.RightIcon.renderer.material.mainTexture);
		Assert.Equal(new Vector3(7.25f, 5000, 0), popup.RightIcon.transform.position);
		Assert.Equal(new Vector3(-7.25f, 5000, 0), popup.LeftIcon.transform.position);

		ads.HidePopupAd();
		// After HidePopupAd only the first renderer stays on and every collider is off, so
		// touching an icon opens nothing.
		Assert.Equal(new[] { true, false, false, false }, popup.GetComponentsInChildren<Renderer>().Select(r => r.enabled));
		Assert.All(popup.GetComponentsInChildren<BoxCollider>(), c => Assert.False(c.enabled));
		Touch(popup, popup.LeftIcon);
		Assert.Empty(Engine.OpenedUrls);

		ads.ShowPopupAd();
		Assert.All(popup.GetComponentsInChildren<Renderer>(), r => Assert.True(r.enabled));
		Touch(popup, popup.LeftIcon);
		Touch(popup, popup.RightIcon);
		Touch(popup, popup.MoreGames);
		Assert.Equal(new[] { "left", "right", "market://search?q=pub:Two" }, Engine.OpenedUrls);
		NoScriptErrors();
	}

	static void Back()
	{
		Press(KeyCode.Escape);
		Engine.Frame();
	}

	[Fact]
	public void More_games_share_and_the_back_key_go_to_the_web_view()
	{
		OBMENOAdsManager ads = Start();
		Engine.AndroidCalls.Clear();
		ads.ShowMoreGames();
		ads.Share();
		// Back hides a shown web view and otherwise shows the exit page; unityhideWebView makes no
		// call but leaves the next Back to show the exit page again, as the expected string shows.
		ads.AndroidCallNonStatic();
		Back();
		Back();
		ads.AndroidCallStatic();
		Back();
		Back();
		ads.AndroidCallStatic();
		ads.SendMessage("unityhideWebView", "");
		Back();
		Assert.Equal("market://search?q=pub:Two", Engine.OpenedUrls.Single());
		Assert.Equal("nativeshare(mkt, Name\nDesc) mContext.setupViewStatic() showWebView(exit, pkg) hideWebView() "
			+ "showWebView(more, pkg) hideWebView() showWebView(exit, pkg) showWebView(more, pkg) showWebView(exit, pkg)",
			string.Join(" ", Engine.AndroidCalls).Replace("com.bribevia.moregames.webViewClass.", ""));

		Engine.AndroidCalls.Clear();
		// After unityhideGplus nothing is called for 1.95 s; hideGplus follows by 2.45 s and
		// showGplus by 2.55 s.
		ads.SendMessage("unityhideGplus", "");
		Engine.Run(1.95f);
		Assert.Empty(Engine.AndroidCalls);
		Engine.Run(0.5f);
		Assert.EndsWith("hideGplus()", Engine.AndroidCalls.Single());
		Engine.Run(0.1f);
		Assert.EndsWith("showGplus()", Engine.AndroidCalls.Last());
		NoScriptErrors();
	}
}
