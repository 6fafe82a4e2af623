/*
 * The ads manager's XML part. GetAdDetails puts the settings saved by an earlier run back into
 * AdIDs. LoadXMLData reads the settings XML from AdIDs.XML_Url, else Backup_XML_Url, else the
 * Resources file, takes the entry whose ID is AdIDs.Xml_ID, sets and saves each AdIDs setting the
 * entry holds, fills the ad data, has an interstitial requested with the ad unit, and then loads
 * AdIDs.NextLevel after NextLevelLoadTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

public class OBMENOReadXML : OBMENOMoreGames
{
	[HideInInspector] public List<string> AdmobXmlData = new List<string>();
	[HideInInspector] public List<string> CurrentIDPopupInfo = new List<string>();
	[HideInInspector] public AdDetails MenuPopup;
	[HideInInspector] public AdDetails LevelCompletePopup;
	[HideInInspector] public AdDetails LevelFailPopup;
	[HideInInspector] public string PublisherName;
	[HideInInspector] public bool IsMenuAdOn;
	[HideInInspector] public bool CanShowAd;

	/// <summary>
	/// Each key has a case in SetSetting and names both a PlayerPrefs entry and an element of the
	/// XML entry, so GetAdDetails and LoadXMLData walk the same list.
	/// </summary>
	static readonly string[] SettingKeys = {
		AdIDs.ADMOB, AdIDs.XML_LINK, AdIDs.BACKUP_XML_LINK, AdIDs.RESOURCES_XML, AdIDs.XML_ID_PREF,
		AdIDs.IS_PORTRAIT, AdIDs.NEXT_LEVEL, AdIDs.NEXT_LEVEL_LOADTIME, AdIDs.AD_DELAY_TIME,
		AdIDs.PLAYGAMESERVICES_ID, AdIDs.LEADERBOARD_ID, AdIDs.GAME_URL, AdIDs.GAME_NAME,
		AdIDs.GAME_CAPTION, AdIDs.GAME_ICON_URL, AdIDs.GAME_DESCRIPTION, AdIDs.GAME_PACKAGE_NAME,
		AdIDs.INAPPBILLING_KEY
	};

	/// <summary>
	/// Only keys that an earlier LoadXMLData saved are restored; the others keep their current
	/// AdIDs values.
	/// </summary>
	public static void GetAdDetails()
	{
		foreach(string key in SettingKeys)
		{
			if(PlayerPrefs.HasKey(key))
			{
				SetSetting(key, PlayerPrefs.GetString(key));
			}
		}
	}

	static void SetSetting(string key, string value)
	{
		switch(key)
		{
		case AdIDs.ADMOB: AdIDs.Admob_ID = value; break;
		case AdIDs.XML_LINK: AdIDs.XML_Url = value; break;
		case AdIDs.BACKUP_XML_LINK: AdIDs.Backup_XML_Url = value; break;
		case AdIDs.RESOURCES_XML: AdIDs.Resources_XML_FileName = value; break;
		case AdIDs.XML_ID_PREF: AdIDs.Xml_ID = int.Parse(value); break;
		case AdIDs.IS_PORTRAIT: AdIDs.IsPortraitGame = bool.Parse(value); break;
		case AdIDs.NEXT_LEVEL: AdIDs.NextLevel = value; break;
		// Floats are read in the invariant culture, so the text 2.5 means two and a half in any
		// device locale. This parse, int.Parse and bool.Parse throw on text they cannot read.
		case AdIDs.NEXT_LEVEL_LOADTIME: AdIDs.NextLevelLoadTime = float.Parse(value, CultureInfo.InvariantCulture); break;
		case AdIDs.AD_DELAY_TIME: AdIDs.AdDelayTime = float.Parse(value, CultureInfo.InvariantCulture); break;
		case AdIDs.PLAYGAMESERVICES_ID: AdIDs.ClientID = value; break;
		case AdIDs.LEADERBOARD_ID: AdIDs.LeaderBoardID = value; break;
		case AdIDs.GAME_URL: AdIDs.GameUrl = value; break;
		case AdIDs.GAME_NAME: AdIDs.GameName = value; break;
		case AdIDs.GAME_CAPTION: AdIDs.GameCaption = value; break;
		case AdIDs.GAME_ICON_URL: AdIDs.IconURL = value; break;
		case AdIDs.GAME_DESCRIPTION: AdIDs.Description = value; break;
		case AdIDs.GAME_PACKAGE_NAME: AdIDs.GamePackageName = value; break;
		case AdIDs.INAPPBILLING_KEY: AdIDs.GoogleIABKey = value; break;
		}
	}

	public IEnumerator LoadXMLData()
	{
		string xmlText = null;
		// The two URLs are read before the entry below can change them, so new link settings from
		// the XML apply only to a later load.
		foreach(string url in new string[]{AdIDs.XML_Url, AdIDs.Backup_XML_Url})
		{
			WWW www = new WWW(url);
			yield return www;
			if(string.IsNullOrEmpty(www.error))
			{
				xmlText = www.text;
				break;
			}
			BribeviaDebug.Log("XML not read from " + url + " : " + www.error);
		}
		if(xmlText == null)
		{
			xmlText = (Resources.Load(AdIDs.Resources_XML_FileName) as TextAsset).text;
		}

		XmlDocument doc = new XmlDocument();
		doc.LoadXml(xmlText);
		foreach(XmlNode entry in doc.DocumentElement.SelectNodes("Entry"))
		{
			// IDs are compared as text against Xml_ID's decimal form, so an ID written 03 does not
			// match Xml_ID 3. Only the first matching entry is used, through the break below.
			if(entry.Attributes["ID"].Value != AdIDs.Xml_ID.ToString())
			{
				continue;
			}
			foreach(string key in SettingKeys)
			{
				XmlNode node = entry[key];
				// A missing element leaves that setting as it was and saves nothing for it.
				if(node != null)
				{
					// Settings apply at once, so when this entry holds NextLevel and
					// NextLevelLoadTime, the wait and load at the end use the entry's values.
					SetSetting(key, node.InnerText);
					PlayerPrefs.SetString(key, node.InnerText);
				}
			}
			// Split on commas gives two items for a,b, and one empty string, not an empty list,
			// for a missing or empty element.
			AdmobXmlData = new List<string>(Text(entry, "AdmobXmlData").Split(','));
			CurrentIDPopupInfo = new List<string>(Text(entry, "CurrentIDPopupInfo").Split(','));
			PublisherName = Text(entry, "PublisherName");
			MoreGamesURL = Text(entry, "MoreGamesURL");
			ExitPageURL = Text(entry, "ExitPageURL");
			AdDetails[] popups = new AdDetails[3];
			string[] popupNames = {"MenuPopup", "LevelCompletePopup", "LevelFailPopup"};
			for(int i = 0; i < popups.Length; i++)
			{
				XmlNode node = entry[popupNames[i]];
				popups[i] = new AdDetails();
				// With no element for this popup, node is null and Text gives empty strings for
				// all its fields.
				popups[i].LeftIconURL = Text(node, "LeftIconURL");
				popups[i].RightIconURL = Text(node, "RightIconURL");
				// The icons download one after another, six in all, so the next-level wait starts
				// only after the last one. A failed download leaves that texture null.
				WWW left = new WWW(Text(node, "LeftIconImage"));
				yield return left;
				popups[i].LeftIconTexture = string.IsNullOrEmpty(left.error) ? left.texture : null;
				WWW right = new WWW(Text(node, "RightIconImage"));
				yield return right;
				popups[i].RightIconTexture = string.IsNullOrEmpty(right.error) ? right.texture : null;
			}
			MenuPopup = popups[0];
			LevelCompletePopup = popups[1];
			LevelFailPopup = popups[2];
			break;
		}
		// Saving, the ad request and the next-level load all happen even when no entry matched.
		PlayerPrefs.Save();
		// RequestAds is found by name on this object's scripts at run time, so renaming that
		// method breaks no build.
		SendMessage("RequestAds");

		yield return new WaitForSeconds(AdIDs.NextLevelLoadTime);
		Application.LoadLevel(AdIDs.NextLevel);
	}

	static string Text(XmlNode parent, string name)
	{
		// A null parent or a missing child gives an empty string, so callers need no null checks.
		XmlNode node = parent == null ? null : parent[name];
		return node == null ? string.Empty : node.InnerText;
	}
}
