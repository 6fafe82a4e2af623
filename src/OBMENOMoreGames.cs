/*
 * Bridges the game to a native Android web-view class. It opens the more-games page, the exit page
 * on the back key, a share sheet and a Google+ button, and it receives native callbacks by method
 * name. IsMoreGamesShowing and IsExitShowing track the open page so the back key closes it instead
 * of opening another. The unityhideWebView callback clears both flags.
 */
using UnityEngine;

public class OBMENOMoreGames : MonoBehaviour {

	[HideInInspector] public bool IsMoreGamesShowing = false; //to avoid multiple request
	[HideInInspector] public bool IsExitShowing = false; //to avoid multiple request
	
	/// <summary>
	/// This will be populated from XML
	/// </summary>
	[HideInInspector] public string MoreGamesURL;
	[HideInInspector] public string ExitPageURL;

    public void AndroidCallNonStatic()
	{		
		// Reads the static mContext object from the native class and calls setupViewStatic on it;
		// the using blocks release the Java references.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{

			using (AndroidJavaObject jo1 = jc.GetStatic<AndroidJavaObject>("mContext"))
			{
				jo1.Call("setupViewStatic");
			}
		}
	}

	public void AndroidCallStatic( )
	{
		using( AndroidJavaClass jcl = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			jcl.CallStatic("showWebView", new string[]{MoreGamesURL, AdIDs.GamePackageName});
		}
		IsMoreGamesShowing = true;
	}

	public void ShowMoreGames() {
		
		string url = "market://search?q=pub:{0}";
		string fullString = string.Format(url, OBMENOAdsManager.Instance.PublisherName);
		
		Application.OpenURL(fullString);
	}
	/// <summary>
	/// Call share function from java
	/// </summary>
	public void Share() {
		
		using(AndroidJavaClass jcl = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			jcl.CallStatic("nativeshare", new string[]{AdIDs.GameUrl, AdIDs.GameName + "\n" +  AdIDs.Description});
		}
	}

	//callback from java code
	void unityhideWebView(string str)
	{
		print ("---unityhidewebview---");
		IsMoreGamesShowing = false;
		IsExitShowing = false;
	}
		
	void unityhideGplus(string str)
	{
		print ("---unity hide gplus---");
		// Hides the button after 2 s and shows it again half a second later.
		Invoke("HideGplus", 2f);
		Invoke("ShowGplus", 2.5f);
	}

	public void ShowGplus() {
		using(AndroidJavaClass jcl = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			jcl.CallStatic("showGplus");
		}
	}

	public void HideGplus() {
		using(AndroidJavaClass jcl = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			jcl.CallStatic("hideGplus");
		}
	}

	void Update() {
				
		// The back key closes whichever page is open, or opens the exit page when none is, so a
		// second press closes it again.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			print ("---pluginTest backSPace pressed");
			using(AndroidJavaClass jcl = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
			{
				if(IsMoreGamesShowing)
				{
					jcl.CallStatic("hideWebView");
					IsMoreGamesShowing = false;
				}
				else if(IsExitShowing)  //similar logic as IsMoreGamesShowing
				{
					Debug.Log ("Is Showing already.. hiding now");
					jcl.CallStatic("hideWebView");
					IsExitShowing = false;
				}
				else
				{
					Debug.Log("Is hide already.. showing now");
					jcl.CallStatic("showWebView", new string[]{ExitPageURL, AdIDs.GamePackageName});
					IsExitShowing = true;
				}
			}
		}
	}
}
