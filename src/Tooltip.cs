using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Infobulle d'une vignette : montre le nom du fichier tant que le pointeur est dessus.
/// </summary>
public class Tooltip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	// vrai : le texte est le nom de la texture de la vignette ; faux : texte
	public bool dynamique = true;
	public string texte;
	// Text de l'infobulle (enfant caché de la vignette)
	public Text bulle;

	public void OnPointerEnter(PointerEventData data)
	{
		bulle.text = dynamique ? GetComponent<RawImage>().texture.name : texte;
		bulle.gameObject.SetActive(true);
	}

	public void OnPointerExit(PointerEventData data)
	{
		bulle.gameObject.SetActive(false);
	}
}
