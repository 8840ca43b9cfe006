using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A 2D text annotation ("commentaire") of the lighting plan; added with AddComponent to the outilManager object, its UI lives in myCommentaire.</summary>
public class Commentaire : MonoBehaviour
{
    /// <summary>Instantiates the UI prefab under the canvas and wires it to the tool manager.</summary>
    public void init(GameObject parentCanvas, GameObject prefab, outilManager manager) => throw null;
    /// <summary>Places the annotation at world position pos with Euler rotation angleRotation.</summary>
    public void positionner(Vector3 pos, Vector3 angleRotation) => throw null;
    /// <summary>The text field.</summary>
    public InputField inputTexte;
    /// <summary>RectTransform of the text box (size, facing test).</summary>
    public RectTransform RectTexte;
    /// <summary>Colour index 0..5.</summary>
    public int indexColor;
    /// <summary>Applies the colour of indexColor.</summary>
    public void ModifierColor() => throw null;
    /// <summary>Not hidden/deleted (false after delete or undo).</summary>
    public bool visible;
    /// <summary>Root GameObject of the annotation's UI.</summary>
    public GameObject myCommentaire;
    /// <summary>Panel of tool buttons (colour, delete, duplicate).</summary>
    public GameObject panelOutils;
    /// <summary>Colour button.</summary>
    public Button colorText;
    /// <summary>Font size dropdown.</summary>
    public Dropdown sizePolice;
    /// <summary>Applies the font size chosen in sizePolice ("changer taille police").</summary>
    public void changerTaillePolice() => throw null;
    /// <summary>Records an undoable action for this annotation (called on delete).</summary>
    public void AjouterActions() => throw null;
}
