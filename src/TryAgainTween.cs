/*
 * Animates the try-again panel in when it appears. iTween moves each button, the board, the title,
 * the three text objects and the score labels to fixed viewport positions over one second with an
 * easeOutQuint curve. It also fades the board to half opacity.
 */
using UnityEngine;

public class TryAgainTween : MonoBehaviour {
	public GUITexture Btn1;
	public GUITexture Btn2;
	public GUITexture Btn3;
	public GUITexture Btn4;
	public GUITexture Board;
	public GUITexture Title;
	public GUITexture BestDistance;
	public GUITexture Coins;
	public GUITexture Distance;
	public GameObject Text1;
	public GameObject Text2;
	public GameObject Text3;
    // Use this for initialization
	void Start () 
	{

		// Delays stagger the entrance. The board starts at once and the title at 0.2 s, then most
		// elements at 0.3 s, and Btn1 and Btn4, the lower row at y 0.01, last at 0.6 s. With
		// one-second tweens, the panel settles by 1.6 s.
		iTween.MoveTo(Btn1.gameObject, iTween.Hash("x", 0.19,"y", 0.01,"time", 1, "delay", 0.6, "easetype", "easeOutQuint"));
		iTween.MoveTo(Btn2.gameObject, iTween.Hash("x", 0.58,"y", 0.16,"time", 1,"delay", 0.3, "easetype", "easeOutQuint"));
		iTween.MoveTo(Btn3.gameObject, iTween.Hash("x", 0.19,"y", 0.16,"time", 1,"delay", 0.3, "easetype", "easeOutQuint"));
		iTween.MoveTo(Btn4.gameObject, iTween.Hash("x", 0.58,"y", 0.01,"time", 1,"delay", 0.6, "easetype", "easeOutQuint"));

		iTween.MoveTo(Board.gameObject, iTween.Hash("x", 0.086, "y", 0.2f,"time", 1,"delay", 0, "easetype", "easeOutQuint"));
		iTween.MoveTo(Title.gameObject, iTween.Hash("x", 0.44,"time", 1,"delay", 0.2, "easetype", "easeOutQuint"));
		iTween.MoveTo(Text1.gameObject, iTween.Hash("x", 0.57,"time", 1,"delay", 0.3, "easetype", "easeOutQuint"));
		iTween.MoveTo(Text2.gameObject, iTween.Hash("x", 0.57,"time", 1,"delay", 0.3, "easetype", "easeOutQuint"));
		iTween.MoveTo(Text3.gameObject, iTween.Hash("x", 0.57,"time", 1,"delay", 0.3, "easetype", "easeOutQuint"));
		iTween.MoveTo(BestDistance.gameObject, iTween.Hash("Y", 0.36,"time", 1,"delay", 0.3, "easetype", "easeOutQuint"));
		iTween.MoveTo(Coins.gameObject, iTween.Hash("Y", 0.6,"time", 1,"delay", 0.3, "easetype", "easeOutQuint"));
        iTween.MoveTo(Distance.gameObject, iTween.Hash("Y", 0.48, "time", 1, "delay", 0.3, "easetype", "easeOutQuint"));
        // The fade starts 0.1 s after the board begins moving, so the board dims while it slides
        // in and ends half transparent.
        iTween.FadeTo(Board.gameObject, iTween.Hash("alpha",0.5,"time", 1,"delay", 0.1, "easetype", "easeOutQuint"));
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
