/*
 * Drives the pause menu, which is built from screen-space GUI textures. Start finds each button by
 * name and sizes and places it as a fraction of the screen. Update passes each new click to
 * MovementControl, which tests the point against each button's screen rectangle. Leaving the pause
 * restores normal time, clears the shared pause flag and resets the mute flag.
 */
using UnityEngine;

public class pauseScreen : MonoBehaviour
{
    private GUITexture menuBg;
    private GUITexture audioBtn;
    private GUITexture resetBtn;
    private GUITexture homeBtn;
    private GUITexture mGamesBtn,closeBtn;
    public string levelName;
    public Color selectedOverColor;
    void Start()
    {

        levelName = Application.loadedLevelName;

        resetBtn = GameObject.Find("reset").guiTexture;
        // Buttons are squares one seventh of the screen width wide, placed a tenth of the screen
        // height up; on a screen 1280 wide, reset sits at x 800 and is about 183 px across.
        resetBtn.pixelInset = new Rect(Screen.width / 1.6f, Screen.height / 10, Screen.width / 7, Screen.width / 7);

        audioBtn = GameObject.Find("mute").guiTexture;
        audioBtn.pixelInset = new Rect(Screen.width / 2.2f, Screen.height / 10, Screen.width / 7, Screen.width / 7);

        homeBtn = GameObject.Find("home").guiTexture;
        homeBtn.pixelInset = new Rect(Screen.width / 20, Screen.height / 10, Screen.width / 7, Screen.width / 7);

        mGamesBtn = GameObject.Find("Tgame").guiTexture;
        mGamesBtn.pixelInset = new Rect(Screen.width / 4.5f, Screen.height / 10, Screen.width / 7, Screen.width / 7);

        closeBtn = GameObject.Find("closebutton").guiTexture;
        closeBtn.pixelInset = new Rect((Screen.width / 1.4f), (Screen.height / 3.8f), (Screen.width / 15), (Screen.width / 15));
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }
    }
    void MovementControl(Vector2 position)
    {
        if (resetBtn.GetScreenRect().Contains(position))
        {
            gameObject.SetActive(false);
           

            // Time.timeScale persists across scene loads, so it is reset to 1 here before leaving
            // for character selection.
            Time.timeScale = 1;
            Gui_PlayArea.gamePause = false;
            Application.LoadLevel("characterSelection");
            if (mute.mute1)
            {
                mute.mute1 = false;
                AudioListener.volume = 1;
            }
        }
        if (closeBtn.GetScreenRect().Contains(position))
        {
            // Close resumes the current game in place: the menu hides itself and play continues at
            // normal speed without a scene load.
            gameObject.SetActive(false);
            Time.timeScale = 1;
            Gui_PlayArea.gamePause = false;
            if (mute.mute1)
            {
                mute.mute1 = false;
                AudioListener.volume = 1;
                audioBtn.texture = audioBtn.GetComponent<mute>().unMuteTex;
            }
        }
        if (mGamesBtn.GetScreenRect().Contains(position))
        {

        }
        if (homeBtn.GetScreenRect().Contains(position))
        {


            Time.timeScale = 1;
            Gui_PlayArea.gamePause = false;
            Application.LoadLevel("Menu");
            if (mute.mute1)
            {
                mute.mute1 = false;
                AudioListener.volume = 1;
            }
        }
        if (audioBtn.GetScreenRect().Contains(position))
        {


        }
    }
}
