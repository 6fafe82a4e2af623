/*
 * Animates a loading screen: the object spins each frame, and the background fades in after a
 * one-second delay. From one second on, a dot is added every half second, and the text resets once
 * it passes 10 characters, cycling through one to three dots.
 */
using UnityEngine;


public class loadRotater : MonoBehaviour
{
    public GameObject bg;
    public TextMesh loadingTxt;
    void Awake()
    {
        
        loadingTxt.text = "Loading.";
        iTween.FadeFrom(bg, iTween.Hash("a", 0, "time", 2, "delay", 1));
        InvokeRepeating("loadingprogress", 1, .5f);
    }
    void Update()
    {
        this.transform.Rotate(Vector3.back * 3);
    }
    void loadingprogress()
    {
        loadingTxt.text = loadingTxt.text + ".";
        if (loadingTxt.text.Length > 10)
        {
            loadingTxt.text = "Loading.";
        }
    }
}
