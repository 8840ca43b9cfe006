/*
 * Groups the UI controls of one comment: tool panel, text field, colour, font size, delete,
 * duplicate.
 */
using UnityEngine;
using UnityEngine.UI;

public class StructCommentaire : MonoBehaviour
{

	public GameObject panelOutils;
	public Button boutonColor;
	public RectTransform rectTexte;
	public InputField inputTexte;
	public Button BoutonSuppr;
	public Dropdown taillePolice;
	public Button  boutonDupliquer;
}
