using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ancienne fenêtre de scène, cible des DropWindow : la ligne glissée (ElementInfos) sélectionne son objet,
/// le met dans un groupe ou supprime la sélection. La fenêtre de scène (WindowManager) suit si elle est là.
/// </summary>
public class WindowScene : MonoBehaviour
{
	public void Selectionner(GameObject item)
	{
		GizmoSelect sel = item.GetComponent<ElementInfos>().target.GetComponent<GizmoSelect>();
		if (sel)
			sel.Select2();
	}

	// cible quitte son groupe éventuel pour celui de la ligne groupe
	public void Grouper(ElementInfos groupe, GameObject cible)
	{
		GroupeManager grp = groupe.target.GetComponent<GroupeManager>();
		GizmoSelect sel = cible.GetComponent<GizmoSelect>();
		if (grp == null || sel == null || grp.listeFils.Contains(sel))
			return;
		foreach (GroupeManager g in FindObjectsOfType<GroupeManager>())
			g.listeFils.Remove(sel);
		grp.listeFils.Add(sel);
		WindowManager fenetre = FindObjectOfType<WindowManager>();
		if (fenetre && sel.targetUI != null)
			fenetre.AjouterDansGroupe(grp, sel, false, true);
	}

	// Détruit les objets sélectionnés (et leurs lignes dans la fenêtre de scène)
	public void Supprimer()
	{
		WindowManager fenetre = FindObjectOfType<WindowManager>();
		foreach (GameObject g in new List<GameObject>(GlobalManager.mGizmo.listeObjetSelected))
		{
			GizmoSelect sel = g.GetComponent<GizmoSelect>();
			if (fenetre && sel.targetUI != null)
				fenetre.Supprimer(sel.targetUI);
			Destroy(g);
		}
	}
}
