using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Points de vue de la caméra (sur "Main Camera") : liste de TransfoCam affichée en lignes InfosCamera
/// (une ligne par point, de haut en bas), sélection, suppression et déplacement d'un point par glisser-déposer.
/// </summary>
public class CameraAnimator : MonoBehaviour
{
	public InputField inputDuree;
	public InputField inputAttente;
	public int indiceSelected = -1;

	public List<TransfoCam> listePoints = new List<TransfoCam>();
	public InfosCamera prefabLigne;		// ligne de la liste (un Image de fond pour la surbrillance)
	public RectTransform contenu;		// conteneur vertical des lignes
	public Color couleurNormale = Color.white;
	public Color couleurSelection = Color.cyan;

	private List<InfosCamera> lignes = new List<InfosCamera>();

	void Start()
	{
		MajLignes();
	}

	public void RetirerPoints(int indice)
	{
		listePoints.RemoveAt(indice);
		if (indiceSelected == indice)
			indiceSelected = -1;
		else if (indiceSelected > indice)
			indiceSelected--;
		MajLignes();
	}

	// Ligne du point en surbrillance (InfosCamera affiche ensuite le point)
	public void activerSelection(int indice)
	{
		indiceSelected = indice;
		MajLignes();
	}

	// pos : position de départ de la ligne glissée (DragWindow.posDepart, sa position dans le monde), dest : point de dépôt à l'écran
	public void Deplacer(Vector2 pos, Vector2 dest)
	{
		Vector3 monde;
		RectTransformUtility.ScreenPointToWorldPointInRectangle(contenu, dest, null, out monde);
		int depart = Proche(pos.y, false);
		int arrivee = Proche(monde.y, true);
		if (depart < 0 || depart == arrivee)
			return;
		TransfoCam tr = listePoints[depart];
		TransfoCam sel = indiceSelected >= 0 ? listePoints[indiceSelected] : null;
		listePoints.RemoveAt(depart);
		listePoints.Insert(arrivee, tr);
		indiceSelected = listePoints.IndexOf(sel);
		MajLignes();
	}

	// Ligne la plus proche en y (de son pivot, ou de son centre)
	private int Proche(float y, bool centre)
	{
		int indice = -1;
		float min = float.MaxValue;
		for (int i = 0; i < lignes.Count; i++)
		{
			RectTransform rt = (RectTransform)lignes[i].transform;
			float d = Mathf.Abs(rt.position.y + (centre ? (0.5f - rt.pivot.y) * rt.rect.height : 0f) - y);
			if (d < min)
			{
				min = d;
				indice = i;
			}
		}
		return indice;
	}

	// Une ligne par point, dans l'ordre, indices renumérotés, point sélectionné en surbrillance
	private void MajLignes()
	{
		while (lignes.Count < listePoints.Count)
		{
			InfosCamera l = Instantiate(prefabLigne, contenu);
			l.camAnimator = this;
			lignes.Add(l);
		}
		while (lignes.Count > listePoints.Count)
		{
			Destroy(lignes[lignes.Count - 1].gameObject);
			lignes.RemoveAt(lignes.Count - 1);
		}
		float hauteur = ((RectTransform)prefabLigne.transform).sizeDelta.y;
		for (int i = 0; i < lignes.Count; i++)
		{
			listePoints[i].indice = i;
			lignes[i].tr = listePoints[i];
			((RectTransform)lignes[i].transform).anchoredPosition = new Vector2(0, -i * hauteur);
			Image fond = lignes[i].GetComponent<Image>();
			if (fond)
				fond.color = i == indiceSelected ? couleurSelection : couleurNormale;
		}
	}
}
