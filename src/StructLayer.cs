/*
 * Groups one layer's UI controls: visibility and wireframe toggles, colour, name, delete, index.
 */
using UnityEngine;
using UnityEngine.UI;

public class StructLayer : MonoBehaviour
{

	public Toggle visible;
	public Toggle filaire;
	public Image color;
	public Button colorButton;
	public InputField nameLayer;
	public Button supprimer;
	public int index;
}
