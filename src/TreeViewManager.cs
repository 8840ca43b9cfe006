using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UIWidgets;

/// <summary>
/// Un arbre de la fenêtre de scène (deux instances : objets et lights) et son panel d'infos.
/// Arbre des objets : les objets "OBJET", un groupe = une ligne (Target = l'objet du GroupeManager) avec ses membres en fils.
/// Arbre des lights : les objets "LIGHT" rangés sous une ligne par profil (Target null).
/// </summary>
public class TreeViewManager : MonoBehaviour
{
	public TreeView Tree;
	public bool multiSelection;		// Ctrl maintenu
	public Image imbuttonColor;
	public Image buttonColor;
	public Scrollbar scrollbar;		// barre verticale de l'arbre (moveScroll)

	// ------------ Panel infos (objets : nom, ombre, sélection ; lights : tout) -------------
	public Text nom;
	public Toggle toggleFaisceau;
	public Toggle toggleShadow;
	public Toggle toggleSelection;
	public InputField inputAdresse;
	public InputField inputAngle;
	public InputField inputIntensite;
	public InputField inputAmplitudePan;
	public InputField inputAmplitudeTilt;
	public InputField inputVitessePan;		// en secondes
	public InputField inputVitesseTilt;

	private Dictionary<GroupeManager, TreeNode<TreeViewItem>> groupes = new Dictionary<GroupeManager, TreeNode<TreeViewItem>>();
	private bool ctrlPrec;

	void Update()
	{
		bool ctrl = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
		if (ctrl != ctrlPrec)
			multiSelection = ctrlPrec = ctrl;
		if (multiSelection)
			Tree.Multiple = true; // WindowManager le remet à false hors multi sélection
	}

