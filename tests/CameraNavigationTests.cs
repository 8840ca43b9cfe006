using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CameraNavigationTests
{
	Camera cam, filaire;
	MouseOrbit orbite;
	outilManager om;

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from Scene(0, 0) unless it
	/// calls Scene again with other angles.
	/// </summary>
	public CameraNavigationTests() => Scene(0, 0);

	// the plan scene with the camera turned to the angles (x, y), the orbit script and the wireframe camera
	void Scene(float x, float y)
	{
		// Reset comes before Plan.Build so that no object from an earlier test is left in the
		// engine.
		Engine.Reset();
		Plan.Build();
		Plan.Vue(x, y);
		om = Plan.om;
		cam = Plan.cam;
		// Starts in perspective, where the wheel moves the camera; tests switch orthographic on
		// only where they check zooming by size.
		cam.orthographic = false;
		filaire = new GameObject("CameraFilaire").AddComponent<Camera>();
		filaire.gameObject.AddComponent<Wireframe>();
		orbite = cam.gameObject.AddComponent<MouseOrbit>();
		orbite.camManager = Plan.sm.gameObject.AddComponent<CameraManager>();
		(orbite.sceneReglage = Plan.sm.gameObject.AddComponent<ReglageScene>()).coefScale = 2;
		orbite.target = new GameObject("Cible").transform;
		orbite.gizmo = new GameObject("Gizmo");
		orbite.sceneManager = Plan.sm;
		orbite.cameraForFilaire = filaire;
		orbite.managerOutils = om;
		orbite.systemeEvent = Plan.es;
		// One 0.1 s frame lets the new components run once before a test acts.
		Engine.Frame(0.1f);
	}

	/// <summary>
	/// Holds key k (KeyCode.None for a wheel-only step) and sets the wheel to molette for one 0.1 s
	/// frame, then releases the key and returns the camera's world displacement. The wheel keeps
	/// that value until the next call to Pas.
	/// </summary>
	Vector3 Pas(KeyCode k, float molette = 0)
	{
		var p = cam.transform.position;
		Input.SetKey(k, true);
		Input.SetAxis("Mouse ScrollWheel", molette);
		Engine.Frame(0.1f);
		Input.SetKey(k, false);
		return cam.transform.position - p;
	}

	[Fact]
	public void OrbitWheelArrowsKeysButtonsAndAutoRotate()
	{
		// A right drag with Mouse X 1 over 0.1 s is expected to yaw the camera by 12 degrees while
		// it stays 10 units from the origin. The gizmo turns the other way: 360 - 12 = 348.
		Input.SetMouseButton(1, true);
		Input.SetAxis("Mouse X", 1);
		Engine.Frame(0.1f);
		Input.SetMouseButton(1, false);
		Assert.Equal(12, cam.transform.eulerAngles.y, 3);
		Assert.Equal(10, cam.transform.position.magnitude, 3);
		Assert.Equal(348, orbite.gizmo.transform.localRotation.eulerAngles.y, 3);

		// With identity rotation the camera looks along +z, so a wheel of 0.1 moves it 1 along z.
		// Setting lockWheel or isWindow must each block that step.
		cam.transform.rotation = Quaternion.identity;
		Assert.Equal(1, Pas(KeyCode.None, 0.1f).z, 4);
		MouseOrbit.lockWheel = true;
		Assert.Equal(Vector3.zero, Pas(KeyCode.None, 0.1f));
		MouseOrbit.lockWheel = false;
		ModeManager.isWindow = true;
		Assert.Equal(Vector3.zero, Pas(KeyCode.None, 0.1f));
		ModeManager.isWindow = false;
		// In orthographic mode a 0.2 wheel must give a size of 4.5 to the main camera, to the
		// wireframe camera and to zoomOrtho alike.
		cam.orthographic = true;
		Pas(KeyCode.None, 0.2f);
		Assert.Equal(new[] { 4.5f, 4.5f, 4.5f }, new[] { cam.orthographicSize, filaire.orthographicSize, orbite.camManager.zoomOrtho });
		cam.orthographic = false;

		// mVitesse x deltaTime x coefScale x 0.15 = 5 x 0.1 x 2 x 0.15
		Assert.Equal(0.15f, Pas(KeyCode.UpArrow).y, 4);
		// Shift makes the step four times larger: -0.6 against the 0.15 of a plain arrow.
		Input.SetKey(KeyCode.LeftShift, true);
		Assert.Equal(-0.6f, Pas(KeyCode.LeftArrow).x, 4);
		Input.SetKey(KeyCode.LeftShift, false);
		Assert.Equal(-0.15f, Pas(KeyCode.DownArrow).y, 4);
		Assert.Equal(0.1f, Pas(KeyCode.Plus).z, 4);
		// While an InputField is selected in the event system, the keys are expected to leave the
		// camera where it is.
		Plan.es.SetSelectedGameObject(new GameObject("Champ").AddComponent<InputField>().gameObject);
		Assert.Equal(Vector3.zero, Pas(KeyCode.Minus));

		var p = cam.transform.position;
		// Each of the two button handlers moves the camera by one arrow step: 0.15 up and 0.15 to
		// the right.
		orbite.tournerHaut();
		orbite.tournerDroit();
		Assert.True(p + new Vector3(0.15f, 0.15f, 0) == cam.transform.position);

		orbite.AutoRotate();
		Engine.Frame(0.5f);
		Assert.Equal(5, cam.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void TheFirstDragTurnsTheViewByTheDragAlone()
	{
		// The view starts at (15, 30). Mouse X 0.5 is half the input that gave 12 degrees in the
		// first test, so forward must turn by exactly 6 degrees; a jump to other stored angles
		// would show as a larger angle.
		Scene(15, 30);
		var avant = cam.transform.forward;
		Input.SetMouseButton(1, true);
		Input.SetAxis("Mouse X", 0.5f);
		Engine.Frame(0.1f);
		Assert.Equal(6, Vector3.Angle(avant, cam.transform.forward), 3);
	}

	// In plan mode a right click under 0.25 s opens the context menu (buttons usable only in an axis view); longer ones orbit.
	[Fact]
	public void ShortRightClickOpensTheContextMenu()
	{
		// With the default view (0, 0), an axis view, the cotation and comment buttons must be
		// usable.
		om.ModePlanFeu = true;
		Input.mousePosition = new Vector3(300, 200, 0);
		Input.SetMouseButton(1, true);
		// The button is held for one 0.1 s frame and released in the next, well under 0.25 s. The
		// menu must open with the mouse position as its anchoredPosition.
		Engine.Frame(0.1f);
		Input.SetMouseButton(1, false);
		Engine.Frame(0.1f);
		Assert.True(om.menuContextuel.activeSelf);
		Assert.Equal(new Vector2(300, 200), om.menuContextuel.GetComponent<RectTransform>().anchoredPosition);
		Assert.True(om.cotationButton.interactable && om.commentaireButton.interactable);

		// An oblique view, so the menu buttons are expected to be disabled.
		cam.transform.rotation = Quaternion.Euler(20, 30, 0);
		Input.SetMouseButton(1, true);
		// For the first 0.2 s the Mouse X input must not orbit, so the yaw stays at 30. The frames
		// total 0.24 s including the release, which keeps it a short click.
		Engine.Frame(0.1f);
		Input.SetAxis("Mouse X", 1);
		Engine.Frame(0.1f);
		Assert.Equal(30, cam.transform.eulerAngles.y, 3);
		Input.SetMouseButton(1, false);
		Engine.Frame(0.04f);
		Assert.False(om.cotationButton.interactable);

		// With the button down for three 0.1 s frames the hold passes 0.25 s. The drag must then
		// orbit beyond 40 degrees, and after the release the menu must not be active.
		Input.SetMouseButton(1, true);
		Engine.Frame(0.1f);
		Engine.Frame(0.1f);
		Input.SetAxis("Mouse X", 1);
		Engine.Frame(0.1f);
		Input.SetMouseButton(1, false);
		Engine.Frame(0.1f);
		Assert.True(cam.transform.eulerAngles.y > 40);
		Assert.False(om.menuContextuel.activeSelf);
	}

	/// <summary>
	/// Records whether GL.wireframe is on just before its camera renders.
	/// </summary>
	class Sonde : MonoBehaviour
	{
		public bool vu;
		void OnPreRender() { vu = GL.wireframe; }
	}

	[Fact]
	public void WireframeOnlyDuringItsCameraRender()
	{
		var sonde = filaire.gameObject.AddComponent<Sonde>();
		// Wireframe must be on during this camera's render and off again once Render returns.
		filaire.Render();
		Assert.True(sonde.vu);
		Assert.False(GL.wireframe);
	}

	[Fact]
	public void PreviewZoomsOnlyUnderThePointer()
	{
		// The preview camera starts at the origin. Of the three wheel steps, only the one between
		// pointer enter and pointer exit may move it, by 1 along z.
		var zoom = new GameObject("Apercu", typeof(RectTransform)).AddComponent<ZoomForPreview>();
		var apercu = zoom.cam = new GameObject("CamApercu");
		zoom.actif2 = true;
		Pas(KeyCode.None, 0.1f);
		zoom.OnPointerEnter(Plan.Ev(0, 0));
		Pas(KeyCode.None, 0.1f);
		zoom.OnPointerExit(Plan.Ev(0, 0));
		Pas(KeyCode.None, 0.1f);
		Assert.True(apercu.transform.position == new Vector3(0, 0, 1));
	}

	[Fact]
	public void WorldWindowDragKeepsTheGrabOffset()
	{
		var fenetre = new GameObject("Fenetre", typeof(RectTransform));
		var drag = fenetre.AddComponent<DragWindowWorld>();
		drag.mRectTransform = fenetre.GetComponent<RectTransform>();
		// The window sits under screen point (300, 200), 5 units beyond the near plane. A grab at
		// (310, 205) leaves an offset of (10, 5), so a drag to (410, 255) must put the window at
		// (400, 250), within 0.01 pixel.
		fenetre.transform.position = cam.ScreenToWorldPoint(new Vector3(300, 200, cam.nearClipPlane + 5));
		drag.OnBeginDrag(Plan.Ev(310, 205));
		drag.OnDrag(Plan.Ev(410, 255));
		Assert.True(((Vector3)(Vector2)cam.WorldToScreenPoint(fenetre.transform.position) - new Vector3(400, 250)).magnitude < 0.01f);
	}

	[Fact]
	public void KeyboardAndFocusGuards()
	{
		var ev = Plan.Ev(0, 0);
		var lc = new GameObject("Panneau", typeof(RectTransform)).AddComponent<LockClavier>();
		// While the pointer is over the LockClavier panel the arrow keys must not move the camera.
		// Leaving the panel turns clavierActif back on.
		lc.OnPointerEnter(ev);
		Engine.Frame();
		Assert.True(Pas(KeyCode.UpArrow) == Vector3.zero);
		lc.OnPointerExit(ev);
		Assert.True(Plan.sm.clavierActif);

		var fw = new GameObject("Fenetre").AddComponent<FocusWindow>();
		fw.OnPointerEnter(ev);
		Assert.True(ModeManager.isWindow);
		fw.OnPointerExit(ev);
		Assert.False(ModeManager.isWindow);

		// FocusPanel checks the pointer against its 200 x 100 box on each frame. The first pointer
		// position is expected to count as inside the box and the second as outside.
		var fp = new GameObject("FP").AddComponent<FocusPanel>();
		fp.coll = new GameObject("Boite").AddComponent<BoxCollider>();
		fp.coll.size = new Vector3(200, 100, 1);
		fp.gao = new GameObject("Panneau2");
		Input.mousePosition = new Vector3(739, 409, 0);
		Engine.Frame();
		Assert.True(fp.isFocus);
		Input.mousePosition = new Vector3(741, 360, 0);
		Engine.Frame();
		Assert.False(fp.isFocus);

		// Focusing an InputField that carries InputFieldEvent locks the wheel. A click on the
		// floor is ignored while isWindow is set, so the selection stays. Without isWindow the
		// click empties the selection, takes focus from the field and unlocks the wheel.
		var objet = new GameObject("Objet");
		var gz = objet.AddComponent<GizmoSelect>();
		gz.Select();
		var champ = new GameObject("Champ").AddComponent<InputField>();
		var ife = champ.gameObject.AddComponent<InputFieldEvent>();
		champ.ActivateInputField();
		Engine.Frame();
		Assert.True(MouseOrbit.lockWheel);
		var sol = new GameObject("Sol").AddComponent<DeselectionnerAll>();
		sol.managerObjet = om.managerObjet;
		ModeManager.isWindow = true;
		sol.SendMessage("OnMouseDown");
		Assert.Single(om.managerObjet.listeObjetSelected);
		ModeManager.isWindow = false;
		sol.SendMessage("OnMouseDown");
		Assert.Empty(om.managerObjet.listeObjetSelected);
		Assert.False(ife.focus || MouseOrbit.lockWheel);

		var rot = objet.AddComponent<RotationXobjet>();
		rot.selectionPanel = gz;
		var poignee = new GameObject("Poignee").AddComponent<triggerForRotationX>();
		poignee.scriptRotation = rot;
		// Hovering over the handle makes the object unselectable. It stays unselectable while the
		// left button drags, even after the pointer leaves the handle, and Mouse Y 2 over one
		// frame turns the object 10 degrees about x. Releasing the button makes it selectable
		// again.
		poignee.OnMouseEnter();
		Assert.False(gz.Selectionnable);
		Input.SetMouseButton(0, true);
		poignee.OnMouseDown();
		poignee.OnMouseExit();
		Input.SetAxis("Mouse Y", 2);
		Engine.Frame();
		Assert.False(gz.Selectionnable);
		Assert.Equal(10, objet.transform.eulerAngles.x, 3);
		Input.SetMouseButton(0, false);
		Engine.Frame();
		Assert.True(gz.Selectionnable);
	}
}
