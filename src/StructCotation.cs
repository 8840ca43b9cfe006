/*
 * Groups the UI parts of one Cotation: tool panel, line image, text and buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class StructCotation : MonoBehaviour
{

	public GameObject panelOutils;
	public Button boutonColor;
	public RectTransform rectTexte;
	public Image ligne;
	public Text texte;
	public Button BoutonSuppr, BoutonDupliquer;
}
