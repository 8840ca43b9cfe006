using System.Collections.Generic;
using UnityEngine;

/// <summary>Sélection des objets de la scène (vue 3D) ; publié dans GlobalManager.mGizmo.</summary>
public class ObjectManager : MonoBehaviour
{
	public List<GameObject> listeObjetSelected = new List<GameObject>();	// tenue à jour par GizmoSelect
	public bool multiSelect;	// Ctrl maintenu : une sélection s'ajoute au lieu de remplacer

	void Awake()
	{
		GlobalManager.mGizmo = this;
	}

	void Update()
	{
		multiSelect = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
	}

	// Désélectionne tous les objets ; avec b (clic dans le vide), vide aussi les lignes sélectionnées des arbres de la fenêtre scène
	public void DeSelectionner(bool b)
	{
		foreach (GameObject g in listeObjetSelected.ToArray())
			g.GetComponent<GizmoSelect>().Unselect();
		if (b)
		{
			WindowManager fenetre = FindObjectOfType<WindowManager>();
			if (fenetre)
				fenetre.DeSelectionner();
		}
	}
}
