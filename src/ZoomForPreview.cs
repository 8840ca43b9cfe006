/*
 * Moves cam along its own forward axis with the scroll wheel while the pointer is over this UI
 * element and actif2 is set from outside.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ZoomForPreview : MonoBehaviour,IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject cam;
    public bool actif = false;
    public bool actif2 = false;
    // Use this for initialization

    public void OnEnable()
    {
       
    }
    public void OnPointerEnter(PointerEventData data)
    {
        actif = true;
    }

    public void OnPointerExit(PointerEventData data)
    {
        actif = false;
    }
    
    // Update is called once per frame
    void Update()
    {
        if(actif2 && actif)
        { 
            float mousew = Input.GetAxis("Mouse ScrollWheel");
            if (mousew != 0)
            {
                // A scroll of 0.1 moves the camera 1 unit forward along its local z, and negative
                // values move it back.
                cam.transform.Translate(new Vector3(0, 0, mousew * 10));
            }
        }
    }

}
