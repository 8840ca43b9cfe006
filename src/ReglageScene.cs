using UnityEngine;

/// <summary>
/// Réglages de la salle : les six surfaces (matériau, panneau d'infos, chiffre repère) et l'échelle.
/// </summary>
public class ReglageScene : MonoBehaviour
{
	public float coefScale = 1f;
	public MaterialInfos2 infosSol, infosPlafond, infosGauche, infosDroit, infosFond, infosFace;
	public Material sol, plafond, murGauche, murDroit, fond, face;
	// chiffres repères des surfaces, dans l'ordre sol, plafond, gauche, droit, fond, face
	public GameObject[] chiffres;

	// cache le chiffre de la surface dont le matériau s'appelle nom (elle a reçu une texture)
	public void cacherChiffre(string nom)
	{
		Material[] surfaces = { sol, plafond, murGauche, murDroit, fond, face };
		for (int i = 0; i < surfaces.Length; i++)
		{
			if (surfaces[i].name == nom)
				chiffres[i].SetActive(false);
		}
	}
}