	// ================ Listes ================
	public void AfficherListeObjets()
	{
		Vider();
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("OBJET"))
			AddObjet(g.name, g, null);
		foreach (GroupeManager grp in FindObjectsOfType<GroupeManager>())
			Grouper(grp);
	}

	public void AfficherListeProjecteur()
	{
		Vider();
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("LIGHT"))
		{
			Profile3D p = g.GetComponent<Projecteur>().profile;
			AddLight2(g.name, p == null ? string.Empty : p.typeObjet3D, g, p == null ? string.Empty : p.nomProfile);
		}
	}

	public TreeNode<TreeViewItem> AddObjet(string nom, GameObject g, Sprite icone)
	{
		TreeNode<TreeViewItem> n = Noeud(nom, icone, g);
		Tree.Nodes.Add(n);
		GizmoSelect sel = g.GetComponent<GizmoSelect>();
		if (sel)
			sel.targetUI = n;
		return n;
	}

	// La light va sous la ligne de son profil (à la racine sans profil)
	public TreeNode<TreeViewItem> AddLight2(string nom, string typeObjet3D, GameObject g, string nomProfile)
	{
		TreeNode<TreeViewItem> n = AddObjet(nom, g, null);
		if (string.IsNullOrEmpty(nomProfile))
			return n;
		string titre = string.IsNullOrEmpty(typeObjet3D) ? nomProfile : nomProfile + " (" + typeObjet3D + ")";
		TreeNode<TreeViewItem> profil = null;
		foreach (var r in Tree.Nodes)
			if (r.Item.Target == null && r.Item.Name == titre)
				profil = r;
		if (profil == null)
		{
			profil = Noeud(titre, null, null);
			Tree.Nodes.Add(profil);
		}
		Deplacer(n, profil);
		return n;
	}

	// ================ Groupes ================
	public void Grouper(GroupeManager grp)
	{
		AjouterGroupe(grp);
		foreach (GizmoSelect sel in grp.listeFils)
			if (sel && sel.targetUI != null)
				deplacerNode(grp, sel.targetUI);
	}

	public void AjouterGroupe(GroupeManager grp)
	{
		if (groupes.ContainsKey(grp))
			return;
		groupes[grp] = Noeud(grp.name, null, grp.gameObject);
		Tree.Nodes.Add(groupes[grp]);
	}

	public void deplacerNode(GroupeManager grp, TreeNode<TreeViewItem> noeud)
	{
		AjouterGroupe(grp);
		Deplacer(noeud, groupes[grp]);
	}

	// fils sort de son groupe et revient à la racine
	public void SupprimerNodefils(TreeNode<TreeViewItem> parent, TreeNode<TreeViewItem> fils)
	{
		Deplacer(fils, null);
	}

	public void DeGrouper(GroupeManager grp)
	{
		TreeNode<TreeViewItem> n;
		if (!groupes.TryGetValue(grp, out n))
			return;
		int i = Tree.Nodes.IndexOf(n); // les fils reprennent la place du groupe
		while (n.Nodes.Count > 0)
		{
			TreeNode<TreeViewItem> f = n.Nodes[0];
			n.Nodes.RemoveAt(0);
			Tree.Nodes.Insert(++i, f);
		}
		Tree.Nodes.Remove(n);
		groupes.Remove(grp);
	}

	// Bouton grouper : une ligne de groupe sélectionnée est dégroupée (le groupe disparaît), plusieurs objets sont groupés
	public void GrouperDegrouper()
	{
		List<TreeNode<TreeViewItem>> liste = Selection();
		GroupeManager grp = liste.Count == 1 && liste[0].Item.Target ? liste[0].Item.Target.GetComponent<GroupeManager>() : null;
		if (grp)
		{
			DeGrouper(grp);
			grp.listeFils.Clear();
			Destroy(grp.gameObject);
			return;
		}
		if (liste.Count < 2)
			return;
		grp = new GameObject("Groupe " + (groupes.Count + 1)).AddComponent<GroupeManager>();
		foreach (var n in liste)
		{
			GizmoSelect sel = n.Item.Target ? n.Item.Target.GetComponent<GizmoSelect>() : null;
			if (sel == null)
				continue;
			foreach (GroupeManager ancien in groupes.Keys)
				ancien.listeFils.Remove(sel);
			grp.listeFils.Add(sel);
		}
		Grouper(grp);
	}

	// ================ Suppression (les objets de la scène sont détruits) ================
	public void Supprimerlight(TreeNode<TreeViewItem> noeud)
	{
		Supprimer(noeud);
	}

	public void Supprimer(TreeNode<TreeViewItem> noeud)
	{
		IList<TreeNode<TreeViewItem>> liste = ListeDe(noeud, Tree.Nodes);
		if (liste == null)
			return; // pas dans cet arbre
		TreeNode<TreeViewItem> parent = noeud.Parent;
		liste.Remove(noeud);
		Detruire(noeud);
		if (parent != null && parent.Item.Target == null && parent.Nodes.Count == 0)
			Supprimer(parent); // une ligne de profil vide disparaît
	}

	public void Supprimer()
	{
		foreach (var n in Selection())
			Supprimer(n);
	}

	public void Supprimer(GroupeManager grp)
	{
		if (groupes.ContainsKey(grp))
			Supprimer(groupes[grp]);
		else
			foreach (GizmoSelect sel in grp.listeFils.ToArray())
				if (sel && sel.targetUI != null)
					Supprimer(sel.targetUI);
	}

	// ================ Panel infos ================
	public float getAngleSpot(Projecteur p)
	{
		return p.prof3D.BeamOpening;
	}

	public void updateInfosLight(GizmoSelect sel, Projecteur proj, bool faisceauIdem, bool shadowIdem, bool selectionIdem, bool adresseIdem, bool angleIdem, bool intensiteIdem, bool panAmplitudeIdem, bool tiltAmplitudeIdem, bool panVitesseIdem, bool tiltVitesseIdem)
	{
		nom.text = sel.name;
		Cocher(toggleFaisceau, sel.BeamVisible, faisceauIdem);
		Cocher(toggleShadow, proj.ShadowOn, shadowIdem);
		Cocher(toggleSelection, sel.Selectionnable, selectionIdem);
		Ecrire(inputAdresse, proj.adresseDmxDepart, adresseIdem);
		Ecrire(inputAngle, getAngleSpot(proj), angleIdem);
		Ecrire(inputIntensite, proj.prof3D.puissanceLampe, intensiteIdem);
		Ecrire(inputAmplitudePan, proj.prof3D.GetAmpliPan(), panAmplitudeIdem);
		Ecrire(inputAmplitudeTilt, proj.prof3D.GetAmpliTilt(), tiltAmplitudeIdem);
		Ecrire(inputVitessePan, proj.prof3D.TimePan / 1000f, panVitesseIdem);
		Ecrire(inputVitesseTilt, proj.prof3D.TimeTilt / 1000f, tiltVitesseIdem);
	}

	public void updateInfosObjet(GizmoSelect sel, bool shadowIdem, bool selectionIdem)
	{
		nom.text = Tree.SelectedNode != null ? Tree.SelectedNode.Item.Name : sel.name; // nom du groupe pour une ligne de groupe
		Cocher(toggleShadow, sel.CastShadow, shadowIdem);
		Cocher(toggleSelection, sel.Selectionnable, selectionIdem);
		if (sel.couleurParDefaut.Count > 0)
			buttonColor.color = sel.couleurParDefaut[0];
	}

	public void moveScroll(int index)
	{
		int n = Tree.DataSource.Count;
		if (scrollbar && n > 1)
			scrollbar.value = 1f - (float)index / (n - 1); // 1 = en haut
	}

	public void modifierAngle(Projecteur p)
	{
		float v;
		if (Lire(inputAngle, out v))
		{
			p.prof3D.BeamOpening = Mathf.RoundToInt(v);
			p.DeplacerSource(); // la source dépend de l'ouverture
		}
	}

	public void modifierIntensite(Projecteur p)
	{
		float v;
		if (Lire(inputIntensite, out v))
			p.prof3D.puissanceLampe = Mathf.RoundToInt(v);
	}

	public void ModifierAmplitudePan(Projecteur p)
	{
		float v;
		if (Lire(inputAmplitudePan, out v))
			p.prof3D.AmpliPan = Mathf.RoundToInt(v);
	}

	public void ModifierAmplitudeTilt(Projecteur p)
	{
		float v;
		if (Lire(inputAmplitudeTilt, out v))
			p.prof3D.AmpliTilt = Mathf.RoundToInt(v);
	}

	public void ModifierVitessePan(Projecteur p)
	{
		float v;
		if (Lire(inputVitessePan, out v))
			p.prof3D.TimePan = Mathf.RoundToInt(v * 1000);
	}

	public void ModifierVitesseTilt(Projecteur p)
	{
		float v;
		if (Lire(inputVitesseTilt, out v))
			p.prof3D.TimeTilt = Mathf.RoundToInt(v * 1000);
	}

	// Noms repris des objets (renommés), lignes des objets détruits retirées
	public void refresh()
	{
		Rafraichir(Tree.Nodes);
	}

	// ================ Outils ================
	private TreeNode<TreeViewItem> Noeud(string nom, Sprite icone, GameObject g)
	{
		return new TreeNode<TreeViewItem>(new TreeViewItem(nom, icone) { Target = g }, new ObservableList<TreeNode<TreeViewItem>>());
	}

	private void Vider()
	{
		Tree.Clear();
		groupes.Clear();
	}

	// Liste (racine ou fils d'une ligne) qui contient n ; null si n n'est pas dans cet arbre
	private IList<TreeNode<TreeViewItem>> ListeDe(TreeNode<TreeViewItem> n, IList<TreeNode<TreeViewItem>> liste)
	{
		if (liste.Contains(n))
			return liste;
		foreach (var f in liste)
		{
			var l = ListeDe(n, f.Nodes);
			if (l != null)
				return l;
		}
		return null;
	}

	// n passe sous parent (à la racine si null) ; rien si n est une ligne d'un autre arbre
	private void Deplacer(TreeNode<TreeViewItem> n, TreeNode<TreeViewItem> parent)
	{
		IList<TreeNode<TreeViewItem>> l = ListeDe(n, Tree.Nodes);
		if (l == null)
			return;
		Tree.Deselect(Tree.DataSource.FindIndex(x => x.Node == n)); // une ligne déplacée perd sa sélection : WindowManager suit
		l.Remove(n);
		(parent == null ? Tree.Nodes : parent.Nodes).Add(n);
	}

	// Lignes sélectionnées ; elles sont désélectionnées (la sélection de WindowManager suit)
	private List<TreeNode<TreeViewItem>> Selection()
	{
		List<TreeNode<TreeViewItem>> liste = new List<TreeNode<TreeViewItem>>();
		foreach (int i in Tree.SelectedIndicies)
			liste.Add(Tree.DataSource[i].Node);
		while (Tree.SelectedIndicies.Count > 0)
			Tree.Deselect(Tree.SelectedIndicies[0]);
		return liste;
	}

	private void Detruire(TreeNode<TreeViewItem> n)
	{
		foreach (var f in n.Nodes)
			Detruire(f);
		GameObject g = n.Item.Target;
		if (g)
		{
			GroupeManager grp = g.GetComponent<GroupeManager>();
			if (grp)
				groupes.Remove(grp);
			Destroy(g);
		}
	}

	private void Rafraichir(IList<TreeNode<TreeViewItem>> liste)
	{
		for (int i = liste.Count - 1; i >= 0; i--)
		{
			TreeViewItem it = liste[i].Item;
			if ((object)it.Target != null && it.Target == null)
				liste.RemoveAt(i);
			else
			{
				if (it.Target)
					it.Name = it.Target.name;
				Rafraichir(liste[i].Nodes);
			}
		}
	}

	// Valeur mixte : le Toggle garde son état (le changer appliquerait la valeur à toute la sélection)
	private void Cocher(Toggle t, bool valeur, bool idem)
	{
		if (idem)
			t.isOn = valeur;
	}

	// Valeur mixte : champ vide
	private void Ecrire(InputField f, float valeur, bool idem)
	{
		f.text = idem ? valeur.ToString(CultureInfo.InvariantCulture) : string.Empty;
	}

	private bool Lire(InputField f, out float v)
	{
		return float.TryParse(f.text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
	}
}
