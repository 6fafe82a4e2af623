using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	const string TwoEntries = @"<Ads>
	<Entry ID=""5""><AdmobID>unit-5</AdmobID><PublisherName>Five</PublisherName></Entry>
	<Entry ID=""2""><AdmobID>unit-2</AdmobID><NextLevel>HorseSelection</NextLevel><LevelLoadTime>1.5</LevelLoadTime>
		<AdDelayTime>40</AdDelayTime><AdmobXmlData>1,3</AdmobXmlData><CurrentIDPopupInfo>0,3</CurrentIDPopupInfo>
		<PublisherName>Two</PublisherName><MoreGamesURL>more-2</MoreGamesURL><ExitPageURL>exit-2</ExitPageURL>
		<LevelFailPopup><LeftIconURL>left-2</LeftIconURL><RightIconURL>right-2</RightIconURL></LevelFailPopup></Entry>
</Ads>";

	[Fact]
	public void Start_up_takes_the_entry_of_its_id_saves_it_and_restores_it_on_the_next_start()
	{
		using (XmlServer server = new XmlServer(TwoEntries))
		{
			AdIDs.XML_Url = server.Url;
			AdIDs.Backup_XML_Url = Nowhere;
			Load(Scenes.First);
		}
		OBMENOAdsManager ads = OBMENOAdsManager.Instance;
		Assert.Equal("unit-2", AdIDs.Admob_ID);
		Assert.Equal(40f, AdIDs.AdDelayTime);
		Assert.Equal(new[] { "1", "3" }, ads.AdmobXmlData);
		Assert.Equal(new[] { "0", "3" }, ads.CurrentIDPopupInfo);
		Assert.Equal("Two", ads.PublisherName);
		Assert.Equal("exit-2", ads.ExitPageURL);
		Assert.Equal("left-2", ads.LevelFailPopup.LeftIconURL);
		Assert.Equal("unit-2", PlayerPrefs.GetString(AdIDs.ADMOB));
		Assert.Equal("unit-2", AdMobAndroid.Requests.Single());

		Engine.Run(1.4f);
		Assert.Equal(Scenes.First, Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("HorseSelection", Application.loadedLevelName);

		Object.Destroy(ads.gameObject);
		AdIDs.Admob_ID = "stale";
		AdIDs.XML_Url = AdIDs.Backup_XML_Url = Nowhere;
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		try { Load(Scenes.First); }
		finally { System.Console.SetOut(new System.IO.StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true }); }
		Assert.Contains("Admob id : unit-2", log.ToString());
		NoScriptErrors();
	}
}
