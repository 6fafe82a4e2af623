/*
 * Shows a menu advert if an ads manager exists, sizes the loading caption to the screen, and once
 * the level named in the static field is fully streamed, loads it after one second.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	
	public Texture2D wheelTexture;
	GUITexture loadTexture;
	Rect wheelPosition;
	Vector2 wheelCenter;
	public GUITexture LoadintText;
	public static string levelName=string.Empty;
	 float min;
	float GUIPageWidth = 1280.0f;
	float GUIPageHeight = 800.0f;
	
	float angle = 10;
	Vector2 deltaPivot = Vector2.zero;	
	
	// Use this for initialization
	void Start () {
	
		if(OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
		}
		GuiTextureSizer(LoadintText,456.0f,76.0f);
	}
	void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight) {

		// Maps a size on the 1280x800 page to the screen: 456x76 on 1920x1080 gives 684 by 102.6
		// pixels.
		GUITextureName.pixelInset = new Rect(0f, 0f, Screen.width*(GUITextureWidth/GUIPageWidth), Screen.height*(GUITextureHeight/GUIPageHeight));

	}
	// Update is called once per frame
	void Update () {
	
		// Checked every frame, so a new coroutine starts on each frame the progress equals 1.
		if(Application.GetStreamProgressForLevel(levelName)==1)
		{
			StartCoroutine(wait());
		}
	}
	
	void OnGUI()
	{
	}
	IEnumerator wait()
	{		
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(levelName);
	}
}
