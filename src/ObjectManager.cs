using System.Collections.Generic;
using UnityEngine;

/// <summary>Owns the selection of scene objects (3D picking).</summary>
public class ObjectManager : MonoBehaviour
{
    /// <summary>Clears the current 3D selection; the bool is passed true from a click on empty space (DeselectionnerAll) and false when the tree view reduces a multi-selection, so it probably says whether to propagate the deselection to the UI trees too.</summary>
    public void DeSelectionner(bool b) => throw null;
    /// <summary>Currently selected scene objects; only Count and element.GetComponent&lt;TrussAuto&gt;() are used, so the element is a GameObject or a Component (GameObject assumed).</summary>
    public List<GameObject> listeObjetSelected;
    /// <summary>Multi-selection mode; forced on while a whole group of lights is selected.</summary>
    public bool multiSelect;
}
