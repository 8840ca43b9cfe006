/*
 * Exercises the scene window of WindowManager through xUnit tests that build Unity objects by
 * hand: two TreeViewManager trees for objects and lights, tagged GizmoSelect objects, a
 * GroupeManager and an HSV picker, all wired to the manager's handlers in Scene. Tests drive the
 * UI the way a user would, by selecting tree rows, holding LeftControl through Ctrl, sending
 * OnMouseDown to 3D objects, setting toggles and input fields, and replaying drag-and-drop events.
 * They then read back state through the Lignes and Sel string helpers. xUnit builds a fresh
 * instance per test, so the constructor calls Engine.Reset before each one, and each test first
 * calls Scene or Points, which set up what it uses. The last two tests cover CameraAnimator
 * viewpoint rows and their reordering through DropCam.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UIWidgets;
using Xunit;

public class SceneWindowTests
{
	/// <summary>
	/// Set only by Scene; the CameraAnimator tests never touch these fields.
	/// </summary>
	WindowManager wm;
	TreeViewManager to, tl;
	/// <summary>
	/// Cube and Table sit at the root, Chaise and Banc belong to grp, and spot1 and spot2 carry the
	/// "LIGHT" tag.
	/// </summary>
	GizmoSelect cube, table, chaise, banc, spot1, spot2;
	GroupeManager grp;

	public SceneWindowTests()
	{
		Engine.Reset();
	}

	/// <summary>
	/// Every widget gets a RectTransform, so UI components can be added to the new object.
	/// </summary>
	static T Ui<T>(string n) where T : Component
	{
		return new GameObject(n, typeof(RectTransform)).AddComponent<T>();
	}

	/// <summary>
	/// Fills each field the TreeViewManager reads with its own throwaway widget, and adds the
	/// TreeView on the same object as the manager.
	/// </summary>
	TreeViewManager Arbre()
	{
		var t = Ui<TreeViewManager>("arbre");
		t.Tree = t.gameObject.AddComponent<TreeView>();
		t.nom = Ui<Text>("nom");
		t.toggleFaisceau = Ui<Toggle>("f"); t.toggleShadow = Ui<Toggle>("s"); t.toggleSelection = Ui<Toggle>("sel");
		t.inputAdresse = Ui<InputField>("a"); t.inputAngle = Ui<InputField>("an"); t.inputIntensite = Ui<InputField>("i");
		t.inputAmplitudePan = Ui<InputField>("ap"); t.inputAmplitudeTilt = Ui<InputField>("at");
		t.inputVitessePan = Ui<InputField>("vp"); t.inputVitesseTilt = Ui<InputField>("vt");
		t.buttonColor = Ui<Image>("c"); t.imbuttonColor = Ui<Image>("g");
		return t;
	}

	/// <summary>
	/// Builds a tagged GizmoSelect object with one renderer per piece; for example, pieces = 2
	/// gives a renderer on the root and one on a child named "piece".
	/// </summary>
	static GizmoSelect Objet(string nom, string tag, int pieces = 1)
	{
		var g = new GameObject(nom) { tag = tag };
		// For i == 0 the root itself gets the MeshRenderer, and SetParent(null) keeps it at scene
		// root; later pieces become children of g.
		for (int i = 0; i < pieces; i++)
			(i == 0 ? g : new GameObject("piece")).AddComponent<MeshRenderer>().transform.SetParent(i == 0 ? null : g.transform, false);
		// Lights also get a "cone" child renderer, which the tests look up by name to check beam
		// visibility and gelatine colour.
		if (tag == "LIGHT")
			new GameObject("cone").AddComponent<MeshRenderer>().transform.SetParent(g.transform, false);
		// The renderers and the cone exist before GizmoSelect is added.
		var s = g.AddComponent<GizmoSelect>();
		// The profile name "PC" and type "Spot" make up the light tree's profile row "PC (Spot)".
		if (tag == "LIGHT")
			g.AddComponent<Projecteur>().profile = new Profile3D { typeObjet3D = "Spot", nomProfile = "PC" };
		return s;
	}

	// Managers, deux arbres branchés, 4 objets dont 2 groupés, 2 lights
	void Scene()
	{
		ModeManager.isWindow = false;
		var mg = new GameObject("Managers");
		wm = mg.AddComponent<WindowManager>();
		wm.managerObjet = mg.AddComponent<ObjectManager>();
		// Both trees come from Arbre, and the same instances are kept in to and tl for the tests
		// to click on.
		wm.treeViewObject = to = Arbre(); wm.treeViewLight = tl = Arbre();
		wm.windowSceneDialog = new GameObject("fenetre"); wm.panelInfoLight = new GameObject("pl"); wm.panelInfoObjets = new GameObject("po");
		var pk = Ui<HSVPickerSimple>("picker");
		pk.sliderH = Ui<Slider>("h"); pk.sliderS = Ui<Slider>("s"); pk.sliderV = Ui<Slider>("v");
		// A picker change calls ModifierMaterialColour, which is how the slider set in
		// EditsReachEverySelectedItem reaches the selected materials.
		pk.onCouleurChange.AddListener(wm.ModifierMaterialColour);
		pk.gameObject.SetActive(false);
		wm.colorPicker = pk;
		// Select and deselect on each tree go to the manager, so Clic exercises the same handlers
		// a real row click would.
		to.Tree.OnSelect.AddListener(wm.AfficherInfosObjet); to.Tree.OnDeselect.AddListener(wm.Deselectionner);
		tl.Tree.OnSelect.AddListener(wm.AfficherInfosLight); tl.Tree.OnDeselect.AddListener(wm.Deselectionner);
		to.toggleShadow.onValueChanged.AddListener(wm.ModifierObjetShadow);
		to.toggleSelection.onValueChanged.AddListener(wm.ModifierObjetSelectionnable);
		tl.toggleFaisceau.onValueChanged.AddListener(wm.ModifierLightFaisceau);
		tl.toggleShadow.onValueChanged.AddListener(wm.ModifierLightShadow);
		tl.toggleSelection.onValueChanged.AddListener(wm.ModifierLightSelectionnable);
		// Table is the only two-piece object, used to show that colour edits reach only its first
		// renderer.
		cube = Objet("Cube", "OBJET"); table = Objet("Table", "OBJET", 2); chaise = Objet("Chaise", "OBJET"); banc = Objet("Banc", "OBJET");
		grp = new GameObject("Groupe A").AddComponent<GroupeManager>();
		grp.listeFils.Add(chaise); grp.listeFils.Add(banc);
		spot1 = Objet("Spot 1", "LIGHT"); spot2 = Objet("Spot 2", "LIGHT");
		// Only spot1 has a Channel and a Dimmer; EditsReachEverySelectedItem expects the gelatine
		// colour to reach spot1's cone and leave spot2's white.
		spot1.GetComponent<Projecteur>().listeChannel.Add(new Channel());
		spot1.gameObject.AddComponent<Dimmer>();
		Engine.Frame();
	}

	/// <summary>
	/// Renders the flattened tree as names joined by "|", each prefixed by one dash per level;
	/// "Groupe A|-Chaise" means Chaise is a direct child of Groupe A.
	/// </summary>
	static string Lignes(TreeViewManager t)
	{
		return string.Join("|", t.Tree.DataSource.Select(x => new string('-', Profondeur(x.Node)) + x.Node.Item.Name));
	}

	/// <summary>
	/// A root node has no parent and gives 0; a child of a root gives 1 + 0 = 1.
	/// </summary>
	static int Profondeur(TreeNode<TreeViewItem> n) => n.Parent == null ? 0 : 1 + Profondeur(n.Parent);

	/// <summary>
	/// Produces "selected objects/selected projectors/gizmo selection"; "Cube//Cube" means Cube is
	/// in the first and third lists and no projector is listed.
	/// </summary>
	string Sel()
	{
		return string.Join(",", wm.listSelCurrent.Select(s => s.name)) + "/" + string.Join(",", wm.listProjCurrent.Select(p => p.name)) + "/" + string.Join(",", GlobalManager.mGizmo.listeObjetSelected.Select(g => g.name));
	}

	/// <summary>
	/// Finds the row by displayed name in the flattened DataSource and selects that index; a
	/// missing name gives -1.
	/// </summary>
	void Clic(TreeViewManager t, string nom)
	{
		t.Tree.Select(t.Tree.DataSource.FindIndex(x => x.Node.Item.Name == nom));
	}

	/// <summary>
	/// Sets the LeftControl state and runs a frame, so tests press or release the key in a step of
	/// its own around clicks.
	/// </summary>
	static void Ctrl(bool b)
	{
		Input.SetKey(KeyCode.LeftControl, b);
		Engine.Frame();
	}

	[Fact]
	public void TreesListObjectsGroupsAndLightsByProfile()
	{
		Scene();
		// Objects with no group are root rows; a group row lists its members one level down.
		Assert.Equal("Cube|Table|Groupe A|-Chaise|-Banc", Lignes(to));
		// afficherFenetre(false) is called before the light tree is read.
		wm.afficherFenetre(false);
		Assert.Equal("PC (Spot)|-Spot 1|-Spot 2", Lignes(tl));
		var neuf = Objet("Neuf", "OBJET");
		// AjouterElement returns the new object's targetUI and adds its node at the end of the
		// root list.
		var n = wm.AjouterElement(true, neuf.gameObject);
		Assert.Same(neuf.targetUI, n);
		Assert.Equal("Neuf", to.Tree.Nodes.Last().Item.Name);
	}

	[Fact]
	public void RowsSelectObjectsGroupsAndFrom3D()
	{
		Scene();
		Clic(to, "Cube");
		Assert.Equal("Cube//Cube", Sel());
		Assert.True(cube.isSelected && wm.panelInfoObjets.activeSelf);
		Clic(to, "Table");
		Assert.Equal("Table//Table", Sel());
		Assert.False(cube.isSelected);
		// Selecting a group row selects every member at once, and the group's name goes into the
		// nom field.
		Clic(to, "Groupe A");
		Assert.Equal("Chaise,Banc//Chaise,Banc", Sel());
		Assert.Equal("Groupe A", to.nom.text);
		// A 3D click replaces the row selection; clicking a grouped object selects its whole group
		// and highlights the group row.
		cube.SendMessage("OnMouseDown");
		Assert.Equal("Cube//Cube", Sel());
		banc.SendMessage("OnMouseDown");
		Assert.Equal(new[] { to.Tree.DataSource.FindIndex(x => x.Node.Item.Target == grp.gameObject) }, to.Tree.SelectedIndicies);
		Assert.Equal("Chaise,Banc//Chaise,Banc", Sel());
		wm.DeSelectionner();
		Assert.Equal("//", Sel());
		Assert.Empty(to.Tree.SelectedIndicies);
	}

	[Fact]
	public void GroupUngroupDeleteAndClear()
	{
		Scene();
		Ctrl(true);
		// With Ctrl held the second click adds to the selection, so Chaise (taken from Groupe A)
		// and Cube are grouped together.
		Clic(to, "Chaise"); Clic(to, "Cube");
		Ctrl(false);
		wm.GrouperDegouper();
		Engine.Frame();
		// The new group is named "Groupe 2" and is added after the remaining root rows, keeping
		// the selection order Chaise then Cube.
		Assert.Equal("Table|Groupe A|-Banc|Groupe 2|-Chaise|-Cube", Lignes(to));
		var g2 = Object.FindObjectsOfType<GroupeManager>().First(g => g.name == "Groupe 2");
		Assert.Equal(new[] { chaise, cube }, g2.listeFils);
		Assert.Equal(new[] { banc }, grp.listeFils);
		Clic(to, "Groupe 2");
		// Running GrouperDegouper on a selected group dissolves it: its members return to the root
		// and the group object is destroyed.
		wm.GrouperDegouper();
		Engine.Frame();
		Assert.Equal("Table|Groupe A|-Banc|Chaise|Cube", Lignes(to));
		// Assert.False on a UnityEngine.Object checks Unity's destroyed state through its bool
		// conversion.
		Assert.False(g2);
		// The member is taken out of listeFils first; SupprimerDansGroupe then moves its row out
		// of the group to the end of the root list.
		grp.listeFils.Remove(banc);
		wm.SupprimerDansGroupe(banc.targetUI);
		Assert.Equal("Table|Groupe A|Chaise|Cube|Banc", Lignes(to));
		Clic(to, "Table");
		wm.Supprimer();
		// Table is deleted through the current selection and the group through the overload; a
		// frame runs before the destroyed checks.
		wm.Supprimer(grp, false, true);
		Engine.Frame();
		Assert.False(table);
		Assert.False(grp);
		Assert.Equal("Chaise|Cube|Banc", Lignes(to));
		wm.afficherFenetre(false);
		wm.Supprimer(spot1.targetUI); wm.Supprimer(spot2.targetUI);
		Assert.Equal("", Lignes(tl));
		// ClearAll empties the object tree.
		wm.ClearAll();
		Assert.Empty(to.Tree.Nodes);
	}

	[Fact]
	public void EditsReachEverySelectedItem()
	{
		Scene();
		Ctrl(true);
		Clic(to, "Cube"); Clic(to, "Table");
		// With Cube and Table both selected, each toggle writes its value to every selected
		// object, and Table's shadow mode reaches all of its renderers.
		to.toggleShadow.isOn = false; to.toggleSelection.isOn = false;
		Assert.True(!cube.CastShadow && !table.CastShadow && !cube.Selectionnable && !table.Selectionnable);
		Assert.All(table.arrayRenderer, r => Assert.Equal(UnityEngine.Rendering.ShadowCastingMode.Off, r.shadowCastingMode));
		wm.AfficherColorPicker();
		// Raising saturation to 1 with the other sliders left as they are is expected to yield
		// Color.red.
		wm.colorPicker.sliderS.value = 1;
		Assert.NotEqual(Color.red, table.arrayRenderer[1].material.color); // seul le premier matériau de l'objet
		Ctrl(false);
		// The red checks on the button and on both objects' first materials come only after
		// DeSelectionner.
		wm.DeSelectionner();
		Assert.Equal(Color.red, to.buttonColor.color);
		Assert.Equal(new[] { Color.red, Color.white }, table.arrayRenderer.Select(r => r.material.color));
		Assert.Equal(Color.red, cube.GetComponent<Renderer>().material.color);
		wm.afficherFenetre(false);
		Ctrl(true);
		Clic(tl, "Spot 1"); Clic(tl, "Spot 2");
		tl.toggleFaisceau.isOn = false; tl.toggleShadow.isOn = true; tl.toggleSelection.isOn = false;
		tl.inputAngle.text = "40"; wm.ModifierAngle();
		tl.inputIntensite.text = "800"; wm.ModifierIntensite();
		tl.inputAmplitudePan.text = "540"; wm.ModifierAmplitudePan();
		tl.inputAmplitudeTilt.text = "270"; wm.ModifierAmplitudeTilt();
		// Speed fields accept a comma decimal and are stored times 1000: "1,5" becomes 1500 and
		// "2" becomes 2000.
		tl.inputVitessePan.text = "1,5"; wm.ModifierVitessePan();
		tl.inputVitesseTilt.text = "2"; wm.ModifierVitesseTilt();
		wm.ModifierGelatine(Color.blue);
		foreach (var s in new[] { spot1, spot2 })
		{
			var p = s.GetComponent<Projecteur>();
			Assert.True(!s.BeamVisible && !s.transform.Find("cone").gameObject.activeSelf && p.ShadowOn && !s.Selectionnable);
			Assert.Equal(new[] { 40, 800, 540, 270, 1500, 2000 }, new[] { p.prof3D.BeamOpening, p.prof3D.puissanceLampe, p.prof3D.AmpliPan, p.prof3D.AmpliTilt, p.prof3D.TimePan, p.prof3D.TimeTilt });
		}
		// Only spot1, the light with a Channel and a Dimmer, takes the gelatine colour; spot2's
		// cone stays white while the button shows blue.
		Assert.Equal(Color.blue, spot1.transform.Find("cone").GetComponent<Renderer>().material.color);
		Assert.Equal(Color.white, spot2.transform.Find("cone").GetComponent<Renderer>().material.color);
		Assert.Equal(Color.blue, tl.imbuttonColor.color);
	}

	// Règles : la ligne de profil (sans Target) et la ligne de groupe prennent tous leurs fils, vides elles ne font rien ;
	// un second choix (Ctrl) d'un élément déjà listé l'enlève de la liste ; "même valeur pour tous" à 0,001 près
	[Fact]
	public void GroupRowsToggleAndSameForAllTolerance()
	{
		Scene();
		spot1.GetComponent<Projecteur>().prof3D = new Profile3D { BeamOpening = 30, puissanceLampe = 500, TimePan = 2000, TimeTilt = 2000 };
		spot2.GetComponent<Projecteur>().prof3D = new Profile3D { BeamOpening = 30, puissanceLampe = 750, TimePan = 2001, TimeTilt = 2002 };
		wm.afficherFenetre(false);
		Clic(tl, "PC (Spot)");
		Assert.Equal("Spot 1,Spot 2/Spot 1,Spot 2/Spot 1,Spot 2", Sel());
		// TimePan 2000 and 2001 give 2.000 and 2.001, within the 0.001 tolerance; TimeTilt 2002 is
		// 0.002 off, and intensities 500 and 750 differ, so those fields stay empty.
		Assert.True(wm.bAngleIdem && wm.bPanVitesseIdem);
		Assert.False(wm.bIntensiteIdem || wm.bTiltVitesseIdem);
		Assert.Equal(new[] { "30", "", "2.001", "" }, new[] { tl.inputAngle.text, tl.inputIntensite.text, tl.inputVitessePan.text, tl.inputVitesseTilt.text }); // valeurs de Spot 2
		Ctrl(true);
		Clic(tl, "Spot 1");
		// A second Ctrl click on Spot 1 removes it from the first two lists, while the gizmo
		// selection still lists both spots.
		Assert.Equal("Spot 2/Spot 2/Spot 1,Spot 2", Sel());
		Ctrl(false);
		wm.DeSelectionner();
		Ctrl(true); // un fils déjà listé le reste, et Ctrl vaut encore après la ligne de profil
		Clic(tl, "Spot 1"); Clic(tl, "PC (Spot)");
		Assert.Equal("Spot 1,Spot 2/Spot 1,Spot 2/Spot 1,Spot 2", Sel());
		Clic(tl, "Spot 2");
		// Spot 2 is already listed after the profile row, so this Ctrl click removes it.
		Assert.Equal("Spot 1/Spot 1/Spot 1,Spot 2", Sel());
		Ctrl(false);
		wm.DeSelectionner();
		wm.afficherFenetre(true);
		wm.Supprimer(chaise.targetUI); wm.Supprimer(banc.targetUI);
		Engine.Frame();
		// Group A has no members after its two children are deleted, so clicking its row selects
		// nothing.
		Clic(to, "Groupe A");
		Assert.Equal("//", Sel());
	}

	PointerEventData Ev(GameObject drag, GameObject sous, Vector2 pos)
	{
		// Builds left-button pointer data naming the dragged object, the object under the pointer
		// and the screen position.
		return new PointerEventData(null) { button = PointerEventData.InputButton.Left, pointerDrag = drag, pointerEnter = sous, position = pos };
	}

	T Cible<T>(string nom, Transform parent) where T : Component
	{
		var go = new GameObject(nom, typeof(RectTransform));
		go.SetActive(false); // champs posés avant OnEnable
		go.transform.SetParent(parent, false);
		// The mid grey is the base colour Deposer expects to be restored once the drop ends.
		go.AddComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Replays one full drag of a row onto a drop target, checking that the target highlights on
	/// enter and returns to grey afterwards.
	/// </summary>
	void Deposer(DragWindow ligne, DropWindow d)
	{
		ligne.OnBeginDrag(Ev(ligne.gameObject, ligne.gameObject, new Vector2(10, 10)));
		// The drag icon carries IgnoreRaycast.
		Assert.NotNull(ligne.m_DraggingIcon.GetComponent<IgnoreRaycast>());
		ligne.OnDrag(Ev(ligne.gameObject, null, new Vector2(300, 200))); // hors de toute surface
		ligne.OnDrag(Ev(ligne.gameObject, d.gameObject, new Vector2(20, 20)));
		d.OnPointerEnter(Ev(ligne.gameObject, d.gameObject, new Vector2(20, 20)));
		Assert.Equal(Color.yellow, d.containerImage.color);
		d.OnDrop(Ev(ligne.gameObject, d.gameObject, new Vector2(20, 20)));
		ligne.OnEndDrag(Ev(ligne.gameObject, d.gameObject, new Vector2(20, 20)));
		Engine.Frame();
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), d.containerImage.color);
		// After the frame only the dragged row's own DragWindow remains, so the drag icon is gone.
		Assert.Single(Object.FindObjectsOfType<DragWindow>());
	}

	[Fact]
	public void DraggedRowGroupsOrDeletesItsObject()
	{
		Scene();
		var canvas = new GameObject("Canvas", typeof(RectTransform));
		var ws = canvas.AddComponent<WindowScene>();
		var ligne = Ui<DragWindow>("ligne");
		ligne.transform.SetParent(canvas.transform, false);
		ligne.gameObject.AddComponent<ElementInfos>().target = cube.gameObject;
		var ei = Cible<ElementInfos>("groupe", canvas.transform);
		ei.target = grp.gameObject;
		ei.inputNameGroupe = Ui<InputField>("nom");
		// The first target shares the group row's object and is labelled "grouper"; the second
		// stands alone as "poubelle" with "supprimer".
		var cibles = new[] { ei.gameObject.AddComponent<DropWindow>(), Cible<DropWindow>("poubelle", canvas.transform) };
		foreach (var d in cibles)
		{
			d.containerImage = d.GetComponent<Image>(); d.highlightColor = Color.yellow; d.windowScene = ws;
			d.message = d.name == "poubelle" ? "supprimer" : "grouper";
			d.gameObject.SetActive(true);
		}
		Engine.Frame();
		Deposer(ligne, cibles[0]);
		// Dropping on the group row appends the dragged object to listeFils and to the group's
		// tree branch.
		Assert.Equal(new[] { chaise, banc, cube }, grp.listeFils);
		Assert.Equal("Table|Groupe A|-Chaise|-Banc|-Cube", Lignes(to));
		Deposer(ligne, cibles[1]);
		// Dropping on the "supprimer" target destroys the object and removes it from its group.
		Assert.False(cube);
		Assert.Equal(new[] { chaise, banc }, grp.listeFils);
		ei.inputNameGroupe.text = "Scène";
		// renommer applies the typed name to the group, and refresh shows it in the tree.
		ei.renommer();
		wm.refresh();
		Assert.Equal("Table|Scène|-Chaise|-Banc", Lignes(to));
	}

	/// <summary>
	/// Builds a main camera with a CameraAnimator, four viewpoints and a DropCam target; point i
	/// has position (i, 2, -10), yaw 10·i, TempsTransition i and TempsAttente 2·i.
	/// </summary>
	CameraAnimator Points(out DropCam dc)
	{
		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		var an = cam.AddComponent<CameraAnimator>();
		an.inputDuree = Ui<InputField>("d"); an.inputAttente = Ui<InputField>("a");
		an.contenu = (RectTransform)new GameObject("contenu", typeof(RectTransform)).transform;
		an.contenu.SetParent(new GameObject("Canvas", typeof(RectTransform)).transform, false);
		var modeles = new GameObject("modeles");
		// The row template sits under an inactive parent so it stays inactive itself.
		modeles.SetActive(false);
		var pf = Ui<Image>("ligneCam");
		pf.transform.SetParent(modeles.transform, false);
		((RectTransform)pf.transform).sizeDelta = new Vector2(200, 30);
		an.prefabLigne = pf.gameObject.AddComponent<InfosCamera>();
		pf.gameObject.AddComponent<DragWindow>();
		for (int i = 0; i < 4; i++)
			an.listePoints.Add(new TransfoCam { position = new Vector3(i, 2, -10), rotation = Quaternion.Euler(0, 10 * i, 0), TempsTransition = i, TempsAttente = 2 * i });
		dc = Ui<DropCam>("cible");
		dc.message = "Deplacer"; dc.camAnimator = an; dc.containerImage = Ui<Image>("fond");
		Engine.Frame();
		Engine.Frame(); // Start des lignes
		return an;
	}

	static InfosCamera[] Rangs(CameraAnimator an)
	{
		return an.contenu.GetComponentsInChildren<InfosCamera>();
	}

	[Fact]
	public void ViewpointClickShowsAndSupprimerKeepsIndices()
	{
		DropCam dc;
		var an = Points(out dc);
		// Clicking row 2 selects it, fills the fields with that point's times (2 and 4), moves the
		// camera to (2, 2, -10) and tints the row cyan.
		Rangs(an)[2].OnPointerClick(new PointerEventData(null));
		Assert.Equal(2, an.indiceSelected);
		Assert.Equal(new[] { "2", "4" }, new[] { an.inputDuree.text, an.inputAttente.text });
		Assert.Equal(new Vector3(2, 2, -10), Camera.main.transform.position);
		Assert.Equal(Color.cyan, Rangs(an)[2].GetComponent<Image>().color);
		// Deleting row 0 shifts the selection from 2 to 1 and renumbers the remaining rows 0 to 2.
		Rangs(an)[0].supprimer();
		Engine.Frame();
		Assert.Equal(1, an.indiceSelected);
		Assert.Equal(new[] { 1f, 2, 3 }, an.listePoints.Select(t => t.TempsTransition));
		Assert.Equal(new[] { 0, 1, 2 }, Rangs(an).Select(r => r.tr.indice));
	}

	// Règle : le point glissé prend la place de la ligne sous le point de dépôt ; la sélection suit son point
	[Fact]
	public void DropOnDeplacerReordersByDropPosition()
	{
		DropCam dc;
		var an = Points(out dc);
		an.activerSelection(1);
		// Each case is {dragged row, row under the drop}: [0,1,2,3] becomes [1,2,0,3], then
		// [3,1,2,0], and dropping row 1 on itself changes nothing.
		foreach (var cas in new[] { new[] { 0, 2 }, new[] { 3, 0 }, new[] { 1, 1 } })
		{
			var r = Rangs(an);
			var d = r[cas[0]].GetComponent<DragWindow>();
			// The drop point is 5 units above the target row's position.
			Vector2 depot = (Vector2)r[cas[1]].transform.position + new Vector2(0, 5);
			d.OnBeginDrag(Ev(d.gameObject, d.gameObject, depot));
			dc.OnDrop(Ev(d.gameObject, dc.gameObject, depot));
			d.OnEndDrag(Ev(d.gameObject, dc.gameObject, depot));
			Engine.Frame();
		}
		Assert.Equal(new[] { 3f, 1, 2, 0 }, an.listePoints.Select(t => t.TempsTransition));
		// The selected point, with TempsTransition 1, moves to index 0 and back to 1, so the
		// selection ends at 1.
		Assert.Equal(1, an.indiceSelected);
		Assert.Equal(4, Object.FindObjectsOfType<DragWindow>().Length);
	}
}
