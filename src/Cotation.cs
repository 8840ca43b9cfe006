using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Une cotation (ligne de dimension) du plan de feu ; ajoutée au gameObject de l'outilManager, son
/// interface vit dans myCotation (instance du prefab, câblée par StructCotation). myCotation est
/// placé et tourné ; son panneau panelCot part de l'origine (pivot au bord gauche) le long de
/// l'axe x ; 1 unité d'interface = 1 cm.
/// </summary>
public class Cotation : MonoBehaviour
{
	public int indexColor;
	public RectTransform panelCot;
	public bool visible = true;
	public GameObject myCotation;
	public GameObject panelOutils;
	public Text valeurText;
	public Image image;
	private outilManager manager;

	/// <summary>
	/// Instancie le prefab sous le canvas et le câble comme outilManager.DupliquerCotation.
	/// </summary>
	public void init(GameObject parentCanvas, GameObject prefab, outilManager manager)
	{
		this.manager = manager;
		myCotation = Instantiate(prefab, parentCanvas.transform);
		StructCotation stCot = myCotation.GetComponent<StructCotation>();
		panelCot = stCot.rectTexte;
		valeurText = stCot.texte;
		image = stCot.ligne;
		panelOutils = stCot.panelOutils;
		stCot.boutonColor.onClick.AddListener(() =>
		{
			indexColor = (indexColor + 1) % 6;
			ModifierColor();
		});
		stCot.BoutonSuppr.onClick.AddListener(() => { manager.SupprimerCotation(this); });
		stCot.BoutonDupliquer.onClick.AddListener(() => { manager.DupliquerCotation(stCot.gameObject); });
	}

	// début de la ligne, longueur nulle jusqu'au glisser
	public void positionner(Vector3 pos)
	{
		myCotation.transform.position = pos;
		dimensionner(0, 0f);
	}

	/// <summary>
	/// Cotation horizontale : pos est le point gauche à l'écran, l'axe x du panneau tourné de
	/// angleRotation suit la droite de l'écran ; le sens ne change donc pas la géométrie.
	/// </summary>
	public void resize(Vector3 pos, int valeur, int sens, float longueur, Vector3 angleRotation)
	{
		myCotation.transform.rotation = Quaternion.Euler(angleRotation);
		myCotation.transform.position = pos;
		dimensionner(valeur, longueur);
	}

	/// <summary>
	/// Cotation verticale depuis pos, vers le haut de la vue (sens 1) ou vers le bas (sens -1).
	/// Les vues de face et de côté gardent l'axe x vers le haut : le pivot passe alors à l'autre
	/// bout ; les vues de dessus/dessous tournent déjà le panneau dans le sens du glisser.
	/// </summary>
	public void resizeY(Vector3 pos, int valeur, int sens, float longueur, Vector3 angleRotation)
	{
		myCotation.transform.rotation = Quaternion.Euler(angleRotation);
		Vector3 axeVue = manager.typeVue < 4 ? Vector3.up : Vector3.forward;
		Vector3 axe = myCotation.transform.right;
		myCotation.transform.position = Vector3.Dot(axe, axeVue * sens) > 0 ? pos : pos - axe * longueur;
		dimensionner(valeur, longueur);
	}

	private void dimensionner(int valeur, float longueur)
	{
		panelCot.sizeDelta = new Vector2(longueur * 100f, panelCot.sizeDelta.y);
		valeurText.text = valeur + " cm";
	}

	public void ModifierColor()
	{
		image.color = Commentaire.couleurs[indexColor];
		valeurText.color = Commentaire.couleurs[indexColor];
	}

	public void AjouterActions()
	{
		ActionManager.Actionner(new Actions { comp = this, typeAction = Actions.TypeAction._Supprimer });
	}
}
