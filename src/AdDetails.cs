/*
 * One popup's ad data from the XML: the two icon images and the URLs they open.
 */
using UnityEngine;

[System.Serializable]
public class AdDetails
{
	public Texture2D LeftIconTexture;
	public Texture2D RightIconTexture;
	public string LeftIconURL;
	public string RightIconURL;
}
