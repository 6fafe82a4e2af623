/*
 * Scrolls a shop panel up and down by dragging inside a touch area. Start stretches the Touch_tex
 * GUI texture over most of the screen, and a press inside it records the start point. While the
 * pointer is held inside, the panel steps 0.25 units per frame in the drag's direction, within
 * ±6.5. On release the panel snaps back into -5.7..5.5, and a click raycast onto an object named
 * Home loads the menu scene.
 */
using UnityEngine;

public class store_tween : MonoBehaviour {

    GUITexture touch;
    Vector2 currentPos;
    float dragY;
    public GameObject TargetObject;

    RaycastHit hit = new RaycastHit();
    Ray ray = new Ray();



	void Start () 
    {
        touch=GameObject.Find("Touch_tex").guiTexture;
        touch.pixelInset = new Rect(-Screen.width/2, -Screen.height/2.5f, Screen.width, Screen.height/1.4f);

        print(TargetObject.gameObject.transform.position.y);
	}

    



	// Update is called once per frame
	void Update () 
    {

        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.name.Equals("Home"))
                {
                    Application.LoadLevel("menu");
                }


            }

           if (touch.HitTest(Input.mousePosition))
           {
               // currentPos is only set by a press inside the touch area, so a drag that starts
               // outside compares against the last recorded point.
               currentPos = Input.mousePosition;
           }
            
        }
        if (Input.GetMouseButtonUp(0))
        {
            print(" :: "+(TargetObject.gameObject.transform.position.y));
            // The drag limit of ±6.5 lets the panel overshoot, and release pulls it back, e.g.
            // 6.25 snaps to 5.5.
            if (TargetObject.gameObject.transform.position.y < -5.7f)
            {

                TargetObject.gameObject.transform.position = new Vector3(TargetObject.gameObject.transform.position.x, -5.7f, TargetObject.gameObject.transform.position.z);
            }

            if (TargetObject.gameObject.transform.position.y > 5.5f)
            {
                TargetObject.gameObject.transform.position = new Vector3(TargetObject.gameObject.transform.position.x, 5.5f, TargetObject.gameObject.transform.position.z);
            }
        }

        if (Input.GetMouseButton(0) && touch.HitTest(Input.mousePosition))
        {
            // Only the sign of dragY matters, since the step is a fixed 0.25 per frame; e.g. dragging
            // up 300 px or 3 px both raise the panel 15 units a second at 60 fps.
            dragY = (Input.mousePosition.y - currentPos.y);
            if (dragY > 0)
            {
                if (TargetObject.gameObject.transform.position.y < 6.5f)
                {
                    TargetObject.gameObject.transform.position = new Vector3(TargetObject.gameObject.transform.position.x, TargetObject.gameObject.transform.position.y + (.25f), TargetObject.gameObject.transform.position.z);
                }
            }
            if (dragY < 0)
            {
                if (TargetObject.gameObject.transform.position.y >-6.5f)
                {
                    print(TargetObject.gameObject.transform.position.y +"  ::  " +dragY);

                    TargetObject.gameObject.transform.position = new Vector3(TargetObject.gameObject.transform.position.x, TargetObject.gameObject.transform.position.y - (.25f), TargetObject.gameObject.transform.position.z);
                    
                }
            }
            
        }
	}
}
