using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Sélecteur de couleur simple : trois sliders Teinte / Saturation / Valeur (0..1). La couleur choisie
/// est dans couleur et part par onCouleurChange (à brancher sur WindowManager.ModifierMaterialColour ou ModifierGelatine).
/// </summary>
public class HSVPickerSimple : MonoBehaviour
{
	[System.Serializable]
	public class EvenementCouleur : UnityEvent<Color> { }

	public Slider sliderH;
	public Slider sliderS;
	public Slider sliderV;
	public Color couleur = Color.white;
	public EvenementCouleur onCouleurChange = new EvenementCouleur();

	private bool abonne;
	private bool majEnCours;

	// mode : un seul mode (HSV) ici
	public void Init(Color couleur, int mode)
	{
		if (!abonne)
		{
			sliderH.onValueChanged.AddListener(ChangerValeur);
			sliderS.onValueChanged.AddListener(ChangerValeur);
			sliderV.onValueChanged.AddListener(ChangerValeur);
			abonne = true;
		}
		float h, s, v;
		Color.RGBToHSV(couleur, out h, out s, out v);
		majEnCours = true; // placer les sliders n'envoie pas de couleur
		sliderH.value = h;
		sliderS.value = s;
		sliderV.value = v;
		majEnCours = false;
		this.couleur = couleur;
	}

	private void ChangerValeur(float f)
	{
		if (majEnCours)
			return;
		couleur = Color.HSVToRGB(sliderH.value, sliderS.value, sliderV.value);
		onCouleurChange.Invoke(couleur);
	}
}
