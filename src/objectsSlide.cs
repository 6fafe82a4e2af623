/*
 * Drags a target panel sideways by mouse or touch while this object is active. The press position
 * is stored, and the horizontal distance from it is measured while the button is held. Each frame
 * the panel eases by that distance scaled down, and is then clamped between -4.2 and 0.6 in world
 * x.
 */
using UnityEngine;

public class objectsSlide : MonoBehaviour
{
    Vector2 pos1;
    Vector2 pos2;
    float diff;
    public GameObject targetObj;

    void Start()
    {



    }
    void Update()
    {

        if (transform.gameObject.activeInHierarchy)
        {
            if (Input.GetMouseButtonDown(0))
            {

                pos1 = Input.mousePosition;

            }
            if (Input.GetMouseButton(0))
            {
                pos2 = Input.mousePosition;

                // A positive diff means the pointer moved left, so the panel moves left; e.g. a
                // 200 px drag sets a target 1 unit away.
                diff = pos1.x - pos2.x;
            }


            if (targetObj.transform.position.x > -4.2f)
            {
                if (targetObj.transform.position.x < 0.6f)
                {
                    targetObj.transform.position = Vector3.Lerp(targetObj.transform.position, targetObj.transform.position + new Vector3(-diff / 200, 0, 0), 2 * Time.deltaTime);
                }
            }

            if (targetObj.transform.position.x < -4.2f)
            {

                targetObj.transform.position = new Vector3(-4.199f, targetObj.transform.position.y, targetObj.transform.position.z);
            }

            else if (targetObj.transform.position.x > 0.6f)
            {

                targetObj.transform.position = new Vector3(0.599f, targetObj.transform.position.y, targetObj.transform.position.z);
            }



            // diff keeps its last value after release, so the panel keeps easing the same way each
            // frame until it reaches a limit.
            if (Input.GetMouseButtonUp(0))
            {

                pos2 = Input.mousePosition;

                diff = pos1.x - pos2.x;

            }
        }
    }
}
