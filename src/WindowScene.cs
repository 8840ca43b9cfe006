using System.Collections.Generic;
using UnityEngine;

/// <summary>Older scene-list window (drop target of DropWindow, referenced by the obsolete ItemListeScene). Probably the predecessor of WindowManager, whose methods have different signatures (see mismatch list).</summary>
public class WindowScene : MonoBehaviour
{
    /// <summary>Selects the scene item whose UI row was dragged.</summary>
    public void Selectionner(GameObject item) => throw null;
    /// <summary>Puts object cible into the group represented by groupe.</summary>
    public void Grouper(ElementInfos groupe, GameObject cible) => throw null;
    /// <summary>Deletes the selected item (drop on the trash target).</summary>
    public void Supprimer() => throw null;
}
