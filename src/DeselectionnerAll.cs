/*
 * Clicking this object's collider deselects objects unless ModeManager.isWindow is set, then
 * clears focus on forFocus and unlocks MouseOrbit's wheel.
 */
using UnityEngine;

public class DeselectionnerAll : MonoBehaviour {

    public ObjectManager managerObjet;
    public static InputFieldEvent forFocus;

    private void OnMouseDown()
    {
		if(!ModeManager.isWindow)
			managerObjet.DeSelectionner (true);
        if(forFocus!=null)
        {
            if (forFocus.focus)
            {
                forFocus.focus = false;
                MouseOrbit.lockWheel = false;
            }

        }
        
    }
}
