/*
 * Every drop first selects the dragged object in WindowScene. For "grouper", the dragged element's
 * target is grouped with this object's ElementInfos; for "supprimer", the drag clone is destroyed
 * and WindowScene deletes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DropWindow : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    #region Variables

    public Image containerImage;
    public Color highlightColor;
    private Color normalColor;

    public string message;

    public WindowScene windowScene;
    #endregion

    #region MonoBehaviour Functions

    public void OnEnable()
    {
        if (containerImage != null)
        {
            normalColor = containerImage.color;
        }
    }

    #endregion
    #region IDropHandler implementation

    public void OnDrop(PointerEventData data)
    {
        // Selection happens for every drop, whatever the message.
        windowScene.Selectionner(data.pointerDrag);
        if (message == "grouper")
        {
            ElementInfos groupe = GetComponent<ElementInfos>();
            // Both this object and the dragged object must carry an ElementInfos.
            windowScene.Grouper(groupe, data.pointerDrag.GetComponent<ElementInfos>().target);
            containerImage.color = normalColor;
        }

        if (message == "supprimer")
        {
            DragWindow d = data.pointerDrag.GetComponent<DragWindow>();
            if (d != null)
            {
                Destroy(d.m_DraggingIcon);
            }

            windowScene.Supprimer();
            
            containerImage.color = normalColor;
        }
    }

    #endregion

    #region IPointerEnter/Exit implementation

    public void OnPointerEnter(PointerEventData data)
    {


        // Unlike DropTexture, this highlights unconditionally and requires containerImage to be
        // assigned.
        containerImage.color = highlightColor;
    }

    public void OnPointerExit(PointerEventData data)
    {
        containerImage.color = normalColor;
    }

    #endregion
}
