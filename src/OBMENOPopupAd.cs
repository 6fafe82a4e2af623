/*
 * Shows a two-icon popup with a more-games button through its own camera. SetPositions applies any
 * supplied textures and places the icons symmetrically near the view's edges. Update raycasts
 * touches and opens the URL of the icon hit.
 */
using UnityEngine;

public class OBMENOPopupAd : MonoBehaviour {
	
	public Camera PopupCamera;
	
	public GameObject LeftIcon;
	public GameObject RightIcon;
	public GameObject MoreGames;
	
	[HideInInspector] public string LeftURL;
	[HideInInspector] public string RightURL;
	[HideInInspector] public string PublisherName;

	[HideInInspector] public Texture2D LeftIconTexture;
	[HideInInspector] public Texture2D RightIconTexture;
	[HideInInspector] public Texture2D MoreGamesIconTexture;
	
	private Ray ray;
	private RaycastHit hit;
	private Vector3 touchPosition;
	
	private float height;
	private float width;
	
	[HideInInspector] public float offSet = 0.25f;
	
	string moreGamesURL = "market://search?q=pub:{0}";
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// A touch is needed for the ray, but opening also needs GetMouseButtonDown(0), which Unity
		// raises for the first touch by default, so only the frame a touch begins opens a link.
		if(Input.touchCount <=0)
		{
			return;
		}
		
		touchPosition = Input.GetTouch(0).position;
		
		ray = PopupCamera.ScreenPointToRay(touchPosition);
		
		if(Physics.Raycast(ray, out hit))
		{
			if (Input.GetMouseButtonDown(0))
			{
				if(hit.collider.gameObject == LeftIcon)
				{
					Application.OpenURL(LeftURL);
				}
				else if(hit.collider.gameObject == RightIcon)
				{
					Application.OpenURL(RightURL);
				}
				else if (hit.collider.gameObject == MoreGames)
				{
					string correctForm = string.Format(moreGamesURL, PublisherName);
					Debug.Log("URL : " + correctForm);
					Application.OpenURL(correctForm);
				}
			}
		}
		
	}
	
	public void SetPositions()
	{
		// The visible world size of the orthographic camera, where orthographicSize is half the
		// height; for example, size 5 at aspect 0.5625 gives 10 by 5.625.
		height = PopupCamera.orthographicSize*2;
		width = PopupCamera.aspect * height;
		
		if(LeftIconTexture != null)
		{
			LeftIcon.renderer.material.mainTexture = LeftIconTexture;
		}
		
		if(RightIconTexture != null)
		{
			RightIcon.renderer.material.mainTexture = RightIconTexture;
		}
		
		if(MoreGamesIconTexture != null)
		{
			MoreGames.renderer.material.mainTexture = MoreGamesIconTexture;
		}
		
		Vector3 newPos = LeftIcon.transform.position;
		
		// Both icons take the left icon's y, z and scale. With width 5.625, scale 1 and offSet
		// 0.25, the right icon lands at x 2.0625 and the left mirrors it to -2.0625.
		newPos.x = width/2 - LeftIcon.transform.localScale.x/2 - offSet;
		
		RightIcon.transform.position = newPos;
		
		newPos.x *= -1;
		
		LeftIcon.transform.position = newPos;
	}
}
