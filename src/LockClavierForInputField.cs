using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LockClavierForInputField : MonoBehaviour
{
    public SceneManager managerScene;

    public List<InputField> listeInput;

    /// <summary>
    /// Written every frame, so any clavierActif value set by another script lasts only until this
    /// runs next.
    /// </summary>
    public void Update()
    {
        bool lockClavier = false;
        foreach (InputField i in listeInput)
        {

            if (i.isFocused)
            {
                lockClavier = true;
                break;
            }
        }
        // Disabled while any listed field has focus.
        managerScene.clavierActif = !lockClavier;
    }
}
