using System.Collections.Generic;
using UnityEngine;
using UIWidgets;

/// <summary>Selection/gizmo component put on every selectable scene object and fixture.</summary>
public class GizmoSelect : MonoBehaviour
{
    /// <summary>Default colours of the object's materials, restored on deselection; [0] is overwritten when the user recolours the object.</summary>
    public List<Color> couleurParDefaut;
    /// <summary>Default materials saved for highlight/restore; only Clear() is used (element type assumed Material).</summary>
    public List<Material> matParDefaut;
    /// <summary>Re-captures the default materials/colours (after MultibeamLyre rebuilt the meshes).</summary>
    public void initmaterial() => throw null;
    /// <summary>This object's node in the UI tree view (type assumed: what AjouterElement returns).</summary>
    public TreeNode<TreeViewItem> targetUI;
    /// <summary>Selects the object (variant 2: from a tree-view click on a light).</summary>
    public void Select2() => throw null;
    /// <summary>Adds the object to the selection (variant 3: multi-selection / group members).</summary>
    public void Select3() => throw null;
    /// <summary>Selects the object (group selection).</summary>
    public void Select() => throw null;
    /// <summary>Deselects the object (removes highlight/gizmo).</summary>
    public void Unselect() => throw null;
    /// <summary>Object is currently selected.</summary>
    public bool isSelected;
    /// <summary>Object casts shadows (read for the "same value across selection" test).</summary>
    public bool CastShadow;
    /// <summary>Object can be picked in the 3D view; triggerForRotationX turns it off while hovering the rotation handle.</summary>
    public bool Selectionnable;
    /// <summary>Set to !mSelect3D before selecting from the tree: true when the selection comes from the UI rather than the 3D view.</summary>
    public bool forcing;
    /// <summary>Changes shadow casting of all renderers.</summary>
    public void ChangerCastShadow(bool b) => throw null;
    /// <summary>Changes selectability (lights).</summary>
    public void changeSelection(bool b) => throw null;
    /// <summary>Renderers of the object (foreach; .sharedMaterials read). Array of Renderer assumed.</summary>
    public Renderer[] arrayRenderer;
    /// <summary>Current dimensions of the object (z = truss length used for automatic dimension lines).</summary>
    public Vector3 dimActuel;
    /// <summary>Beam visible flag for fixtures.</summary>
    public bool BeamVisible;
}
