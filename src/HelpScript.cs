/*
 * Scales three help overlay textures to the current screen, treating their sizes as given on an
 * 800 by 1280 reference page.
 */
using UnityEngine;

public class HelpScript : MonoBehaviour {

	public GUITexture Tilt_Right;
	public GUITexture Tilt_Left;
	public GUITexture Swipe_Up;
	private float GUIPageWidth = 800.0f;
	private float GUIPageHeight = 1280.0f;


	// Use this for initialization
	void Start () 
	{
		GuiTextureSizer(Tilt_Right, 315.0f, 110.0f);
		GuiTextureSizer(Tilt_Left, 315.0f, 110.0f);
		GuiTextureSizer(Swipe_Up, 315.0f, 110.0f);


	}

	void GuiTextureSizer (GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight)
	{
		// Width and height scale separately and the inset is anchored at the texture's origin. For
		// example, on a 1080 by 1920 screen, 315 by 110 becomes about 425 by 165 pixels.
		GUITextureName.pixelInset = new Rect(0.0f, 0.0f, Screen.width*(GUITextureWidth/GUIPageWidth), Screen.height*(GUITextureHeight/GUIPageHeight));
	}

	// Update is called once per frame
	void Update () 
	{
	
	}

	void HelpCalling ()
	{

	}
}
