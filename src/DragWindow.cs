/*
 * Lets a left-button drag carry a copy of this UI object: when the drag starts and dragOnSurfaces
 * is set, the object is cloned under the GameObject named "Canvas". The clone follows the pointer
 * and is destroyed when the drag ends. It gets IgnoreRaycast, so raycasts pass through it to the
 * drop targets underneath. DropCam and DropWindow read m_DraggingIcon and posDepart from this
 * component when something is dropped on them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragWindow : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public RectTransform mRectTransform;
    public Vector2 posDepart;
    public GameObject canvas;
    
    public GameObject m_DraggingIcon;
    public bool dragOnSurfaces = true;

    public void Start()
    {
       // The canvas is looked up by name only once, and OnBeginDrag needs it to exist.
       canvas = GameObject.Find("Canvas");
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left && dragOnSurfaces)
        {
            // copy the apparence of the object being dragged
            m_DraggingIcon = Instantiate(gameObject);

            // put it under the canvas
            m_DraggingIcon.transform.SetParent(canvas.transform, false);

            //pplace it at the end of the list (on top of everything else so it doesn't get hide by others panel
            m_DraggingIcon.transform.SetAsLastSibling();

            m_DraggingIcon.AddComponent<IgnoreRaycast>();

            mRectTransform = m_DraggingIcon.GetComponent<RectTransform>();
            // This is the clone's anchored position right after parenting, before it follows the
            // pointer; DropCam passes it on as the start position.
            posDepart = mRectTransform.anchoredPosition;
            mRectTransform.anchoredPosition = posDepart;

            SetDraggedPosition(eventData);
        }

    }

    public void OnDrag(PointerEventData data)
    {
        if (data.button == PointerEventData.InputButton.Left)
        {
            // The clone is first moved by the pointer delta, then snapped onto the pointer when a
            // surface lies under it.
            mRectTransform.anchoredPosition += data.delta;
            if (dragOnSurfaces && m_DraggingIcon != null)

                SetDraggedPosition(data);
        }

    }

    private void SetDraggedPosition(PointerEventData data)
    {
        if (data.button == PointerEventData.InputButton.Left && data.pointerEnter != null)
        {
            var rt = data.pointerEnter.transform as RectTransform;

            Vector3 globalMousePos;
            // The screen point is projected onto the plane of the RectTransform under the pointer,
            // using the press camera; if that fails, the delta-shifted position is kept.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, data.position, data.pressEventCamera, out globalMousePos))
            {
                mRectTransform.position = globalMousePos;
            }
        }

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left && m_DraggingIcon != null)
        {
            Destroy(m_DraggingIcon);
        }

    }
}
