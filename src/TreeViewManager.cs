using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;

/// <summary>Wraps a UIWidgets TreeView listing either scene objects or lights (two instances: treeViewObject, treeViewLight).</summary>
public class TreeViewManager : MonoBehaviour
{
    /// <summary>The UIWidgets tree control.</summary>
    public TreeView Tree;
    /// <summary>Allows several rows to be selected at once (temporarily forced true while a group of lights is selected).</summary>
    public bool multiSelection;
    /// <summary>Button image showing the current gel colour of the selected lights. Image assumed: only .color is set (any Graphic would do).</summary>
    public Image imbuttonColor;
    /// <summary>Button image showing the current colour of the selected objects. Image assumed: only .color is set (any Graphic would do).</summary>
    public Image buttonColor;
    /// <summary>Fills the tree with the scene objects ("afficher liste objets").</summary>
    public void AfficherListeObjets() => throw null;
    /// <summary>Fills the tree with the fixtures ("afficher liste projecteurs").</summary>
    public void AfficherListeProjecteur() => throw null;
    /// <summary>Adds a node for scene object g with the given label; third argument always null in the files (probably an icon Sprite, cf. the unused Sprite parameter of WindowManager.AjouterElement). Returns the new node.</summary>
    public TreeNode<TreeViewItem> AddObjet(string nom, GameObject g, Sprite icone) => throw null;
    /// <summary>Adds a node for a light: (name, 3D object type, light object, profile name). Returns the new node.</summary>
    public TreeNode<TreeViewItem> AddLight2(string nom, string typeObjet3D, GameObject g, string nomProfile) => throw null;
    /// <summary>Creates a tree node for group grp and moves its members under it ("grouper" = group).</summary>
    public void Grouper(GroupeManager grp) => throw null;
    /// <summary>Adds a (new, empty or loaded) group node.</summary>
    public void AjouterGroupe(GroupeManager grp) => throw null;
    /// <summary>Moves an object's node into group grp's node ("déplacer noeud").</summary>
    public void deplacerNode(GroupeManager grp, TreeNode<TreeViewItem> noeud) => throw null;
    /// <summary>Removes child node fils from parent node parent ("supprimer noeud fils").</summary>
    public void SupprimerNodefils(TreeNode<TreeViewItem> parent, TreeNode<TreeViewItem> fils) => throw null;
    /// <summary>Dissolves group grp's node, moving its children back up ("dégrouper").</summary>
    public void DeGrouper(GroupeManager grp) => throw null;
    /// <summary>Toggles grouping of the selected rows (group button).</summary>
    public void GrouperDegrouper() => throw null;
    /// <summary>Deletes a light's node.</summary>
    public void Supprimerlight(TreeNode<TreeViewItem> noeud) => throw null;
    /// <summary>Deletes a node.</summary>
    public void Supprimer(TreeNode<TreeViewItem> noeud) => throw null;
    /// <summary>Deletes the selected rows (and their objects).</summary>
    public void Supprimer() => throw null;
    /// <summary>Deletes a group's node.</summary>
    public void Supprimer(GroupeManager grp) => throw null;
    /// <summary>Beam angle of a fixture as displayed (compared with a 0.001 tolerance, so float).</summary>
    public float getAngleSpot(Projecteur p) => throw null;
    /// <summary>Fills the light info panel from sel/proj; each bool says whether the value is identical across the selection (faisceau, shadow, selection, adresse, angle, intensité, pan ampl., tilt ampl., pan speed, tilt speed) so the panel can show "mixed".</summary>
    public void updateInfosLight(GizmoSelect sel, Projecteur proj, bool faisceauIdem, bool shadowIdem, bool selectionIdem, bool adresseIdem, bool angleIdem, bool intensiteIdem, bool panAmplitudeIdem, bool tiltAmplitudeIdem, bool panVitesseIdem, bool tiltVitesseIdem) => throw null;
    /// <summary>Fills the object info panel; bools = shadow / selectable identical across the selection.</summary>
    public void updateInfosObjet(GizmoSelect sel, bool shadowIdem, bool selectionIdem) => throw null;
    /// <summary>Scrolls the tree so that row index is visible.</summary>
    public void moveScroll(int index) => throw null;
    /// <summary>Applies the angle field of the info panel to fixture p.</summary>
    public void modifierAngle(Projecteur p) => throw null;
    /// <summary>Applies the intensity field to fixture p.</summary>
    public void modifierIntensite(Projecteur p) => throw null;
    /// <summary>Applies the pan amplitude field to fixture p.</summary>
    public void ModifierAmplitudePan(Projecteur p) => throw null;
    /// <summary>Applies the tilt amplitude field to fixture p.</summary>
    public void ModifierAmplitudeTilt(Projecteur p) => throw null;
    /// <summary>Applies the pan speed field to fixture p.</summary>
    public void ModifierVitessePan(Projecteur p) => throw null;
    /// <summary>Applies the tilt speed field to fixture p.</summary>
    public void ModifierVitesseTilt(Projecteur p) => throw null;
    /// <summary>Redraws the tree.</summary>
    public void refresh() => throw null;
}
