/*
 * Sizes the mute button to a square one sixth of the screen width at the inset origin. On each
 * click it raycasts into the scene and loads the Menu scene when an object named Home is hit.
 */
using UnityEngine;

public class settings : MonoBehaviour {

    GUITexture audioBtn;
    RaycastHit hit = new RaycastHit();
    Ray ray = new Ray();
	// Use this for initialization
	void Start () {
        audioBtn = GameObject.Find("mute").guiTexture;
        audioBtn.pixelInset = new Rect(0, 0, Screen.width / 6f, Screen.width / 6f);
      
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.name.Equals("Home"))
                {
                    Application.LoadLevel("Menu");
                }
                if (hit.transform.name.Equals("Mg"))
                {
              
                }

            }
        }
	}
}
