using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LockClavierForInputField : MonoBehaviour
{
    public SceneManager managerScene;

    public List<InputField> listeInput;
    private bool dernierLock;

    /// <summary>
    /// Written only when the focus state changes, so the value set by LockClavier is kept.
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
        if (lockClavier != dernierLock)
            managerScene.clavierActif = !(dernierLock = lockClavier);
    }
}
