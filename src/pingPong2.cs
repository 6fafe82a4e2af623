/*
 * Bobs the object about yCenter: PingPong over 0 to hight, minus hight/2, gives a range of plus or
 * minus half of hight, e.g. ±5 for 10.
 */
using UnityEngine;

public class pingPong2 : MonoBehaviour
{
    Transform attacher;
    public float yCenter;
    public int hight = 10;

    void Start()
    {
        attacher = transform.Find("SmashBoxAttacher");
    }
    void Update()
    {
        transform.position = new Vector3(transform.position.x, yCenter + Mathf.PingPong(Time.time * 2, hight) - (hight / 2f), transform.position.z);

    }
}
