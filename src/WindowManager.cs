/*
 * Keeps two tree views, one for objects and one for lights, in step with the scene items they
 * point to, and applies edits from the info panels to every selected item. ObjectsVisible records
 * which tree is active; AfficherListeObjet and AfficherListeLight switch it. When a tree row is
 * chosen, AfficherInfosObjet or AfficherInfosLight finds the target GameObject, updates
 * listSelCurrent and listProjCurrent through AjouterListe, compares the selected items' attributes
 * into the b...Idem flags, and passes them to the tree view's info update. Selectionner(node,
 * parent, objet) works the other way, from a scene pick to a tree row, and sets mSelect3D for the
 * info call that follows. The Modifier methods then loop over the two lists to apply one value to
 * each selected item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MediaPlayer;
using UIWidgets;


public class WindowManager : MonoBehaviour
{


	// ------------ Variable sans rapport avec MVC, utilisé au début principalement -------------
	public TreeViewManager treeViewObject;
	public TreeViewManager treeViewLight;
	public GizmoSelect selCurrent;
	public Projecteur projCurrent;
	/// <summary>
	/// Gizmos of the selected items. In light mode it is filled alongside listProjCurrent, which
	/// holds the Projecteur of the same lights; both lists are created empty in Start.
	/// </summary>
	public List<GizmoSelect> listSelCurrent;
	public List<Projecteur> listProjCurrent;

	public GameObject windowSceneDialog;

	public GameObject panelInfoLight; // panel Information des lights
	public GameObject panelInfoObjets; // panel Information des objets/groupes

	public HSVPickerSimple colorPicker;

	public ObjectManager managerObjet;

	/// <summary>
	/// True while a selection made in the 3D view is being mirrored to the tree. AfficherInfosObjet
	/// reads it and clears it; AfficherInfosLight clears it.
	/// </summary>
	public bool mSelect3D = false;
	/// <summary>
	/// True means the object tree is active. Many methods below send their work to one tree or the
	/// other by this flag alone.
	/// </summary>
	public bool ObjectsVisible = true;  // Savoir dans quel mode on est Objet ou Light
	private int mLastIndexSelected = -1;

	// Récupère les valeurs de quelques boutons, savoir si l'attribut est identique pour tout ceux sélectionnés
	public bool bFaisceauIdem = true;
	/// <summary>
	/// Light-mode flags: each stays true only while every light in listProjCurrent matches the
	/// first one on that attribute. TestMultiParametre recomputes them and updateInfosLight
	/// receives them.
	/// </summary>
	public bool bShadowIdem = true;
	public bool bSelectionIdem = true;
	public bool bAngleIdem = true;
	public bool bIntensiteIdem = true;
	public bool bPanAmplitudeIdem = true;
	public bool bTiltAmplitudeIdem = true;
	public bool bPanVitesseIdem = true;
	public bool bTiltVitesseIdem = true;
	public bool bAdresseIdem = true;
	
	/// <summary>
	/// Object-mode counterparts, recomputed by TestMultiObjetParametre over listSelCurrent.
	/// </summary>
	public bool bShadowIdemObj = true;
	public bool bSelectionIdemObj = true;


	// ======================================================

	void Start() // Départ avec les deux listes vide
    {
		listSelCurrent = new List<GizmoSelect>();
		listProjCurrent = new List<Projecteur>();

		// ObjectsVisible starts true, so the object list is drawn at startup unless the field was
		// set to false beforehand.
		if (ObjectsVisible) treeViewObject.AfficherListeObjets(); // Si Mode Objet actif, Affiche la liste des objets
	}

	public void cacherFenetre()
	{
		windowSceneDialog.SetActive(false);
	}

	/// <summary>
	/// The info panel is hidden first and comes back only when selected is true, because
	/// AfficherInfosObjet and AfficherInfosLight switch it on again. Those methods work from the
	/// tree's current SelectedNode, not from the 0 passed here.
	/// </summary>
	public void afficherFenetre(bool objets, bool selected = false)
	{
		windowSceneDialog.SetActive(true);

		if (objets)
		{
			panelInfoObjets.SetActive(false);
			AfficherListeObjet();
			if (selected)
				AfficherInfosObjet(0); // Affichage du premier parametre
		}
		else
		{
			panelInfoLight.SetActive(false);
			AfficherListeLight();
			if (selected)
				AfficherInfosLight(0);

		}
	}

	public void ClearAll()
	{
		treeViewObject.Tree.Clear();
		treeViewLight.Tree.Clear();
	}

	public void Clearlight()
	{
		treeViewLight.Tree.Clear();
	}

	public void ClearObjet()
    {
		treeViewObject.Tree.Clear();
	}

	/// <summary>
	/// Objects are added by name only. Lights need a Projecteur on g, whose profile supplies the 3D
	/// type and the profile name, both left empty when there is no profile.
	/// </summary>
	public TreeNode<TreeViewItem> AjouterElement(bool objet, GameObject g, Sprite sp = null)
    {
		if (objet)
			return treeViewObject.AddObjet(g.name, g, null);
		else
        {
			
			Projecteur projtemp = g.GetComponent<Projecteur>();
			string typeObjet3D, nomProfile;
			if (projtemp.profile == null)
			{
				typeObjet3D = string.Empty;
				nomProfile = string.Empty;
			}
			else
			{
				typeObjet3D = projtemp.profile.typeObjet3D;
				nomProfile = projtemp.profile.nomProfile;
			}
			return treeViewLight.AddLight2(g.name, typeObjet3D, g, nomProfile);

		}
    }

	/// <summary>
	/// Grouping is applied to the object tree, and only when objets is true.
	/// </summary>
	public void Grouper(GroupeManager grp, bool lights, bool objets)
	{
		if (objets)
		{
			treeViewObject.Grouper(grp);
		}
	}

	public void AjouterGroupe(GroupeManager grp, bool lights, bool objets)
	{
		if (objets)
			treeViewObject.AjouterGroupe(grp);
	}

	public void AjouterDansGroupe(GroupeManager grp, GizmoSelect sel, bool lights, bool objets)
	{
		if (objets)
			treeViewObject.deplacerNode(grp, sel.targetUI);
	}

	/// <summary>
	/// Routes by the target's tag, so a LIGHT item is removed from its parent in the light tree and
	/// any other item from the object tree. A node with no target changes nothing.
	/// </summary>
	public void SupprimerDansGroupe(TreeNode<TreeViewItem> noeud)
	{
		if (noeud.Item.Target != null)
		{
			if(noeud.Item.Target.tag.Equals("LIGHT"))
				treeViewLight.SupprimerNodefils(noeud.Parent, noeud);
			else
				treeViewObject.SupprimerNodefils(noeud.Parent, noeud);
		}
	}

	public void Degrouper(GroupeManager grp, bool lights, bool objets)
	{
		if(objets)
			treeViewObject.DeGrouper(grp);
	}

	public void GrouperDegouper()
	{
		if(ObjectsVisible)
			treeViewObject.GrouperDegrouper();
	}

	/// <summary>
	/// A node with a target goes to the tree that matches its tag. A node without one, such as a
	/// group, is passed to the removal of both trees.
	/// </summary>
	public void Supprimer(TreeNode<TreeViewItem> noeud)
	{
		if (noeud.Item.Target != null)
		{
			if (noeud.Item.Target.tag.Equals("LIGHT"))
				treeViewLight.Supprimerlight(noeud);
			else
				treeViewObject.Supprimer(noeud);
		}
		else
        {
			treeViewLight.Supprimerlight(noeud);
			treeViewObject.Supprimer(noeud);
		}
	}

	/// <summary>
	/// Removes the current selection from whichever tree is active.
	/// </summary>
	public void Supprimer()
    {
		if (ObjectsVisible)
			treeViewObject.Supprimer();
		else
			treeViewLight.Supprimer();

	}

	public void Supprimer(GroupeManager grp, bool lights, bool objets)
    {
		if (objets)
			treeViewObject.Supprimer(grp);

		if (lights)
			treeViewLight.Supprimer(grp);
	}


	public void AfficherListeObjet()
    {
		// The tree is redrawn only when the mode actually changes, so repeated calls do nothing.
		if(!ObjectsVisible)
        {
			treeViewObject.AfficherListeObjets();
			ObjectsVisible = true;
		}
    }

	public void AfficherListeLight()
	{
		if (ObjectsVisible)
		{
			treeViewLight.AfficherListeProjecteur();
			ObjectsVisible = false;
		}


	}

	public void Selectionner()
    {
		// The Unity object test skips both an unset and a destroyed gizmo.
		if(selCurrent)
			selCurrent.Select2();
    }

	public void Deselectionner2(int index)
	{
		// Resets the background of every object-tree row to the tree's default colour.
		for (int i = 0; i < treeViewObject.Tree.Nodes.Count; i++)
			treeViewObject.Tree.Nodes[i].imageAd.color = treeViewObject.Tree.DefaultBackgroundColor; //Couleur par defaut
	}

	public void Deselectionner(int item, ListViewItem liste)
	{
		Debug.Log("deslectionner");
		if (ObjectsVisible == true)
        {
			
		}
        else
        {
			Debug.Log("icic");
		}
			// Runs the same way in both modes: the current gizmo and each listed gizmo are
			// unselected, then both lists are emptied.
			if (selCurrent)
				selCurrent.Unselect();

			foreach (var sel in listSelCurrent)
			{
				if (sel)
					sel.Unselect();
			}
			listSelCurrent.Clear();
			listProjCurrent.Clear();
		
	}

	public void Deselectionner(int item)
    {
		// item is an index into the Nodes of the active tree, and that node must have a target
		// GameObject.
		if (ObjectsVisible == true)
        {
			GameObject g = treeViewObject.Tree.Nodes[item].Item.Target;
			GizmoSelect sel = g.GetComponent<GizmoSelect>();
			if (sel)
				sel.Unselect();
		}
        else
        {
			GameObject g = treeViewLight.Tree.Nodes[item].Item.Target;
			GizmoSelect sel = g.GetComponent<GizmoSelect>();
			if (sel)
				sel.Unselect();
		}
    }

	public void SelectionnerEnPlus()
	{
		// Select3 is skipped when the gizmo is already selected, so clicking the same object again
		// does not repeat the selection.
		if (selCurrent && selCurrent.isSelected == false)
			selCurrent.Select3();
	}

	public void SelectionnerGroupe()
	{
		selCurrent.Select();
	}

	public void SelectionnerGroupelight()
	{
		selCurrent.Select3();
	}

	private void AjouterListe(GizmoSelect sel)
	{
		// && binds tighter than ||, so the list is cleared when the active mode's tree is in
		// single selection. After that the item is toggled. Example: single mode, list [A], click
		// B gives [B], and clicking B again clears and then re-adds it, giving [B]. Multi mode,
		// [A, B], click B gives [A].
		if(ObjectsVisible && treeViewObject.multiSelection == false || !ObjectsVisible && treeViewLight.multiSelection == false)
			listSelCurrent.Clear();

		if (!listSelCurrent.Contains(sel))  // Ajoiuter à la liste si il n'y est pas
			listSelCurrent.Add(sel);
		else
			listSelCurrent.Remove(sel); // Ou le retirer
	}

	private void AjouterListe(Projecteur proj)
	{
		// Always follows the light tree's multiSelection, because only lights carry a Projecteur
		// here.
		if (treeViewLight.multiSelection == false)
			listProjCurrent.Clear();

		if (!listProjCurrent.Contains(proj))  // Ajoiuter à la liste si il n'y est pas
			listProjCurrent.Add(proj);
		else
			listProjCurrent.Remove(proj); // Ou le retirer
	}

	/// <summary>
	/// Adds each child of the group without the toggle check used for single items. In light mode
	/// the list receives each child's Projecteur component.
	/// </summary>
	private void AjouterListe(GroupeManager grp) // les deux
	{
		if (ObjectsVisible)
		{
			if (treeViewObject.multiSelection == false)
				listSelCurrent.Clear();
		
			for (int i = 0; i < grp.listeFils.Count; i++)
				listSelCurrent.Add(grp.listeFils[i]);
		}
		else
		{
			if (treeViewLight.multiSelection == false)
				listProjCurrent.Clear();

			for (int i = 0; i < grp.listeFils.Count; i++)
				listProjCurrent.Add(grp.listeFils[i].gameObject.GetComponent<Projecteur>());
		}

	}


	// ------------- Savoir si différent attribut pour les objets sélectionnés --------------
	private void TestMultiObjetParametre()
	{
		bShadowIdemObj = true;
		bSelectionIdemObj = true;

		// With an empty list both flags stay true. Otherwise each item is compared with the first,
		// so one mismatch anywhere sets the flag to false.
		if (listSelCurrent.Count > 0) {
            bool bShadow = listSelCurrent[0].CastShadow;
            bool bSelection = listSelCurrent[0].Selectionnable;
			for (int i = 1; i < listSelCurrent.Count; i++)
			{
				if (bShadow != listSelCurrent[i].CastShadow)
					bShadowIdemObj = false;
				if (bSelection != listSelCurrent[i].Selectionnable)
					bSelectionIdemObj = false;

			}

		}
	}
	private void TestMultiParametre()
	{
		bFaisceauIdem = true;
		bShadowIdem = true;
		bSelectionIdem = true;

		// The beam, shadow and selection flags are reset above for every call. The angle,
		// intensity, amplitude, speed and address flags are reset only here, so an empty list
		// leaves them as they were.
		if(listProjCurrent.Count > 0) {
			// Premier pour comparer
			bool bFaisceau = listProjCurrent[0].selectG.BeamVisible;
			bool bShadow = listProjCurrent[0].ShadowOn;
			bool bSelection = listProjCurrent[0].selectG.Selectionnable;

			// On garde les valeurs de départ
			bAngleIdem = true;
			bIntensiteIdem = true;
			bPanAmplitudeIdem = true;
			bTiltAmplitudeIdem = true;
			bPanVitesseIdem = true;
			bTiltVitesseIdem = true;
			bAdresseIdem = true;
			float angle = treeViewLight.getAngleSpot(listProjCurrent[0]);
			int intensite = listProjCurrent[0].prof3D.puissanceLampe;
			int panAmpli = listProjCurrent[0].prof3D.GetAmpliPan();
			int tiltAmpli = listProjCurrent[0].prof3D.GetAmpliTilt();
			// Speeds are divided by 1000 and compared through EqualsFloat, while intensity,
			// amplitudes and address are compared as exact integers.
			float panVitesse = listProjCurrent[0].prof3D.TimePan / 1000f;
			float tiltVitesse = listProjCurrent[0].prof3D.TimeTilt / 1000f;
			int adresse = listProjCurrent[0].adresseDmxDepart;

			for (int i = 1; i < listProjCurrent.Count; i++) // Comparaison
			{
				if (bFaisceau != listProjCurrent[i].selectG.BeamVisible)
					bFaisceauIdem = false;
				if (bShadow != listProjCurrent[i].ShadowOn)
					bShadowIdem = false;
				if (bSelection != listProjCurrent[i].selectG.Selectionnable)
					bSelectionIdem = false;

				// attribut number et slider
				if(adresse != listProjCurrent[i].adresseDmxDepart)
					bAdresseIdem = false;
				if (EqualsFloat(angle, treeViewLight.getAngleSpot(listProjCurrent[i])) == false)
					bAngleIdem = false;
				if (intensite != listProjCurrent[i].prof3D.puissanceLampe)
					bIntensiteIdem = false;
				if (panAmpli != listProjCurrent[i].prof3D.GetAmpliPan())
					bPanAmplitudeIdem = false;
				if (tiltAmpli != listProjCurrent[i].prof3D.GetAmpliTilt())
					bTiltAmplitudeIdem = false;
				if (EqualsFloat(panVitesse,(listProjCurrent[i].prof3D.TimePan/1000f)) == false)
					bPanVitesseIdem = false;
				if (EqualsFloat(tiltVitesse, (listProjCurrent[i].prof3D.TimeTilt / 1000f)) == false)
					bTiltVitesseIdem = false;
			}

		}
	}

	/// <summary>
	/// Absolute tolerance check: 0.5 against 0.5004 differ by 0.0004 &lt; 0.001 and count as equal,
	/// while 0.5 against 0.502 do not.
	/// </summary>
	private bool EqualsFloat(float a, float b)
    {
		float epsilon = 0.001f;
		if (Mathf.Abs(a - b) < epsilon)
			return true;

		return false;
    }


	public void AfficherInfosLight(int index, ListViewItem liste)
	{
		AfficherInfosLight(index);
	}

	public void AfficherInfosLight(int indice)
	{
		// Voir si le panel infos lights est actif
		if (panelInfoLight.activeSelf == false)
			panelInfoLight.SetActive(true);

		// When the tree is in single mode but still holds several selected rows, the scene
		// selection and listProjCurrent are cleared and rows are removed one at a time. The count
		// is taken first because SelectedIndicies shrinks on each Deselect, and index 0 is always
		// removed. Example: 3 selected gives tail 2, two removals, and one row left.
		if(treeViewLight.multiSelection == false && treeViewLight.Tree.SelectedIndicies.Count > 1)
        {
			managerObjet.DeSelectionner(false);
			listProjCurrent.Clear();
			int tail = treeViewLight.Tree.SelectedIndicies.Count-1;
			for (int i = 0; i < tail; i++)
			{
				treeViewLight.Tree.Deselect(treeViewLight.Tree.SelectedIndicies[0]);
			}
		}

		// Si on est pas en mode multi sélection
		if(treeViewLight.multiSelection == false && treeViewLight.Tree.Multiple == true)
			treeViewLight.Tree.Multiple = false;


        if (treeViewLight.Tree.SelectedNode != null) {
            GameObject g = treeViewLight.Tree.SelectedNode.Item.Target;
            // A node without a target is treated as a group, and the else branch walks its child
            // nodes. A target tagged anything other than LIGHT is ignored.
            if (g != null)
            {
                if (g.tag.Equals("LIGHT"))
                {
                    selCurrent = g.GetComponent<GizmoSelect>();
                    projCurrent = g.GetComponent<Projecteur>();
                    // The lists are updated before TestMultiParametre, so the new light is
                    // included in the comparison.
                    AjouterListe(selCurrent);
                    AjouterListe(projCurrent);
                    Selectionner();
                    TestMultiParametre();
                    treeViewLight.updateInfosLight(selCurrent, projCurrent, bFaisceauIdem, bShadowIdem, bSelectionIdem, bAdresseIdem, bAngleIdem, bIntensiteIdem, bPanAmplitudeIdem, bTiltAmplitudeIdem, bPanVitesseIdem, bTiltVitesseIdem);
                }
            }
            else {
                // multiSelection is forced on so AjouterListe adds each child instead of clearing
                // the list, and it is restored afterwards. A child that is already listed stays
                // listed. selCurrent and projCurrent end up on the last child, which feeds the
                // info panel.
                int tailleGrp = treeViewLight.Tree.SelectedNode.Nodes.Count;
                // multiSelection is forced on so AjouterListe adds each child instead of clearing
                // the list, then restored afterwards. A child already listed stays listed.
                // selCurrent and projCurrent end up on the last child, which feeds the info panel.
                bool multi = treeViewLight.multiSelection;
                treeViewLight.multiSelection = true;
                GlobalManager.mGizmo.multiSelect = true;
                for (int i = 0; i < tailleGrp; i++)
                {
                    GameObject gTemp = treeViewLight.Tree.SelectedNode.Nodes[i].Item.Target;
                    selCurrent = gTemp.GetComponent<GizmoSelect>();
                    projCurrent = gTemp.GetComponent<Projecteur>();
                    if (!listSelCurrent.Contains(selCurrent))
                        AjouterListe(selCurrent);
                    if (!listProjCurrent.Contains(projCurrent))
                        AjouterListe(projCurrent);
                    SelectionnerGroupelight();

                }

                TestMultiParametre();
                treeViewLight.updateInfosLight(selCurrent, projCurrent, bFaisceauIdem, bShadowIdem, bSelectionIdem, bAdresseIdem, bAngleIdem, bIntensiteIdem, bPanAmplitudeIdem, bTiltAmplitudeIdem, bPanVitesseIdem, bTiltVitesseIdem);
                treeViewLight.multiSelection = multi;
                GlobalManager.mGizmo.multiSelect = multi;
			}

        }
		// Clears the flag set by Selectionner(node, ...) so that the next tree click counts as
		// coming from the tree.
		mSelect3D = false;
	}

	//============= Affichage infos de l'objet ou du groupe ============
	public void AfficherInfosObjet(int index, ListViewItem liste)
	{
		AfficherInfosObjet(index);
	}

	public void AfficherInfosObjet(int indice)
    {
		if (ObjectsVisible)
		{
			if (panelInfoObjets.activeSelf == false)
				panelInfoObjets.SetActive(true);

			// The extra rows are trimmed only in object mode, by the same
			// take-count-then-remove-index-0 loop used for lights.
			if (treeViewObject.multiSelection == false && treeViewObject.Tree.SelectedIndicies.Count > 1)
			{
				managerObjet.DeSelectionner(false);
				int tail = treeViewObject.Tree.SelectedIndicies.Count - 1;
				for (int i = 0; i < tail; i++)
				{
					treeViewObject.Tree.Deselect(treeViewObject.Tree.SelectedIndicies[0]);
				}
			}
		}

		// Si on est pas en mode multi sélection
		if (treeViewObject.multiSelection == false && treeViewObject.Tree.Multiple == true)
			treeViewObject.Tree.Multiple = false;


		// The object tree must have a selected node with a non-null target at this point.
		GameObject g = treeViewObject.Tree.SelectedNode.Item.Target;

		if (g.tag.Equals("OBJET"))
		{
			selCurrent = g.GetComponent<GizmoSelect>();
			// forcing is true for a click in the tree and false when Selectionner routed a scene
			// pick here.
			selCurrent.forcing = !mSelect3D;
			AjouterListe(selCurrent);
			SelectionnerEnPlus();
			TestMultiObjetParametre();
			treeViewObject.updateInfosObjet(selCurrent, bShadowIdemObj, bSelectionIdemObj);

		}
		else // rentre dans le calcul du groupe
		{
			GroupeManager grp = g.GetComponent<GroupeManager>();
			if (grp && grp.listeFils.Count > 0)
			{
				// The first child stands in for the group in the info panel. A target without a
				// GroupeManager, or an empty group, changes nothing.
				selCurrent = grp.listeFils[0];

				AjouterListe(grp);
				SelectionnerGroupe();
				TestMultiObjetParametre();
				treeViewObject.updateInfosObjet(selCurrent, bShadowIdemObj, bSelectionIdemObj);
			}
		}
		mSelect3D = false;
	}


	public void DeSelectionner()
    {
		// The count is captured and index 0 is always removed, because each Deselect shortens
		// SelectedIndicies.
		int tail = treeViewObject.Tree.SelectedIndicies.Count;
		for (int i = 0; i < tail; i++)
		{
			treeViewObject.Tree.Deselect(treeViewObject.Tree.SelectedIndicies[0]);
		}
		tail = treeViewLight.Tree.SelectedIndicies.Count;
		for (int i = 0; i < tail; i++)
		{
			treeViewLight.Tree.Deselect(treeViewLight.Tree.SelectedIndicies[0]);
		}
		listSelCurrent.Clear();
		listProjCurrent.Clear();
	}


	public bool Selectionner(TreeNode<TreeViewItem> target, GroupeManager parent, bool objet = true)
	{
		TreeNode<TreeViewItem> noeud = target;
		// For an object inside a group, the group's row is selected instead of the child's own
		// row.
		if (parent != null && objet == true)
		{
			noeud = target.Parent;
		}
		// Searches the object tree's flattened DataSource first, then the light tree. The method
		// returns false only when the node is in neither.
		int index = treeViewObject.Tree.DataSource.FindIndex(delegate(ListNode<TreeViewItem> x)
		{
			return x.Node == noeud;
		});
		if (index >= 0)
		{
			// Set before Select, so the info call that follows treats this as a scene pick and
			// leaves the gizmo's forcing off.
			mSelect3D = true;
			mLastIndexSelected = index;
			treeViewObject.moveScroll(index);
			treeViewObject.Tree.Select(index);
		}
		else
		{
			index = treeViewLight.Tree.DataSource.FindIndex(delegate (ListNode<TreeViewItem> x)
			{
				return x.Node == noeud;
			});
			if (index >= 0)
			{
				mSelect3D = true;
				mLastIndexSelected = index;
				treeViewLight.moveScroll(index);
				treeViewLight.Tree.Select(index);
			}
			else
			{
				return false;
			}
		}

		return true;
	}
	// --------------- Autres ------------

	public void ModifierObjetSelectionnable(bool b)
    {
		// Changer la surbrillance sur tous les objets de la liste
		foreach (var sel in listSelCurrent)
		{
			sel.Selectionnable = b;
		}
	}

	public void ModifierObjetShadow(bool b)
	{
		foreach (var sel in listSelCurrent)
		{
			sel.ChangerCastShadow(b);
		}
	}

	// ====== Modif pour les lights =======
	public void ModifierLightSelectionnable(bool b)
	{
		// In light mode, listSelCurrent holds the lights' GizmoSelect components, added together
		// with their Projecteur.
		foreach (var sel in listSelCurrent)
		{
			sel.changeSelection(b);
		}
	}

	public void ModifierLightShadow(bool b)
	{
		foreach (var proj in listProjCurrent)
		{
			proj.modifierGenererShadow(b);
		}
	}

	public void ModifierLightFaisceau(bool b)
	{
		foreach (var proj in listProjCurrent)
		{
			// The beam flag is stored on the gizmo and the cone is switched to match, so a later
			// TestMultiParametre reads the new state.
			proj.selectG.BeamVisible = b;
			proj.ActiverCone(b);
		}
	}

	public void ModifierAngle()
	{
		foreach (var proj in listProjCurrent)
		{
			// Each of these Modifier methods hands one projector at a time to the light tree's
			// method of the same purpose, so every selected light gets the same edit.
			treeViewLight.modifierAngle(proj);
		}
	}

	public void ModifierIntensite()
	{
		foreach (var proj in listProjCurrent)
		{
			treeViewLight.modifierIntensite(proj);
		}
	}

	public void ModifierAmplitudePan()
	{
		foreach (var proj in listProjCurrent)
		{
			treeViewLight.ModifierAmplitudePan(proj);
		}
	}

	public void ModifierAmplitudeTilt()
	{
		foreach (var proj in listProjCurrent)
		{
			treeViewLight.ModifierAmplitudeTilt(proj);
		}
	}

	public void ModifierVitessePan()
	{
		foreach (var proj in listProjCurrent)
		{
			treeViewLight.ModifierVitessePan(proj);
		}
	}

	public void ModifierVitesseTilt()
	{
		foreach (var proj in listProjCurrent)
		{
			treeViewLight.ModifierVitesseTilt(proj);
		}
	}

	public void ModifierGelatine(Color c)
	{
		foreach (var proj in listProjCurrent)
		{
			// Only lights with exactly one channel, a dimmer, get the colour, through their Dimmer
			// component. The colour button is updated even when no light qualifies.
			if(proj.listeChannel.Count == 1 && proj.listeChannel[0].type == lpChannelType.LP_CH_DIMMER)
            {
				proj.GetComponent<Dimmer>().ModifierColor(c);
			}
		}
		treeViewLight.imbuttonColor.color = c;
	}

	public void refresh()
    {
		// Both trees are refreshed whatever the active mode.
		treeViewObject.refresh();
		treeViewLight.refresh();
	}

	public void AfficherColorPicker()
    {
		// The picker always opens on white.
		colorPicker.Init(Color.white, 1);

		colorPicker.gameObject.SetActive(true); // Affiche le colorpicker
	}

	public void ModifierMaterialColour(Color c)
	{
		if (ObjectsVisible)
		{
			foreach (var sel in listSelCurrent)
			{
				// The new colour is stored as the item's first default colour whenever that list
				// has an entry.
				if (sel.couleurParDefaut.Count > 0)
				{
					sel.couleurParDefaut[0] = c; // Enregistrement de la nouvelle couleur obj
				}

				int i = 0;


				foreach (var rend in sel.arrayRenderer)
				{

					// Only the first material of the first renderer (couleurParDefaut[0]) is recoloured.
					foreach (var mat in rend.sharedMaterials)
					{
						if(i == 0)
						{
							// sharedMaterials are edited, so any other renderer using the same
							// material asset changes colour as well.
							mat.color = c; // change color main
						}
						i++;
					}

				}

			}

			// With several items selected, the button shows the colour that was just applied to
			// all of them.
			treeViewObject.buttonColor.color = c; // change le couleur du bouton
		}
		else
        {
			
		}
	}


}
