/*
 * Holds the keys and the current values of the settings the game reads at run time: ad unit, XML
 * sources, orientation, next scene and its load time, ad delay, play services, store listing and
 * billing key. The string constants name the settings, and the static fields carry the defaults in
 * use. GetAllIDs hands off to OBMENOReadXML.GetAdDetails, and OBMENOAdsManager calls it in
 * Awake before logging Admob_ID.
 */
using UnityEngine;

public class AdIDs : MonoBehaviour {

	/// <summary>
	/// The following Ids will be fetched from aws server
	/// </summary>
	
	public const string ADMOB = "AdmobID";
	public const string XML_LINK = "XmlUrl";
	public const string BACKUP_XML_LINK = "BackUpXmlUrl";
	public const string RESOURCES_XML = "LocalXmlFileName";
	public const string XML_ID_PREF = "XmlID";
	
	public const string IS_PORTRAIT = "IsPortraitGame";
	
	public const string NEXT_LEVEL = "NextLevel";
	public const string NEXT_LEVEL_LOADTIME = "LevelLoadTime";
	
	public const string AD_DELAY_TIME = "AdDelayTime";
	
	public const string PLAYGAMESERVICES_ID = "ClientID";
	public const string LEADERBOARD_ID = "LeaderBoardID";
	
	public const string GAME_URL = "MarketLink";
	public const string GAME_NAME = "GameName";
	public const string GAME_CAPTION = "GameCaption";
	public const string GAME_ICON_URL = "GameIconURL";
	public const string GAME_DESCRIPTION = "GameDescription";
	public const string GAME_PACKAGE_NAME = "GamePackageName";
	
	public const string INAPPBILLING_KEY = "GoogleIABKey";
	
	
	/// <summary>
	/// Set all below Ids and URLs to empty if it is not updated in the server.All ids will be fetched from server only
	/// </summary>
	
	public static string Admob_ID;
	
	public static string XML_Url = "https://xmlstore.example/allcomman.xml";
	public static string Backup_XML_Url = "http://downloads.example/mg/allcomman.xml";
	public static string Resources_XML_FileName = "allcomman";
	public static int Xml_ID = 2;
	
	public static bool IsPortraitGame = true;
	
	public static string NextLevel = "Menu";
	public static float NextLevelLoadTime = 0.5f;
	
	/// <summary>
	/// Minimum seconds between interstitials. OBMENOAdsManager.ShowAd skips requests within this
	/// window after an ad and schedules the next request 15 seconds before the window ends, so the
	/// default 90 gives a request at 75 s.
	/// </summary>
	public static float AdDelayTime = 90f;
	
	public static string ClientID = "YOUR_PLAY_GAMES_CLIENT_ID";
	
	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	
	/// <summary>
	/// Share in OBMENOMoreGames sends GameUrl together with GameName and Description, joined by a
	/// newline, to the native share call.
	/// </summary>
	public static string GameUrl = string.Empty;
	public static string GameName = string.Empty;
	public static string GameCaption = string.Empty;
	public static string IconURL = string.Empty;
	public static string Description = string.Empty;
	
	/// <summary>
	/// Passed with the more-games and exit page URLs to the native web view.
	/// </summary>
	public static string GamePackageName = "com.obmeno.jungleescaperun";
	
	public static string GoogleIABKey  = "YOUR_GOOGLE_IAB_PUBLIC_KEY";
	
	public static void GetAllIDs()
	{
		OBMENOReadXML.GetAdDetails();
	}
}
