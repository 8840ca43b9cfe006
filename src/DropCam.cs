/*
 * When a drop arrives and message is "Deplacer", the dragged object's drag clone is destroyed. The
 * clone's start position and the drop's screen position are then passed to the CameraAnimator, and
 * the container colour is restored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DropCam : MonoBehaviour, IDropHandler, IEventSystemHandler
{
    #region Variables

    public Image containerImage;
    public Color highlightColor;
    private Color normalColor;

    public string message;

    public CameraAnimator camAnimator;
    #endregion

    #region MonoBehaviour Functions

    public void OnEnable()
    {
        if (containerImage != null)
        {
            // The colour is captured on every enable and is restored after each drop.
            normalColor = containerImage.color;
        }
    }

    #endregion
    #region IDropHandler implementation

    public void OnDrop(PointerEventData data)
    {
        if (message == "Deplacer")
        {
            DragWindow d = data.pointerDrag.GetComponent<DragWindow>();
            if (d != null)
            {

                Destroy(d.m_DraggingIcon);
                Deplacer(d.posDepart, data.position);
            }
            // This runs even when the dragged object has no DragWindow, so containerImage must be
            // set.
            containerImage.color = normalColor;
        }
    }

    #endregion

    public void Deplacer(Vector2 pos, Vector2 dest)
    {
        camAnimator.Deplacer(pos, dest);      
    }

}
