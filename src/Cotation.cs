using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A dimension line ("cotation") of the lighting plan.</summary>
public class Cotation : MonoBehaviour
{
    /// <summary>Instantiates the UI prefab under the canvas and wires it to the tool manager.</summary>
    public void init(GameObject parentCanvas, GameObject prefab, outilManager manager) => throw null;
    /// <summary>Places the start of the dimension line at pos.</summary>
    public void positionner(Vector3 pos) => throw null;
    /// <summary>Resizes a horizontal dimension: anchor pos, displayed length in cm (int), direction sign (+1/-1), length in world units, Euler rotation.</summary>
    public void resize(Vector3 pos, int valeur, int sens, float longueur, Vector3 angleRotation) => throw null;
    /// <summary>Same as resize for a vertical dimension.</summary>
    public void resizeY(Vector3 pos, int valeur, int sens, float longueur, Vector3 angleRotation) => throw null;
    /// <summary>Colour index 0..5.</summary>
    public int indexColor;
    /// <summary>Applies the colour of indexColor.</summary>
    public void ModifierColor() => throw null;
    /// <summary>RectTransform of the dimension panel (size and rotation).</summary>
    public RectTransform panelCot;
    /// <summary>Not hidden/deleted.</summary>
    public bool visible;
    /// <summary>Root GameObject of the dimension's UI.</summary>
    public GameObject myCotation;
    /// <summary>Panel of tool buttons.</summary>
    public GameObject panelOutils;
    /// <summary>Text showing the length.</summary>
    public Text valeurText;
    /// <summary>Line image.</summary>
    public Image image;
    /// <summary>Records an undoable action for this dimension (called on delete).</summary>
    public void AjouterActions() => throw null;
}
