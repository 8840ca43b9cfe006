/*
 * Drives the plan view's tools through pointer events and key presses: comments placed by click,
 * dimensions by drag in six views, undo through ActionManager and Ctrl+Z, visibility by view
 * angle, and restoring saved items and automatic dimensions. Plan wires the scene into static
 * fields: an orthographic camera, an event system, managers, the comment and dimension prefabs and
 * outilManager, then runs one frame. Each PlanTests instance resets the engine and builds the
 * scene again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The plan scene wired as in the editor: camera, managers, the tools object and its two prefabs.
static class Plan
{
	public static outilManager om;
	public static Camera cam;
	public static EventSystem es;
	public static SceneManager sm;

	static GameObject Ui(Transform p) { var g = new GameObject("Ui", typeof(RectTransform)); if (p) g.transform.SetParent(p, false); return g; }
	/// <summary>
	/// Returns the component the new object already has, such as its RectTransform, or else adds
	/// one.
	/// </summary>
	static T Ui<T>(Transform p) where T : Component { var g = Ui(p); return g.GetComponent<T>() ?? g.AddComponent<T>(); }

	public static void Build()
	{
		cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		cam.orthographic = true;
		es = new GameObject("EventSystem").AddComponent<EventSystem>();
		var m = new GameObject("Managers");
		sm = m.AddComponent<SceneManager>();
		var lk = m.AddComponent<LockClavierForInputField>();
		lk.managerScene = sm;
		lk.listeInput = new List<InputField>();
		var canvas = Ui(null).transform;
		var sc = Ui<StructCommentaire>(null);
		sc.rectTexte = Ui<RectTransform>(sc.transform);
		sc.inputTexte = sc.rectTexte.gameObject.AddComponent<InputField>();
		sc.inputTexte.textComponent = Ui<Text>(sc.rectTexte);
		var t = (sc.panelOutils = Ui(sc.transform)).transform;
		sc.boutonColor = Ui<Button>(t);
		sc.BoutonSuppr = Ui<Button>(t);
		sc.boutonDupliquer = Ui<Button>(t);
		sc.taillePolice = Ui<Dropdown>(t);
		foreach (var s in new[] { "12", "18", "24" }) sc.taillePolice.options.Add(new Dropdown.OptionData(s));
		var sq = Ui<StructCotation>(null);
		sq.rectTexte = Ui<RectTransform>(sq.transform);
		sq.ligne = Ui<Image>(sq.rectTexte);
		sq.texte = Ui<Text>(sq.rectTexte);
		t = (sq.panelOutils = Ui(sq.transform)).transform;
		sq.boutonColor = Ui<Button>(t);
		sq.BoutonSuppr = Ui<Button>(t);
		sq.BoutonDupliquer = Ui<Button>(t);
		om = Ui<outilManager>(canvas);
		om.prefabCommentaire = sc.gameObject;
		om.prefabCotations = sq.gameObject;
		om.parentCanvas = canvas.gameObject;
		om.backGround = Ui(canvas);
		om.fondComment = Ui(canvas);
		om.fondCot = Ui(canvas);
		t = (om.menuContextuel = Ui(canvas)).transform;
		om.cotationText = Ui<Text>((om.cotationButton = Ui<Button>(t)).transform);
		om.commentaireText = Ui<Text>((om.commentaireButton = Ui<Button>(t)).transform);
		om.menuContextuel.SetActive(false);
		om.listeCommentaire = new List<Commentaire>();
		om.listeCotation = new List<Cotation>();
		om.locker = lk;
		om.managerLayer = m.AddComponent<LayerManager>();
		(om.managerLayer.fenetreLayer = Ui(canvas)).SetActive(false);
		om.managerObjet = m.AddComponent<ObjectManager>();
		// Starts from the front view before the first frame.
		Vue(0, 0);
		Engine.Frame();
	}

	public static void Vue(float x, float y)
	{
		cam.transform.rotation = Quaternion.Euler(x, y, 0);
		// Places the camera 10 units back along its forward axis, so it faces the origin from any
		// angle.
		cam.transform.position = -10 * cam.transform.forward;
	}

	/// <summary>
	/// A left-button event at a screen position, tied to the scene's event system.
	/// </summary>
	public static PointerEventData Ev(float x, float y) => new PointerEventData(es) { button = PointerEventData.InputButton.Left, position = new Vector2(x, y) };
	public static void Clic(Button b) => b.OnPointerClick(Ev(0, 0));
}

public class PlanTests
{
	outilManager om;

	public PlanTests()
	{
		Engine.Reset();
		Plan.Build();
		om = Plan.om;
	}

	[Fact]
	public void CommentByClickWithColourFontDuplicateAndEscape()
	{
		// With a perspective camera the comment tool adds nothing; in the orthographic view it
		// places one at the clicked screen point, facing forward.
		Plan.cam.orthographic = false;
		om.activerOutils(1);
		om.OnPointerDown(Plan.Ev(500, 300));
		Assert.Empty(om.listeCommentaire);
		Plan.cam.orthographic = true;
		om.OnPointerDown(Plan.Ev(500, 300));
		var c = Assert.Single(om.listeCommentaire);
		Assert.True(((Vector3)(Vector2)Plan.cam.WorldToScreenPoint(c.myCommentaire.transform.position) - new Vector3(500, 300)).magnitude < 0.01f);
		Assert.True(Vector3.forward == c.RectTexte.forward);
		c.inputTexte.text = "Face";
		Plan.Clic(c.colorText);
		Assert.Equal(Color.red, c.inputTexte.textComponent.color);
		// Dropdown value 2 is the third option, 24.
		c.sizePolice.value = 2;
		Assert.Equal(24, c.inputTexte.textComponent.fontSize);

		Plan.Clic(c.myCommentaire.GetComponent<StructCommentaire>().boutonDupliquer);
		var d = om.listeCommentaire[1];
		Assert.Equal("Face", d.inputTexte.text);
		// Focusing the copy's input field turns clavierActif off by the next frame.
		d.inputTexte.ActivateInputField();
		Engine.Frame();
		Assert.False(Plan.sm.clavierActif);
		// Undo removes only the latest action, the duplicate.
		ActionManager.Annuler();
		Assert.False(d.myCommentaire.activeSelf);
		Assert.True(c.myCommentaire.activeSelf);

		// After Escape a click adds no comment, and the background is active.
		Input.SetKey(KeyCode.Escape, true);
		Engine.Frame();
		om.OnPointerDown(Plan.Ev(500, 300));
		Assert.Equal(2, om.listeCommentaire.Count);
		Assert.True(om.backGround.activeSelf);
	}

	// getSize/typeVue in the six views: the line runs from the press to the pointer, shows its length and faces the view.
	[Fact]
	public void DimensionFollowsTheDragInTheSixViews()
	{
		om.activerOutils(0);
		Plan.cam.backgroundColor = Color.white;
		// Pitch and yaw for the six views; typeVue must equal each view's index.
		float[,] vues = { { 0, 0 }, { 0, -90 }, { 0, 180 }, { 0, 90 }, { 90, 0 }, { -90, 0 } };
		for (int v = 0; v < 6; v++)
		{
			Plan.Vue(vues[v, 0], vues[v, 1]);
			foreach (var g in new[] { new Vector2(108, 0), new Vector2(-108, 0), new Vector2(0, 108), new Vector2(0, -108) })
			{
				om.OnPointerDown(Plan.Ev(500, 300));
				om.OnDrag(Plan.Ev(500 + g.x, 300 + g.y));
				var c = om.listeCotation[om.listeCotation.Count - 1];
				Assert.Equal(v, om.typeVue);
				// A 108-pixel drag in any direction reads 150 cm in every view.
				Assert.Equal("150 cm", c.valeurText.text);
				var p = c.panelCot;
				var a = Plan.cam.WorldToScreenPoint(p.position);
				// Panel width divided by 100 gives the panel's world length. Its ends must lie 108
				// px apart on screen, with their midpoint half the drag away from the press, so
				// the line runs from the press to the pointer.
				var b = Plan.cam.WorldToScreenPoint(p.position + p.right * p.sizeDelta.x / 100);
				Assert.Equal(108, (a - b).magnitude, 1);
				Assert.True(((Vector3)(Vector2)((a + b - (Vector3)g) / 2) - new Vector3(500, 300)).magnitude < 0.1f);
				om.VerifierSiVisible();
				Assert.True(p.gameObject.activeSelf);
			}
		}
	}

	[Fact]
	public void UndoOfAddHidesAndUndoOfDeleteShowsAgain()
	{
		om.activerOutils(0);
		om.OnPointerDown(Plan.Ev(400, 300));
		om.OnDrag(Plan.Ev(500, 300));
		var c = om.listeCotation[0];
		// Deleting hides the dimension and removes it from the list; the first undo brings it back
		// listed and visible, and the second undoes the add.
		Plan.Clic(c.myCotation.GetComponent<StructCotation>().BoutonSuppr);
		Assert.False(c.myCotation.activeSelf);
		Assert.Empty(om.listeCotation);
		ActionManager.Annuler();
		Assert.True(c.myCotation.activeSelf && c.visible);
		Assert.Contains(c, om.listeCotation);
		ActionManager.Annuler();
		Assert.False(c.myCotation.activeSelf || c.visible);
	}

	// Ctrl+Z undoes the last add, then the last delete; after nettoyer there is nothing left to undo
	[Fact]
	public void CtrlZUndoesAddAndDeleteAndNothingAfterNettoyer()
	{
		om.activerOutils(0);
		om.OnPointerDown(Plan.Ev(400, 300));
		om.OnDrag(Plan.Ev(500, 300));
		om.OnPointerDown(Plan.Ev(400, 200));
		om.OnDrag(Plan.Ev(500, 200));
		var c = om.listeCotation[0];
		var d = om.listeCotation[1];
		Plan.Clic(c.myCotation.GetComponent<StructCotation>().BoutonSuppr);
		// Ctrl+Z held through one frame undoes the delete; Z must be released for a frame before
		// the next press undoes the add.
		Input.SetKey(KeyCode.LeftControl, true);
		Input.SetKey(KeyCode.Z, true);
		Engine.Frame();
		Assert.True(c.myCotation.activeSelf && d.myCotation.activeSelf);
		Input.SetKey(KeyCode.Z, false);
		Engine.Frame();
		Input.SetKey(KeyCode.Z, true);
		Engine.Frame();
		Assert.False(d.myCotation.activeSelf);
		Assert.True(c.myCotation.activeSelf);

		// After nettoyer, the add and delete of e cannot be undone.
		om.nettoyer();
		om.ajouterCotation(Vector3.zero, Vector3.zero, 1, 231);
		var e = om.listeCotation[0];
		Plan.Clic(e.myCotation.GetComponent<StructCotation>().BoutonSuppr);
		om.nettoyer();
		Input.SetKey(KeyCode.Z, false);
		Engine.Frame();
		Input.SetKey(KeyCode.Z, true);
		Engine.Frame();
		Assert.Empty(om.listeCotation);
		Assert.False(e.myCotation.activeSelf);
	}

	// Shown only within angleVisible of the view; forcing hides all; Selectionner alternates.
	[Fact]
	public void VisibilityByViewAngle()
	{
		om.activerOutils(1);
		om.OnPointerDown(Plan.Ev(500, 300));
		var c = om.listeCommentaire[0];
		Plan.cam.backgroundColor = Color.white;
		// At 6° of yaw the comment's text is hidden and at 4° it is shown; forcing hides it
		// whatever the angle.
		Plan.cam.transform.rotation = Quaternion.Euler(0, 6, 0);
		om.VerifierSiVisible();
		Assert.False(c.RectTexte.gameObject.activeSelf);
		Plan.cam.transform.rotation = Quaternion.Euler(0, 4, 0);
		om.VerifierSiVisible();
		Assert.True(c.RectTexte.gameObject.activeSelf);
		om.VerifierSiVisible(true);
		Assert.False(c.RectTexte.gameObject.activeSelf);
		// afficherOutils hides and shows the whole comment object.
		om.afficherOutils(false);
		Assert.False(c.myCommentaire.activeSelf);
		om.afficherOutils(true);
		Assert.True(c.myCommentaire.activeSelf);
		// After two Selectionner calls the tools panel is hidden; a third call shows it.
		om.Selectionner();
		om.Selectionner();
		Assert.False(c.panelOutils.activeSelf);
		om.Selectionner();
		Assert.True(c.panelOutils.activeSelf);
	}

	[Fact]
	public void RestoreAutomaticDimensionsAndLayersWindow()
	{
		// In the restored comment, colour index 2 is blue, and rotation (0, 90, 0) turns the text
		// to face +x.
		om.ajouterCommentaire(new Vector3(1, 2, 0), new Vector3(0, 90, 0), new Vector2(200, 50), 18, 2, "Lointain");
		var c = om.listeCommentaire[0];
		Assert.Equal("Lointain", c.inputTexte.text);
		Assert.Equal(Color.blue, c.inputTexte.textComponent.color);
		Assert.True(Vector3.right == c.RectTexte.forward);
		// The value is rounded: 230.6666 shows as 231 cm.
		om.ajouterCotation(new Vector3(0, 1, 0), Vector3.zero, 1, 230.6666f);
		Assert.Equal("231 cm", om.listeCotation[0].valeurText.text);

		var t = new GameObject("Truss");
		// A selected truss 2.3 long gets an automatic dimension reading 230 cm.
		t.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 2.3f);
		t.AddComponent<TrussAuto>();
		t.AddComponent<GizmoSelect>();
		om.managerObjet.listeObjetSelected.Add(t);
		om.ActiverOutilsCotation();
		Assert.Equal("230 cm", om.listeCotation[1].valeurText.text);

		om.Activerlayer();
		Assert.True(om.managerLayer.fenetreLayer.activeSelf);
		// nettoyer empties both lists and destroys the comment's object.
		om.nettoyer();
		Assert.Empty(om.listeCommentaire);
		Assert.Empty(om.listeCotation);
		Assert.False(c.myCommentaire);
	}
}
