/*
 * Runs the level-failed screen. The first OnGUI call after the player's run stops adds this run's
 * coins to the saved coin total, reads the run distance and keeps the larger of it and the stored
 * distance as the best. Update keeps showing those three numbers in scene texts found by name in
 * Start. Clicks are raycast into the scene and matched by the hit object's name; replay and home
 * set the loading scene's target level and then load the loading scene.
 */
using UnityEngine;

public class levelFail : MonoBehaviour
{
    private GUITexture menuBg;
    private GUITexture audioBtn;
    private GUITexture resetBtn;
    private GUITexture homeBtn;
    private GUITexture mGamesBtn;
    private GUITexture achivements;
    private GUITexture google;
    private GUITexture noAds;
    public GUIStyle replayStyle,menuStyle,MgamesStyle,LBoardsStyle,AchivementsStyle,patch,TryAgainStyle;
	GUIStyle textStyle = new GUIStyle();
	public GUIStyle textStyle2 = new GUIStyle();
    GUIText highTxt;
    GUIText Distance;
    public string levelName;
    RaycastHit hit = new RaycastHit();
    Ray ray = new Ray();
    int TotalCoins;
    GUIText Coins;
    public Font _font;
    int TotalDistancePrev;
    int TotalDistance;
    int BestDistance;
    /// <summary>
    /// Guards the one-time save in OnGUI; without it, coins would be added to PlayerPrefs again on
    /// every GUI event while the run stays stopped.
    /// </summary>
    bool runSaved;
    void Start()
    {
        highTxt = GameObject.Find("bestTxt").guiText;
        Coins = GameObject.Find("Coins").guiText;
        Distance = GameObject.Find("distanceTxt").guiText;
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.name.Equals("replay"))
                {

                    Loading.levelName = "Game";
                    Application.LoadLevel("LoadingScene");
                }

                if (hit.transform.name.Equals("home"))
                {

                    Loading.levelName = "Menu";
                    Application.LoadLevel("LoadingScene");
                }

                if (hit.transform.name.Equals("mg"))
                {
                }

                if (hit.transform.name.Equals("achievs"))
                {
                }

                if (hit.transform.name.Equals("LB"))
                {
                }

                if (hit.transform.name.Equals("fb"))
                {
                }
            }
        }
        // Font size follows screen width with integer division, e.g. a screen 720 px wide gives
        // size 40.
        highTxt.fontSize = Screen.width / 18;
        Coins.fontSize = Screen.width / 18;
        Distance.fontSize = Screen.width / 18;
        highTxt.text = BestDistance.ToString();
        Coins.text = TotalCoins.ToString();
        Distance.text = TotalDistance.ToString();
       
    }
    void OnGUI()
    {

        textStyle.normal.textColor = Color.white;
		textStyle.fontStyle=FontStyle.Normal;
		textStyle2.fontStyle=FontStyle.Bold;
        textStyle.font = _font;
        textStyle.fontSize = Screen.width / 18;
        textStyle2.fontSize =Screen.width / 20;
       
        if (PlyerMStright.playerStraight.StopRun && !runSaved)
        {
           
            TotalCoins = PlayerPrefs.GetInt(GameEnums.Coins) + Gui_PlayArea.gui.Coins;
            PlayerPrefs.SetInt(GameEnums.Coins, TotalCoins);
            TotalDistancePrev = PlayerPrefs.GetInt(GameEnums.Distance);
            TotalDistance = SmoothFollowCs.mee.distanceTraveled;
            // Best distance is the larger of this run and the stored value; e.g. stored 500 and a
            // run of 620 give 620, while a run of 400 gives 500.
            if(TotalDistance > TotalDistancePrev)
            {
                BestDistance = TotalDistance;
            }
            else
            {
                BestDistance = TotalDistancePrev;
            }
            runSaved = true;
        }

    }
}
