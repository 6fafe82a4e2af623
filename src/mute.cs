/*
 * Toggles game sound when its GUI texture is clicked: a static flag records the state, the texture
 * swaps between the muted and unmuted images, and the global listener volume goes to 0 or 1.
 */
using UnityEngine;

public class mute : MonoBehaviour
{
    public static bool mute1;public Texture2D muteTex, unMuteTex;
    void Start()
    {
    }

    void OnMouseDown()
    {
        if (!mute1)
        {
            mute1 = true;
            transform.guiTexture.texture = muteTex;
            


            AudioListener.volume = 0;
        }
        else
        {
            mute1 = false;
            transform.guiTexture.texture = unMuteTex;


            AudioListener.volume = 1f;
        }
    }
    void Update()
    {
        
      

        
    }
}
