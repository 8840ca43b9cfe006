/*
 * While the pointer is over this object, SceneManager.clavierActif is cleared; it is set again on
 * exit or disable. If no manager is assigned, it is found on "Managers".
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LockClavier : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

    public SceneManager managerScene;
    public InputField champs;
    
    public void OnEnable()
    {
        if (managerScene == null)
        {
            managerScene = GameObject.Find("Managers").GetComponent<SceneManager>();
        }
    }
    public void OnPointerEnter(PointerEventData data)
    {
        managerScene.clavierActif = false;
    }

    public void OnPointerExit(PointerEventData data)
    {
        managerScene.clavierActif = true;
    }

    public void OnDisable()
    {
        // Disabling restores it so input is never left locked.
        managerScene.clavierActif = true;
    }
}
