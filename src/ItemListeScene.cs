/*
 * Keeps a target object and a window reference. Every handler has an empty body, and Start only
 * writes a log line.
 */
using UnityEngine;
using UnityEngine.EventSystems; // Required when using Event data.
using UnityEngine.UI;

public class ItemListeScene : MonoBehaviour
{

    public GameObject cible;
    public WindowScene window;
    public void Start()
    {
        Debug.Log(" OBSOLETE");
    }

    public void OnSubmit()
    {

    }
    public void Click()
    {
    }

    public void DoubleClick()
    {
       
    }
    public void UpdateInfos()
    {
       
    }

    public void OnSubmit2()
    {
       
    }
}
