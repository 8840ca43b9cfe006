/*
 * Sets the static ModeManager.isWindow flag while the pointer is over this object, and clears it
 * on exit or disable.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FocusWindow :MonoBehaviour, IPointerEnterHandler,IPointerExitHandler {

    public void OnPointerEnter(PointerEventData data)
    {
        ModeManager.isWindow = true;
    }

    public void OnPointerExit(PointerEventData data)
    {
        ModeManager.isWindow = false;
    }
    public void OnDisable()
    {
        ModeManager.isWindow = false;
    }
}
