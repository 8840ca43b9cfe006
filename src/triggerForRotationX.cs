/*
 * Forwards mouse events on this object to a RotationXobjet: hovering clears
 * selectionPanel.Selectionnable, leaving restores it unless rotation is active, and clicking calls
 * selection.
 */
using UnityEngine;

public class triggerForRotationX : MonoBehaviour {

    public RotationXobjet scriptRotation;
      

    public void OnMouseEnter()
    {
        scriptRotation.selectionPanel.Selectionnable = false;
    }
	public void OnMouseExit()
    {
        if(!scriptRotation.actif)
        scriptRotation.selectionPanel.Selectionnable = true;
    }


    public void OnMouseDown()
    {
        scriptRotation.selection();
    }
}
