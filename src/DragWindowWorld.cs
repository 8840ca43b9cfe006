/*
 * Drags a world-space UI element with the pointer, keeping the grab offset recorded at drag start
 * so the element does not jump to the cursor.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragWindowWorld : MonoBehaviour, IBeginDragHandler,IDragHandler, IEndDragHandler
{
    public GameObject canvas;
    public RectTransform mRectTransform;
    public Vector2 decal = new Vector2(-20, -20);

    // Use this for initialization
    void Start ()
	{
        canvas = GameObject.Find("CanvasWorld");
    }

    public void OnBeginDrag(PointerEventData eventData)
    {

        Vector3 positionEcran = Camera.main.WorldToScreenPoint(mRectTransform.position);
        Vector2 positionEcran2D = new Vector2(positionEcran.x, positionEcran.y);
        // Screen offset from pointer to element; e.g. element at (300,200) and pointer at
        // (310,190) give (-10,10), so a pointer at (400,250) later places it at (390,260).
        decal = (positionEcran2D - eventData.position);


    }

    public void OnDrag(PointerEventData data)
    {
        if(data.button == PointerEventData.InputButton.Left)
        {
            // The z is a distance from the camera, so the element sits 5 units beyond the near
            // clip plane.
            mRectTransform.position = Camera.main.ScreenToWorldPoint(new Vector3(data.position.x + decal.x, data.position.y + decal.y, (Camera.main.nearClipPlane + 5)));
        }
        

    }

    #region IEndDragHandler implementation

    public void OnEndDrag(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
        }

    }

    #endregion


}
