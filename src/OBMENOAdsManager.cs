/*
 * Drives ad display from a single object that persists across scenes. Awake loads the IDs, and
 * Start loads XML data, whose loader then requests the first interstitial. ShowAd calls ShowGplus or
 * HideGplus by state. It then shows an interstitial only for non-paying users, outside the AdDelayTime window,
 * and when AdmobXmlData contains the state's number, and it schedules the next request. Popups are
 * built from a prefab with the state's AdDetails and are shown or hidden by switching their
 * renderers and colliders.
 */
using UnityEngine;
using System.Collections;

public class OBMENOAdsManager : OBMENOReadXML
{

	public static bool IsAdmobReadyToDisplay = false;
	
	static OBMENOAdsManager _instance;
	
	/// <summary>
	/// Singleton Class
	/// </summary>
	/// <value>The instance.</value>
	public static OBMENOAdsManager Instance
	{
		get
		{
			if(_instance == null)
			{
				// Found in the scene on first access and cached; while none exists the getter
				// returns null and searches again on each access.
				_instance = GameObject.FindObjectOfType<OBMENOAdsManager>();
			}
			return _instance;
		}
		
	}
	
	System.DateTime adShownTime;
	
	#region BASIC_FUNCTIONS
	
	void Awake()
	{
		// Keeping the object across scenes preserves adShownTime, so the delay window spans scene
		// changes.
		DontDestroyOnLoad(this);
		
		//all the ids will be initialized here
		AdIDs.GetAllIDs();
		
		
		Debug.Log("Admob id : " + AdIDs.Admob_ID);
	}
	
	
	void Start()
	{
		BribeviaDebug.Log ("Authenticating play game services");
		
		StartCoroutine(LoadXMLData());
	}

	
	public void ShowAd(GameState currentState)
	{
		if(currentState == GameState.LEVEL_COMPLETE || currentState == GameState.LEVEL_FAIL)
		{
			ShowGplus();
		}
		else
		{
			HideGplus();
		}
		
		//Check if user is not a paid user
		if(PlayerPrefs.GetString("NoAds", "false") == "true")
		{
			return;
		}
		// adShownTime starts at DateTime.MinValue, so the first call that gets this far always
		// passes the check.
		if(System.DateTime.Now.Subtract(adShownTime).TotalSeconds < AdIDs.AdDelayTime)
		{
			return;
		}
		
		if(AdmobXmlData.Contains(((int)currentState).ToString()))
		{
			adShownTime = System.DateTime.Now;
			// The next request fires 15 seconds before the window closes, so a fresh interstitial
			// is requested before another show is allowed.
			Invoke("nextAdRequestTime", AdIDs.AdDelayTime-15.0f);
			AdMobAndroid.displayInterstital();
		}
		
		else if(currentState == GameState.MENU && IsMenuAdOn)
		{
			IsMenuAdOn = false;
		}
	}
	
	public void ShowPopupAd()
	{
		OBMENOPopupAd popupAd = FindObjectOfType<OBMENOPopupAd>();
		if(popupAd)
		{
			// Only the first OBMENOPopupAd found is affected, and every renderer under it, the
			// root included, is switched on.
			Renderer[] childrenRenderers = popupAd.GetComponentsInChildren<Renderer>();
			
			foreach(Renderer child in childrenRenderers)
			{
				child.enabled = true;
			}
			
			BoxCollider[] childrenColliders = popupAd.GetComponentsInChildren<BoxCollider>();
			
			foreach(BoxCollider collider in childrenColliders)
			{
				collider.enabled = true;
			}
		}
	}
	
	public void HidePopupAd()
	{
		OBMENOPopupAd popupAd = FindObjectOfType<OBMENOPopupAd>();
		if(popupAd)
		{
			Renderer[] childrenRenderers = popupAd.GetComponentsInChildren<Renderer>();
			
			foreach(Renderer child in childrenRenderers)
			{
				// The popup root's own renderer stays on while hiding, though all colliders, the
				// root's included, are switched off.
				if(child.gameObject != popupAd.gameObject)
				{
					child.enabled = false;
				}
			}
			
			BoxCollider[] childrenColliders = popupAd.GetComponentsInChildren<BoxCollider>();
			
			foreach(BoxCollider collider in childrenColliders)
			{
				collider.enabled = false;
			}
		}
	}
	
	
	/// <summary>
	/// Called when ad has been shown for a particular interval. It will reset values for next ad.
	/// </summary>
	void nextAdRequestTime()
	{
		// Clears the ready flag and requests the next interstitial with the current ad unit ID;
		// ShowAd invokes this ahead of the delay expiry.
		IsAdmobReadyToDisplay = false;
		AdMobAndroid.requestInterstital (AdIDs.Admob_ID);
	}
	
	public void ShowPopupAd(GameState currentState)
	{
		// Only states listed in CurrentIDPopupInfo get a popup, and only MENU, LEVEL_COMPLETE and
		// LEVEL_FAIL map to one; other listed states do nothing.
		if(!CurrentIDPopupInfo.Contains(((int)currentState).ToString()))
		{
			return;
		}
		
		switch(currentState)
		{
		case GameState.MENU:
			InstantiatePopupAd(MenuPopup);
			break;
			
		case GameState.LEVEL_COMPLETE:
			InstantiatePopupAd(LevelCompletePopup);
			break;
			
		case GameState.LEVEL_FAIL:
			InstantiatePopupAd(LevelFailPopup);
			break;
		}
		
	}
	
	public void InstantiatePopupAd(AdDetails adDetails)
	{
		// Each call creates a new copy of the PopupAd prefab. Textures replace the prefab's only
		// when supplied, while URLs are copied whenever adDetails is set. SetPositions then
		// applies the textures and places the icons.
		GameObject newPopup = Instantiate(Resources.Load("Prefabs/PopupAd")) as GameObject;
		OBMENOPopupAd obmenoPopupAd = newPopup.GetComponent<OBMENOPopupAd>();
		if(adDetails != null && adDetails.LeftIconTexture != null)
		{
			obmenoPopupAd.LeftIconTexture = adDetails.LeftIconTexture;
		}
		
		if(adDetails != null && adDetails.RightIconTexture != null)
		{
			obmenoPopupAd.RightIconTexture = adDetails.RightIconTexture;
		}
		
		if(adDetails != null)
		{
			obmenoPopupAd.LeftURL = adDetails.LeftIconURL;
		}
		
		if(adDetails != null)
		{
			obmenoPopupAd.RightURL = adDetails.RightIconURL;
		}
		
		obmenoPopupAd.PublisherName = PublisherName;
		
		obmenoPopupAd.SetPositions();
		
	}
	
	private IEnumerator NextAdDelay(float waitTime)
	{
		// Clears CanShowAd for waitTime seconds, then sets it again; it only runs when started
		// through StartCoroutine.
		CanShowAd = false;
		
		yield return new WaitForSeconds(waitTime);
		
		CanShowAd = true;
	}
	
	void RequestAds()
	{
		// Preloads an interstitial so displayInterstital has one to show; called once by LoadXMLData
		// when the settings are read.
		AdMobAndroid.requestInterstital (AdIDs.Admob_ID);
	}

	#endregion
}
