/*
 * Runs the main menu. Start sizes the GUITexture buttons from the screen width, schedules iTween
 * intros and plays audio after a delay. On each left click, Update first raycasts for a 3D
 * PlayButton and then hands the pixel position to MovementControl. MovementControl toggles the
 * settings popup through show or sets Loading.levelName and loads LoadingScene.
 */
using UnityEngine;
using System.Collections;
public class MenuPage : MonoBehaviour {


	/// <summary>
	/// Reused by Update; the ray is rebuilt from the mouse position on each left click.
	/// </summary>
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	public GameObject title;
	public GameObject Player;
	public GUITexture Gplus;
	public GUITexture FBShare;
	public GUITexture Settings;
	public GUITexture SettingsPop;
	public GUITexture audioBtn;
	public GUITexture MgBtn;
	public GUITexture Lboard;
	public GUITexture Achievments;
	public GUITexture playBtn;
	public GUITexture Store;
	public GUITexture Mg;
	/// <summary>
	/// True while the popup is hidden, so the next Settings tap shows it; MovementControl flips it
	/// after each toggle.
	/// </summary>
	bool showSettings=true ;
	/// <summary>
	/// Static, so this count of Start calls survives scene loads within one run.
	/// </summary>
	public static int showedtimes=0;
	AsyncOperation op;
	// Use this for initialization
	void Start () {

		showedtimes++;

		// Sizes depend on width only, so buttons stay square; at 1080 px wide Settings is 135x135,
		// playBtn 180x180 and SettingsPop 900 by about 441.
		Settings.pixelInset = new Rect (0, 0, Screen.width / 8, Screen.width / 8);
		SettingsPop.pixelInset = new Rect (0, 0, Screen.width / 1.2f, Screen.width / 2.45f);
		Lboard.pixelInset = new Rect (0, 0, Screen.width / 10, Screen.width / 10);
		Achievments.pixelInset = new Rect (0, 0, Screen.width / 10, Screen.width / 10);
		FBShare.pixelInset = new Rect (0, 0, Screen.width / 8, Screen.width / 8);
		playBtn.pixelInset = new Rect (0, 0, Screen.width / 6, Screen.width / 6);
		Store.pixelInset = new Rect (0, 0, Screen.width / 8, Screen.width / 8);
		audioBtn.pixelInset = new Rect (0, 0, Screen.width / 8, Screen.width / 8);
		MgBtn.pixelInset = new Rect (0, 0, Screen.width / 8, Screen.width / 8);

		iTween.MoveTo (Player.gameObject, iTween.Hash ("z", 0, "time", 5, "delay", 0));
		iTween.FadeTo (title.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 0,"easetype","easeincubic"));
		// Fades in from 2 s to 3 s, then iTween calls ShakeComplete on this object; the elastic
		// scale below starts at 2.5 s and overlaps the fade.
		iTween.FadeTo (playBtn.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", 2,"easetype","easeincubic","onComplete", "ShakeComplete", "onCompleteTarget", gameObject));
		iTween.ScaleTo (playBtn.gameObject, iTween.Hash ("x", 0.13, "y", 0.07, "z", 54.6, "time", 1, "delay", 2.5,"easetype","easeOutElastic"));
		iTween.FadeTo (Store.gameObject, iTween.Hash ("alpha", 1, "time", 0.7, "delay", 3,"easetype","easeincubic"));

		iTween.MoveTo (title.gameObject, iTween.Hash ("x",-10.4, "y", 17.25, "time", 1, "delay", 2,"easetype","easeOutElastic"));
		iTween.ScaleTo (title.gameObject, iTween.Hash ("x", 29, "y", 29, "z", 29, "time", 2, "delay", 2,"easetype","easeOutElastic"));
		iTween.FadeTo (title.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 0,"easetype","easeincubic"));

		iTween.FadeTo (Settings.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 2,"easetype","easeincubic"));
		iTween.FadeTo (Mg.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 2,"easetype","easeincubic"));
		iTween.FadeTo (FBShare.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 3,"easetype","easeincubic"));
		iTween.FadeTo (Lboard.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 3.2,"easetype","easeincubic"));
		iTween.FadeTo (Achievments.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 3.2,"easetype","easeincubic"));

		StartCoroutine (PlayAudio ());


	}

	void ShakeComplete() {
		Debug.Log("The shake completed!");
	}
	void MovementControl(Vector2 position)
	{
		// GetScreenRect and Input.mousePosition are both in pixels, so the point is tested
		// directly; the three checks are separate ifs.
		if ( Settings.GetScreenRect().Contains(position)) {
			if(showSettings){
				show(true);
				showSettings=false;
			}
			else{
				show(false);
				showSettings=true;
			}

		}
		if (playBtn.GetScreenRect ().Contains (position)) {
			Loading.levelName = "HorseSelection";
			Application.LoadLevel ("LoadingScene");
		}
		if (Store.GetScreenRect().Contains(position)){
			Loading.levelName = "StorePage";
			Application.LoadLevel("LoadingScene");
		}
	}
	/// <summary>
	/// true moves audioBtn and MgBtn to x 0.13 and 0.7 and the popup to y 0.095 while fading them
	/// in; false moves them to x -0.2 and y -0.3 in viewport units and fades them out, each over 1
	/// s.
	/// </summary>
	void show(bool boo){
		if(boo){
			iTween.MoveTo(audioBtn.gameObject, iTween.Hash("x",0.13f, "time",1, "delay",0));
			iTween.FadeTo(audioBtn.gameObject, iTween.Hash("alpha",1, "time",1, "delay",0));
			
			iTween.MoveTo(MgBtn.gameObject, iTween.Hash("x",0.7, "time",1, "delay",0));
			iTween.FadeTo(MgBtn.gameObject, iTween.Hash("alpha",1, "time",1, "delay",0));
			
			iTween.MoveTo(SettingsPop.gameObject, iTween.Hash("y",0.095f, "time",1, "delay",0));
			iTween.FadeTo(SettingsPop.gameObject, iTween.Hash("alpha",1, "time",1, "delay",0));
		}else{
			iTween.MoveTo(audioBtn.gameObject, iTween.Hash("x",-0.2f, "time",1, "delay",0));
			iTween.FadeTo(audioBtn.gameObject, iTween.Hash("alpha",0, "time",1, "delay",0));
			
			iTween.MoveTo(MgBtn.gameObject, iTween.Hash("x",-0.2f, "time",1, "delay",0));
			iTween.FadeTo(MgBtn.gameObject, iTween.Hash("alpha",0, "time",1, "delay",0));

			iTween.FadeTo(SettingsPop.gameObject, iTween.Hash("alpha",0, "time",1, "delay",0));

			iTween.MoveTo(SettingsPop.gameObject, iTween.Hash("y",-0.3f, "time",1, "delay",0));
		}

		
		
	}
	IEnumerator PlayAudio(){
		// Plays this object's AudioSource 1.5 s after Start.
		yield return new WaitForSeconds(1.5f);
		audio.Play();
	}
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				// Only a collider named exactly PlayButton loads the Game level; MovementControl
				// still runs for the same click.
				if(hit.transform.name=="PlayButton"){
					Loading.levelName = "Game";
					Application.LoadLevel("LoadingScene");
				}

			}

			MovementControl(Input.mousePosition);
			
		}

	}
}
