/*
 * Unity component whose Deselect method only writes a log message; Start does nothing.
 */
using UIWidgets;
using UIWidgetsSamples;
using UnityEngine;

public class ItemRefresh : MonoBehaviour
{
    private ImageAdvanced image;

    // Use this for initialization
    void Start()
    {
    }

    public void Deselect()
    {
        Debug.Log("Deselection de l'item");
    }
}
