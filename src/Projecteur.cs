using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Projecteur de la scène (objet tagué "LIGHT"). Structure : les enfants nommés "cone" sont le faisceau
/// visible (ActiverCone), l'enfant nommé "source" est l'origine du faisceau (DeplacerSource).
/// </summary>
public class Projecteur : MonoBehaviour
{
	public Profile3D profile;				// profil de la librairie (peut être null)
	public Profile3D prof3D = new Profile3D();	// comportement 3D : puissance, ouverture, pan/tilt
	public float diametreSortie;			// diamètre de la face de sortie (MultibeamLyre)
	public GizmoSelect selectG;
	public bool ShadowOn;
	public int adresseDmxDepart;
	public List<Channel> listeChannel = new List<Channel>();

	void Awake()
	{
		if (selectG == null)
			selectG = GetComponent<GizmoSelect>();
	}

	// Recule la source sur l'axe z pour que le faisceau d'ouverture BeamOpening sorte par un disque de diametreSortie (face en z = 0)
	public void DeplacerSource()
	{
		float recul = diametreSortie / 2f / Mathf.Tan(Mathf.Max(prof3D.BeamOpening, 1) * Mathf.Deg2Rad / 2f);
		foreach (Transform t in GetComponentsInChildren<Transform>(true))
			if (t.name == "source")
				t.localPosition = new Vector3(0f, 0f, -recul);
	}

	public void modifierGenererShadow(bool b)
	{
		ShadowOn = b;
	}

	// Affiche / cache le faisceau visible
	public void ActiverCone(bool b)
	{
		foreach (Transform t in GetComponentsInChildren<Transform>(true))
			if (t.name == "cone")
				t.gameObject.SetActive(b);
	}
}
