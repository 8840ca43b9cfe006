using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fenêtre d'ouverture de fichier : liste les dossiers et les fichiers aux extensions voulues ; le
/// fichier choisi est copié dans le dossier courant de la fenêtre des textures.
/// </summary>
public class OpenFileDialog2 : MonoBehaviour
{
	public PanelWindowTextureScript panelTexture;
	// une ligne de la liste : Button avec un Text enfant
	public GameObject prefabFichier;
	public RectTransform contenu;
	public float hauteurLigne = 20f;
	// dossier affiché (le dossier personnel au départ)
	public string dossier;
	private string[] extensions = new string[0];

	public void initExtension(string[] extensions)
	{
		this.extensions = extensions;
	}

	void OnEnable()
	{
		if (string.IsNullOrEmpty(dossier))
			dossier = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		lister();
	}

	// ".." remonte, puis les sous-dossiers, puis les fichiers acceptés
	private void lister()
	{
		foreach (Transform t in contenu)
			Destroy(t.gameObject);
		DirectoryInfo dir = new DirectoryInfo(dossier);
		int i = 0;
		if (dir.Parent != null)
			ajouterLigne("..", dir.Parent.FullName, true, i++);
		foreach (DirectoryInfo d in dir.GetDirectories().OrderBy(d => d.Name))
			if (!d.Name.StartsWith("."))
				ajouterLigne(d.Name, d.FullName, true, i++);
		foreach (FileInfo f in dir.GetFiles().OrderBy(f => f.Name))
			if (extensions.Contains(f.Extension.ToLowerInvariant()))
				ajouterLigne(f.Name, f.FullName, false, i++);
		contenu.sizeDelta = new Vector2(contenu.sizeDelta.x, i * hauteurLigne);
	}

	private void ajouterLigne(string nom, string chemin, bool estDossier, int i)
	{
		GameObject g = Instantiate(prefabFichier, contenu);
		g.GetComponentInChildren<Text>().text = estDossier ? "[" + nom + "]" : nom;
		g.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -hauteurLigne * i);
		g.GetComponent<Button>().onClick.AddListener(() =>
		{
			if (estDossier)
			{
				dossier = chemin;
				lister();
			}
			else
			{
				panelTexture.copierTexture(chemin, nom);
				gameObject.SetActive(false);
			}
		});
	}
}
