/*
 * Each frame, sets isFocus to whether the mouse lies strictly inside a rectangle of coll's size.
 * The rectangle is centred on gao's local position shifted by half the screen, which treats local
 * units as pixels from the screen centre.
 */
using UnityEngine;

public class FocusPanel : MonoBehaviour
{
    public BoxCollider coll;
    public bool isFocus = false;
    public Vector3 posiBox;
    public Vector3 mouspos;
    public GameObject gao;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        posiBox = gao.transform.localPosition;
        // Example: on a 1920x1080 screen, gao at (100,-50) and coll at local x 20 give a centre of
        // (1080,490). A size of (200,100) then spans x 980–1180 and y 440–540. Only coll's x
        // offset is added.
        posiBox.x += Screen.width * 0.5f + coll.transform.localPosition.x;
        posiBox.y += Screen.height * 0.5f;
        mouspos = Input.mousePosition;
        if (Input.mousePosition.x > (posiBox.x - coll.size.x * 0.5f))
        {
            if (Input.mousePosition.x < (posiBox.x + coll.size.x * 0.5f))
            {

                if (Input.mousePosition.y > (posiBox.y - coll.size.y * 0.5f))
                {

                    if (Input.mousePosition.y < (posiBox.y + coll.size.y * 0.5f))
                    {
                        isFocus = true;

                    }
                    else
                        isFocus = false;

                }
                else
                    isFocus = false;
            }
            else
                isFocus = false;
        }
        else
            isFocus = false;


    }


}
