/*
 * Counts down from countDownSeconds in static fields shared with other scripts, and writes the
 * remaining seconds into a GUIText.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    public static float restSeconds;
    public static int roundedRestSeconds;
    int displaySeconds, displayMinutes;
    string text;// Text to display.
    public GUIText MyTime;
    public static float guiTime;
    GUIStyle myStyle = new GUIStyle();
    public static int countDownSeconds=3; // You can change this!

    void Start()
    {

        MyTime.fontSize = Screen.width / 35;
        print("guiTime :  " + guiTime);
    }
    void Update()
    {
       
    }

    void OnGUI()
    {
        if (gameObject.activeInHierarchy)
        {
            // Advances by half a frame's time on each OnGUI call; OnGUI can run several times per
            // frame, so the real rate depends on GUI events.
            guiTime = Time.deltaTime / 2 + guiTime;

            restSeconds = countDownSeconds - guiTime;

            if (restSeconds <= 0)
            {
                print("TimeUP add appears hear");
            }
            // Round the timer seconds to an integer.

            roundedRestSeconds = Mathf.CeilToInt(restSeconds);

            // Calculate display minutes & seconds from the above integer.
            displaySeconds = Mathf.Abs(roundedRestSeconds % 60);
            displayMinutes = Mathf.Abs(roundedRestSeconds / 60);

            // Combine
            text = string.Format("{1:00}", displayMinutes, displaySeconds);
            MyTime.text = text;
        }
    }
}
