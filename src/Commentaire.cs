using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Un commentaire (texte) du plan de feu ; ajouté au gameObject de l'outilManager, son interface
/// vit dans myCommentaire (instance du prefab, câblée par StructCommentaire).
/// </summary>
public class Commentaire : MonoBehaviour
{
	// Les six couleurs des annotations, parcourues par le bouton couleur (aussi pour Cotation).
	public static readonly Color[] couleurs = { Color.black, Color.red, Color.blue, new Color(0f, 0.6f, 0f), new Color(1f, 0.5f, 0f), Color.magenta };

	public InputField inputTexte;
	public RectTransform RectTexte;
	public int indexColor;
	public bool visible = true;
	public GameObject myCommentaire;
	public GameObject panelOutils;
	public Button colorText;
	public Dropdown sizePolice;

	/// <summary>
	/// Instancie le prefab sous le canvas et le câble comme outilManager.DupliquerCommentaire.
	/// </summary>
	public void init(GameObject parentCanvas, GameObject prefab, outilManager manager)
	{
		myCommentaire = Instantiate(prefab, parentCanvas.transform);
		StructCommentaire st = myCommentaire.GetComponent<StructCommentaire>();
		inputTexte = st.inputTexte;
		colorText = st.boutonColor;
		RectTexte = st.rectTexte;
		panelOutils = st.panelOutils;
		sizePolice = st.taillePolice;
		colorText.onClick.AddListener(() =>
		{
			indexColor = (indexColor + 1) % 6;
			ModifierColor();
		});
		st.BoutonSuppr.onClick.AddListener(() => { manager.SupprimerCommentaire(this); });
		st.boutonDupliquer.onClick.AddListener(() => { manager.DupliquerCommentaire(st.gameObject); });
		sizePolice.onValueChanged.AddListener(delegate (int data) { changerTaillePolice(); });
	}

	// le panneau regarde dans le sens de la caméra (forward du texte = forward de la vue)
	public void positionner(Vector3 pos, Vector3 angleRotation)
	{
		myCommentaire.transform.position = pos;
		myCommentaire.transform.rotation = Quaternion.Euler(angleRotation);
	}

	public void ModifierColor()
	{
		inputTexte.textComponent.color = couleurs[indexColor];
	}

	// les options du dropdown sont les tailles de police ("12", "14" ...)
	public void changerTaillePolice()
	{
		inputTexte.textComponent.fontSize = int.Parse(sizePolice.options[sizePolice.value].text);
	}

	public void AjouterActions()
	{
		ActionManager.Actionner(new Actions { comp = this, typeAction = Actions.TypeAction._Supprimer });
	}
}
