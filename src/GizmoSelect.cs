using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UIWidgets;

/// <summary>
/// Sélection d'un objet ou projecteur de la scène : surbrillance de ses matériaux et inscription dans
/// GlobalManager.mGizmo.listeObjetSelected. Les faisceaux (enfants "cone") ne font pas partie du corps.
/// </summary>
public class GizmoSelect : MonoBehaviour
{
	public List<Color> couleurParDefaut = new List<Color>();	// une par matériau de matParDefaut ; [0] = couleur de l'objet
	public List<Material> matParDefaut = new List<Material>();
	public TreeNode<TreeViewItem> targetUI;	// ligne de l'objet dans l'arbre de la fenêtre scène
	public bool isSelected;
	public bool CastShadow = true;
	public bool Selectionnable = true;	// peut être pris par un clic dans la vue 3D
	public bool forcing;				// sélection venue de l'arbre (WindowManager)
	public Renderer[] arrayRenderer;
	public Vector3 dimActuel;			// dimensions de l'objet (z = longueur d'une truss)
	public bool BeamVisible = true;

	private static readonly Color couleurSelection = new Color(1f, 0.5f, 0f);	// orange

	void Awake()
	{
		initmaterial();
		BoxCollider box = GetComponent<BoxCollider>();
		if (dimActuel == Vector3.zero && box)
			dimActuel = Vector3.Scale(box.size, transform.lossyScale);
	}

	// Relève les renderers actifs du corps (les pièces fusionnées, désactivées, sont écartées) et leurs matériaux / couleurs par défaut (listes vidées par l'appelant)
	public void initmaterial()
	{
		arrayRenderer = System.Array.FindAll(GetComponentsInChildren<Renderer>(true), r => r.name != "cone" && r.gameObject.activeSelf);
		foreach (Renderer r in arrayRenderer)
			foreach (Material m in r.materials)
			{
				matParDefaut.Add(m);
				couleurParDefaut.Add(m.color);
			}
	}

	// Clic dans la vue 3D : la sélection passe par l'arbre de la fenêtre scène (qui rappelle Select/Select2/Select3), sinon directe
	void OnMouseDown()
	{
		if (!Selectionnable || ModeManager.isWindow)
			return;
		if (!GlobalManager.mGizmo.multiSelect)
			GlobalManager.mGizmo.DeSelectionner(true);
		WindowManager fenetre = FindObjectOfType<WindowManager>();
		if (fenetre && targetUI != null)
			fenetre.Selectionner(targetUI, Groupe(), !gameObject.CompareTag("LIGHT"));
		if (!isSelected)
			Select();
	}

	// Sélection d'un projecteur depuis l'arbre : remplace la sélection (sauf multi sélection)
	public void Select2()
	{
		Selectionner(!GlobalManager.mGizmo.multiSelect);
	}

	// Ajout à la sélection
	public void Select3()
	{
		Selectionner(false);
	}

	// Sélection de l'objet et des autres membres de son groupe : remplace la sélection (sauf multi sélection)
	public void Select()
	{
		Selectionner(!GlobalManager.mGizmo.multiSelect);
		GroupeManager grp = Groupe();
		if (grp)
			foreach (GizmoSelect sel in grp.listeFils)
				sel.Selectionner(false);
	}

	public void Unselect()
	{
		if (!isSelected)
			return;
		isSelected = false;
		for (int i = 0; i < matParDefaut.Count; i++)
			matParDefaut[i].color = couleurParDefaut[i];
		GlobalManager.mGizmo.listeObjetSelected.Remove(gameObject);
	}

	public void ChangerCastShadow(bool b)
	{
		CastShadow = b;
		foreach (Renderer r in arrayRenderer)
			r.shadowCastingMode = b ? ShadowCastingMode.On : ShadowCastingMode.Off;
	}

	public void changeSelection(bool b)
	{
		Selectionnable = b;
	}

	void OnDestroy()
	{
		Unselect();
		foreach (GroupeManager grp in FindObjectsOfType<GroupeManager>())
			grp.listeFils.Remove(this); // l'objet quitte son groupe
	}

	private void Selectionner(bool remplacer)
	{
		if (remplacer)
			GlobalManager.mGizmo.DeSelectionner(false);
		if (!isSelected)
			GlobalManager.mGizmo.listeObjetSelected.Add(gameObject);
		isSelected = true;
		for (int i = 0; i < matParDefaut.Count; i++)
			matParDefaut[i].color = Color.Lerp(couleurParDefaut[i], couleurSelection, 0.7f);
	}

	// Groupe dont l'objet est membre (null sinon)
	private GroupeManager Groupe()
	{
		foreach (GroupeManager grp in FindObjectsOfType<GroupeManager>())
			if (grp.listeFils.Contains(this))
				return grp;
		return null;
	}
}
