/*
 * Lets the user place text comments and dimension lines in an axis-aligned orthographic view, and
 * manages them afterwards. A tool is chosen with activerOutils or the context menu; a left click
 * then either drops a comment at once or creates a dimension that OnDrag stretches along the
 * dominant drag axis. getSize reads the camera direction into typeVue and angleRotation, which
 * ModifierAngleRotation and getDecalage then use to orient and offset panels. Each annotation
 * created through this class is added to listeCommentaire or listeCotation and recorded through
 * ActionManager, so deletion only hides it and undo can show it again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class outilManager : MonoBehaviour, IBeginDragHandler, IDragHandler, IPointerDownHandler
{
	public GameObject prefabCommentaire;
	public GameObject prefabCotations;
	public GameObject parentCanvas;
	public GameObject backGround;

	public RectTransform panelWorld;
	/// <summary>
	/// View index written by getSize: 0 looks along +z, 1 along -x, 2 along -z, 3 along +x, 4 down,
	/// 5 up.
	/// </summary>
	public int typeVue;

	public enum TypeOutil
	{
		_None,
		_Cotation,
		_Commentaire,
		_Selecteur
	}

	/// <summary>
	/// Tool that the next left click uses; only the dimension and comment tools react in
	/// OnPointerDown.
	/// </summary>
	private TypeOutil outilCurrent = TypeOutil._None;

	public List<Commentaire> listeCommentaire;
	public List<Cotation> listeCotation;
	/// <summary>
	/// Maximum angle in degrees between a panel's forward and the camera's forward for
	/// VerifierSiVisible to show it.
	/// </summary>
	public float angleVisible = 5f;

	//pour le menu Contextuel
	public Button cotationButton;
	public Button commentaireButton;
	public Text cotationText;
	public Text commentaireText;

	/// <summary>
	/// Euler angles given to new panels; getSize sets all three axes, then ModifierAngleRotation
	/// adjusts some of them.
	/// </summary>
	public Vector3 angleRotation;
	/// <summary>
	/// World point of the last left click, the fixed anchor that OnDrag measures against.
	/// </summary>
	private Vector3 positionDepart3d;

	/// <summary>
	/// True only after a left click with the dimension tool, so OnDrag resizes nothing in other
	/// modes.
	/// </summary>
	private bool isActif;

	/// <summary>
	/// Dimension currently being created, shared by OnPointerDown, OnDrag and ajouterCotation.
	/// </summary>
	private Cotation c;

	public GameObject fondComment;
	public GameObject fondCot;
	/// <summary>
	/// Visibility applied by the next Selectionner call, which then flips it.
	/// </summary>
	public bool outilVisible = true;
	public GameObject menuContextuel;

	public LayerManager managerLayer;

	public bool ModePlanFeu = false;
	public ObjectManager managerObjet;

	public LockClavierForInputField locker;
	/// <summary>
	/// 0 cotation , 1 rectCommentaire, 2 none
	/// </summary>
	/// <param name="index"></param>
	public void activerOutils(int index)
	{
		// Cases 0 and 1 toggle their tool: calling activerOutils(0) twice turns dimensions on,
		// then off. Both cases hide the other tool's background and backGround; only another index
		// (or Escape) shows backGround again.
		switch (index)
		{
			case 0:
				if (outilCurrent != TypeOutil._Cotation)
				{
					outilCurrent = TypeOutil._Cotation;
					fondCot.SetActive(true);
				}
				else
				{
					fondCot.SetActive(false);
					outilCurrent = TypeOutil._None;
				}
				fondComment.SetActive(false);
				backGround.SetActive(false);
				break;

			case 1:
				if (outilCurrent != TypeOutil._Commentaire)
				{
					outilCurrent = TypeOutil._Commentaire;
					fondComment.SetActive(true);
				}
				else
				{
					outilCurrent = TypeOutil._None;
					fondComment.SetActive(false);
				}
				fondCot.SetActive(false);
				backGround.SetActive(false);
				break;

			default:
				outilCurrent = TypeOutil._None;
				fondComment.SetActive(false);
				fondCot.SetActive(false);
				backGround.SetActive(true);
				break;
		}
	}

	/// <summary>
	/// True only when the main camera is orthographic and its forward vector has a component of
	/// magnitude 0.99 or more, i.e. it looks almost straight along one world axis.
	/// </summary>
	private bool testCamera()
	{
		float seuil = 0.99f;
		Vector3 vect =  Camera.main.gameObject.transform.forward;
        if(Camera.main.orthographic == false)
        {
			return false;
        }
		// Example: forward (0, 0, 1) fails z < 0.99, so the method returns true; forward (0.7, 0,
		// 0.7) passes every bound and returns false.
		if (vect.x > -seuil && vect.x < seuil && vect.y > -seuil && vect.y < seuil && vect.z > -seuil && vect.z < seuil)
		{
			return false;
		}
		else
			return true;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (eventData.button == PointerEventData.InputButton.Left)
		{
			if (testCamera() == false)
				return;
			switch (outilCurrent)
			{
				case TypeOutil._Commentaire:
					// The click is turned into a world point one unit past the near clip plane so
					// it lies in front of the camera.
					positionDepart3d = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, Camera.main.nearClipPlane + 1f));;
					ajouterCommentaire(positionDepart3d);
					isActif = false;
					break;
				case TypeOutil._Cotation:
					positionDepart3d = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, Camera.main.nearClipPlane + 1f));;
					// ajouterCotations assigns field c, so it must run before c.positionner;
					// isActif then lets the following drags resize that dimension.
					ajouterCotations();
					c.positionner(positionDepart3d);
					isActif = true;
					break;
				default:
					isActif = false;
					break;
			}
		}
	}
	public void LateUpdate()
	{
		// Escape gives the same state as activerOutils with any index other than 0 or 1.
		if(Input.GetKeyDown(KeyCode.Escape))
        {
			outilCurrent = TypeOutil._None;
			fondComment.SetActive(false);
			fondCot.SetActive(false);
			backGround.SetActive(true);
		}
		// Ctrl+Z (either Control key) undoes the last recorded action.
		if (Input.GetKeyDown(KeyCode.Z) && (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)))
			ActionManager.Annuler();
    }

	
	public void OnBeginDrag(PointerEventData eventData)
	{
	}
	public void OnDrag(PointerEventData data)
	{
		if(data.button == PointerEventData.InputButton.Left)
        {
			if (isActif == true)
			{
				Vector3 vectorMouseDebut = positionDepart3d;
				Vector3 vectorMouseFin = Camera.main.ScreenToWorldPoint(new Vector3(data.position.x, data.position.y, Camera.main.nearClipPlane + 1f));
				// getSize also refreshes typeVue and angleRotation, so the ModifierAngleRotation
				// calls below work from the current view.
				Vector2 vsize = getSize(vectorMouseFin - vectorMouseDebut);
				// The larger projected axis decides the kind: a mostly sideways drag makes a
				// horizontal dimension, otherwise a vertical one.
				if (Mathf.Abs(vsize.x) > Mathf.Abs(vsize.y))
				{
					if (vsize.x > 0)
					{
						int retour =  ModifierAngleRotation(true, true);
						// Length goes in both as hundredths, rounded to an int, and as world
						// units: a 1.234-unit drag gives 123 and 1.234. retour flips the direction
						// in views 2 and 3.
						c.resize(positionDepart3d, Mathf.RoundToInt(vsize.x * 100), 1*retour, vsize.x, angleRotation);
					}
					else
					{
						int retour = ModifierAngleRotation(true, false);
						// For a leftward drag the current mouse point becomes the start, so the
						// length is passed positive with direction -1.
						c.resize(vectorMouseFin, Mathf.RoundToInt(-vsize.x * 100), -1*retour, -vsize.x, angleRotation);
					}
				}
				else
				{

					if (vsize.y > 0)
					{
						ModifierAngleRotation(false, true);
						// Vertical dimensions keep the click point as anchor and pass direction 1
						// or -1 without using ModifierAngleRotation's return value.
						c.resizeY(positionDepart3d, Mathf.RoundToInt(vsize.y * 100), 1, vsize.y, angleRotation);
					}
					else
					{
						ModifierAngleRotation(false, false);
						c.resizeY(positionDepart3d, Mathf.RoundToInt(-vsize.y * 100), -1, -vsize.y, angleRotation);
					}
				}

			}
		}
		
	}

	/// <summary>
	/// Sets the components of angleRotation that turn a panel vertical (hor false) or horizontal in
	/// view typeVue; components not assigned keep the values set by getSize.
	/// </summary>
	private int ModifierAngleRotation(bool hor, bool sens)
	{
		// An unknown typeVue leaves angleRotation unchanged and returns 1.
		switch (typeVue)
		{
			case 0:
				if (hor)
				{
					angleRotation.z = 0;
				}
				else
				{
					angleRotation.z = 90;
				}
				break;
			case 1:
				if (hor)
				{
					// y = 90 z = 0
					angleRotation.y = -90;
					angleRotation.z = 0;
				}
				else
				{
					if (sens)
					{
						angleRotation.z = 90;
						angleRotation.y = -90;
					}
					else
					{
						angleRotation.z = 90;
						angleRotation.y = -90;
					}
				}
				break;
			case 2:
				if (hor)
				{
					// x= 0, y = 180, z = 0
					if (sens)
					{
						angleRotation.x = 0;
						angleRotation.y = 180;
						return -1;
					}
					else
					{
						angleRotation.x = 0;
						angleRotation.y = 180;
						return -1;
					}
				}
				else
				{
					angleRotation.x = 0;
					angleRotation.y = 180;
					angleRotation.z = 90;
				}
				break;
			case 3:
				if (hor)
				{
					// x= 0, z = 0 et y = -90
					angleRotation.z = 0;
					angleRotation.y = 90;
					angleRotation.x = 0;
					return -1;
				}
				else
				{
					// z = 90
					if (sens)
					{	//y = 90
						angleRotation.x = 0;
						angleRotation.y = 90;
						angleRotation.z = 90;
					}
					else
					{	// y=90
						angleRotation.x = 0;
						angleRotation.y = 90;
						angleRotation.z = 90;
					}
				}
				break;
			case 4:
				if (hor)
				{
					// x = 90
					angleRotation.x = 90;
					angleRotation.y = 0;
					angleRotation.z = 0;
				}
				else
				{
					// z = 90
					if (sens)
					{
						// x = 90
						angleRotation.x = 90;
						angleRotation.y = 0;
						angleRotation.z = 90;
					}
					else
					{
						// x = 90
						angleRotation.x = 90;
						angleRotation.y = 0;
						angleRotation.z = 90;
					}
				}
				break;
			case 5:
				if(hor)
                {
					angleRotation.x = -90;
					angleRotation.y = 0;
					angleRotation.z = 0;

				}
                else
                {
                    if (sens)
					{
						angleRotation.x = -90;
						angleRotation.y = 0;
						angleRotation.z = -90;
					}
                    else
					{
						angleRotation.x = -90;
						angleRotation.y = 0;
						angleRotation.z = -90;
					}
                }
				break;
            default:
				break;
		}
		// Reached in every branch except horizontal in views 2 and 3, which return -1 early.
		return 1;
	}
	public void nettoyer()
	{
		// Removes from the front until the list is empty, unregistering each text field from
		// locker before its panel object and component are destroyed at once.
		while (listeCommentaire.Count > 0)
		{
			locker.listeInput.Remove(listeCommentaire[0].inputTexte);
			DestroyImmediate(listeCommentaire[0].myCommentaire);
			DestroyImmediate(listeCommentaire[0]);
			listeCommentaire.RemoveAt(0);
		}
		listeCommentaire.Clear();

		while (listeCotation.Count > 0)
		{
			DestroyImmediate(listeCotation[0].myCotation);
			DestroyImmediate(listeCotation[0]);
			listeCotation.RemoveAt(0);
		}
		listeCotation.Clear();
		// Undo history is emptied as well, since its entries refer to components that no longer
		// exist.
		ActionManager.Vider();
	}
	private void ajouterCommentaire(Vector3 pos)
	{
		Commentaire c = gameObject.AddComponent<Commentaire>();
		c.init(parentCanvas, prefabCommentaire, this);
		// Called only for its effect of setting angleRotation and typeVue from the camera, so the
		// new comment faces the viewer.
		getSize(Vector3.zero);
		c.positionner(pos, angleRotation);
		locker.listeInput.Add(c.inputTexte);
		listeCommentaire.Add(c);
		AjouterActions(c, Actions.TypeAction._Commenter);
	}

	/// <summary>
	/// Rebuilds a comment from stored values: panel size, font size, color index and text, then
	/// registers it like a clicked comment.
	/// </summary>
	public void ajouterCommentaire(Vector3 pos, Vector3 angleRotation, Vector2 size, int police, int indexColor, string texte)
	{
		Commentaire c = gameObject.AddComponent<Commentaire>();
		c.init(parentCanvas, prefabCommentaire, this);
		c.RectTexte.sizeDelta = size;
		c.positionner(pos, angleRotation);
		c.inputTexte.text = texte;
		c.inputTexte.textComponent.fontSize = police;
		c.indexColor = indexColor;
		c.ModifierColor();
		listeCommentaire.Add(c);
		locker.listeInput.Add(c.inputTexte);
		AjouterActions(c, Actions.TypeAction._Commenter);
	}
	/// <summary>
	/// size is in hundredths of a world unit: 250 gives an int length of 250, a world length of
	/// 2.5, and a panel 250 wide and 9 high.
	/// </summary>
	public void ajouterCotation(Vector3 pos, Vector3 orientation, int indexColor, float size)
	{
		c = gameObject.AddComponent<Cotation>();
		c.init(parentCanvas, prefabCotations, this);
		c.indexColor = indexColor;
		c.ModifierColor();
		c.resize(pos, Mathf.RoundToInt(size), 1, size / 100, orientation);
		c.panelCot.sizeDelta = new Vector2(size, 9);
		c.panelCot.transform.rotation = Quaternion.Euler(orientation);
		listeCotation.Add(c);
		AjouterActions(c, Actions.TypeAction._Coter);
	}
	/// <summary>
	/// Creates a dimension with no geometry; OnPointerDown positions it and OnDrag gives it its
	/// size.
	/// </summary>
	private void ajouterCotations()
	{
		c = gameObject.AddComponent<Cotation>();
		c.init(parentCanvas, prefabCotations, this);
		listeCotation.Add(c);
		AjouterActions(c, Actions.TypeAction._Coter);
	}

	/// <summary>
	/// Wraps the component and action type in an Actions entry and records it with ActionManager.
	/// </summary>
	private void AjouterActions(Component c, Actions.TypeAction type)
	{
		ActionManager.Actionner(new Actions {comp = c, typeAction = type});
	}

	/// <summary>
	/// Undoing a creation only hides the annotation and marks it not visible; it stays in its list.
	/// </summary>
	public void UndoAjouter(Component comp)
	{
		Commentaire com = comp as Commentaire;
		if(com != null)
        {
			com.visible = false;
			com.myCommentaire.SetActive(false);
		}
		else
        {
			Cotation cot = comp as Cotation;
			if(cot!= null)
            {
				cot.visible = false;
				cot.myCotation.SetActive(false);
			}
        }
	}
	/// <summary>
	/// Undoing a deletion shows the annotation again and adds it back to its list, from which
	/// SupprimerCotation or SupprimerCommentaire removed it.
	/// </summary>
	public void UndoSupprimer(Component comp)
	{
		Commentaire com = comp as Commentaire;
		if (com != null)
		{
			com.visible = true;
			com.myCommentaire.SetActive(true);
			listeCommentaire.Add(com);
		}
		else
		{
			Cotation cot = comp as Cotation;
			if (cot != null)
			{
				cot.visible = true;
				cot.myCotation.SetActive(true);
				listeCotation.Add(cot);
			}
		}
	}
	/// <summary>
	/// Tests the camera's forward against the six world axes with a 5-degree tolerance, records the
	/// view in typeVue and angleRotation, and projects V onto that view's screen axes, with the
	/// sign flipped where the screen's right is a negative world axis.
	/// </summary>
	private Vector2 getSize(Vector3 V)
	{
		if (Vector3.Angle(Camera.main.gameObject.transform.forward, Vector3.forward) < 5f)
		{
			angleRotation = Vector3.zero;
			typeVue = 0;
			return new Vector2(V.x, V.y);
		}
		if (Vector3.Angle(Camera.main.gameObject.transform.forward, Vector3.left) < 5f)
		{
			angleRotation = new Vector3(0, -90, 0);
			typeVue = 1;
			return new Vector2(V.z, V.y);
		}
		if (Vector3.Angle(Camera.main.gameObject.transform.forward, Vector3.down) < 5f)
		{
			angleRotation = new Vector3(90, 0, 0);
			typeVue = 4;
			return new Vector2(V.x, V.z);
		}
		if (Vector3.Angle(Camera.main.gameObject.transform.forward, Vector3.up) < 5f)
		{
			angleRotation = new Vector3(-90, 0, 0);
			typeVue = 5;
			return new Vector2(V.x, V.z);
		}
		if (Vector3.Angle(Camera.main.gameObject.transform.forward, Vector3.back) < 5f)
		{
			angleRotation = new Vector3(0, 180, 0);
			typeVue = 2;
			return new Vector2(-V.x, V.y);
		}
		if (Vector3.Angle(Camera.main.gameObject.transform.forward, Vector3.right) < 5f)
		{
			angleRotation = new Vector3(0, 90, 0);
			typeVue = 3;
			return new Vector2(-V.z, V.y);
		}

		// When no axis matches, typeVue and angleRotation keep their previous values and the size
		// is zero.
		return Vector2.zero;
	}

	/// <summary>
	/// Permet d'activer ou de désactiver les outils en fonction d'un booleen
	/// </summary>
	/// <param name="b"></param>
	public void afficherOutils(bool b)
    {
		// Comments marked visible are all shown or hidden with b.
		foreach(Commentaire c in listeCommentaire)
        {
            if (c.visible)
            {
				c.myCommentaire.SetActive(b);

			}
        }
        foreach (Cotation c in listeCotation)
        {
			if(c.visible)
            {
				float produitScalaire = Vector3.Dot(Camera.main.transform.forward, c.panelCot.transform.forward);
				// Hiding applies to every visible dimension; showing applies only to those whose
				// panel faces the camera's way, dot above 0.99, about 8 degrees.
				if ((produitScalaire > 0.99f && b) || !b)
				{
					c.myCotation.SetActive(b);
				}
			}			
		}

	}
	/// <summary>
	/// fonction permettant d'afficher ou de masquer le panel des boutons des outils
	/// </summary>
	public void Selectionner()
    {
        // Applies the current outilVisible to every tool panel before flipping it, so calls
        // alternate show and hide; with the initial true the first call shows.
        foreach (Commentaire c in listeCommentaire)
        {
			c.panelOutils.SetActive(outilVisible);
        }
        foreach (Cotation c in listeCotation)
        {
            c.panelOutils.SetActive(outilVisible);
        }

		outilVisible = !outilVisible;
	}

	/// <summary>
	/// Unless forcing, nothing happens when the camera background is not white. With forcing, every
	/// comment and dimension panel is hidden.
	/// </summary>
	public void VerifierSiVisible(bool forcing = false)
    {
		if(!forcing && Camera.main.backgroundColor != Color.white)
        {
			return;
        }

		foreach (Commentaire c in listeCommentaire)
        {
			// Mathf.Rad2Deg converts radians to degrees. Facing panels give about 0 degrees and are
			// shown when within angleVisible; others are hidden. Hidden annotations (visible
			// false) are never reactivated.
			float angle = Mathf.Rad2Deg * Mathf.Acos(Mathf.Clamp(Vector3.Dot(c.RectTexte.transform.forward, Camera.main.transform.forward), -1f, 1f));

            if (angle < angleVisible && !forcing)
            {
                if (!c.RectTexte.gameObject.activeSelf && c.visible)
                {
					c.RectTexte.gameObject.SetActive(true);
				}
            }
            else
            {
                if (c.RectTexte.gameObject.activeSelf)
                {
					c.RectTexte.gameObject.SetActive(false);
				}
            }
        }
        // Dimensions follow the same rule as comments, using panelCot instead of RectTexte.
        foreach(Cotation c in listeCotation)
        {
			float angle = Mathf.Rad2Deg * Mathf.Acos(Mathf.Clamp(Vector3.Dot(c.panelCot.transform.forward, Camera.main.transform.forward), -1f, 1f));

			if (angle < angleVisible && !forcing)
			{
				if (!c.panelCot.gameObject.activeSelf && c.visible)
				{
					c.panelCot.gameObject.SetActive(true);
				}
			}
			else
			{
				if (c.panelCot.gameObject.activeSelf)
				{
					c.panelCot.gameObject.SetActive(false);
				}
			}
		}

    }
	//------------------------------------------MENU CONTEXTUEL
	public void ActiverOutilsCotation()
    {
		// Menu Contextuel
		//Selection une seule truss auto ou groupe du leur niveau // Crée des cotations en fonction des truss
		bool trussFound = false;
		// Each selected object with a TrussAuto gets its own dimension; objects without one are
		// only logged.
		for (int i = 0; i < managerObjet.listeObjetSelected.Count; i++)
		{
			TrussAuto TA = managerObjet.listeObjetSelected[i].GetComponent<TrussAuto>();

			if (TA!=null)
			{
				trussFound = true;
				GizmoSelect GZ = TA.gameObject.GetComponent<GizmoSelect>();

				Vector3 CenterofBoxTrussAuto = Vector3.zero;
				BoxCollider B_Col = TA.gameObject.GetComponent<BoxCollider>();
				// With no BoxCollider the offset stays zero and the gizmo position is used as the
				// center.
				if (B_Col)
				{
					CenterofBoxTrussAuto = B_Col.center;
				}

				// decalage pour getdecalage
				Vector3 vectrotate = GZ.transform.rotation * CenterofBoxTrussAuto;
				// The collider center is local, so it is rotated by the gizmo's rotation before
				// being added to its world position.
				Vector3 posCenterofGizmoandTrussAuto = GZ.transform.position + vectrotate;

				float sizeOfthetrussAutoVecZ = GZ.dimActuel.z; // longeur connue directement

				Vector3 dirVectorTruss = TA.gameObject.transform.forward;

				// Return value unused; the call sets typeVue and angleRotation for
				// ModifierAngleRotation and getDecalage.
				getSize(dirVectorTruss);
				bool isHorizontalvect = true;

				if (dirVectorTruss == Vector3.right || dirVectorTruss == -Vector3.right)
				{
					isHorizontalvect = true;

				}

				if (dirVectorTruss == Vector3.forward)
				{
					isHorizontalvect = true;

				}

				// The truss runs vertical on screen when it points along y in a side view (0 to 3)
				// or along z in a top or bottom view (4 or 5); any other direction keeps the
				// horizontal default.
				if (dirVectorTruss == Vector3.up || dirVectorTruss == -Vector3.up)
				{
					if (typeVue == 0 || typeVue == 1 || typeVue == 2 || typeVue == 3)
					{
						isHorizontalvect = false;
					}

				}

				if (dirVectorTruss == Vector3.forward || dirVectorTruss == -Vector3.forward)
				{
					if (typeVue == 4 || typeVue == 5)
					{
						isHorizontalvect = false;
					}
				}

				// retouche de l'axe par rapport a la vue pour angulation des annotations fabrics
				ModifierAngleRotation(isHorizontalvect, true);
				
				// The length is made negative so getDecalage moves the start back half a length: a
				// 3-unit truss gives -3 and an x offset of -1.5.
				sizeOfthetrussAutoVecZ = -1f * Mathf.Abs(sizeOfthetrussAutoVecZ);


				Vector3 posiCteDecalage = getDecalage(sizeOfthetrussAutoVecZ, posCenterofGizmoandTrussAuto, isHorizontalvect);

				// The absolute length goes back in hundredths, so that truss gives a 300-wide
				// dimension.
				ajouterCotation(posiCteDecalage, angleRotation, 0, Mathf.Abs(sizeOfthetrussAutoVecZ * 100));
				// activerOutils toggles, so it is called only while the dimension tool is off.
				if (outilCurrent != TypeOutil._Cotation)
					activerOutils(0);
			}
			else
			{
				Debug.Log(" truss auto est null");
			}
		}

		// With no truss selected, the menu closes and the dimension tool is toggled for manual
		// drawing.
		if(trussFound == false)
        {
			menuContextuel.SetActive(false);
			activerOutils(0);
		}

	}

	/// <summary>
	/// Returns the start point for a truss dimension: size/2 along the axis lying in the view, a
	/// 0.5 offset across it, and the depth axis set to 0.
	/// </summary>
	private Vector3 getDecalage(float size, Vector3 pos, bool hor)
	{
		// Fallback for a typeVue outside 0 to 5.
		Vector3 result = new Vector3(size / 2 + pos.x,1.5f, 0);

		if (hor)
		{
			switch (typeVue)
			{
				case 0:
					// Example: view 0, size -3, pos (2, 1, 4) gives (0.5, 1.5, 0).
					result = new Vector3(size / 2 + pos.x, pos.y + 0.5f,0);
					break;
				case 1:
					result = new Vector3(0,  pos.y + 0.5f, size / 2 + pos.z);
					break;
				case 2:
					result = new Vector3(- size / 2 + pos.x, pos.y + 0.5f, 0);
					break;
				case 3:
					result = new Vector3(0, pos.y + 0.5f, - size / 2 + pos.z);
					break;
				case 4:
					result = new Vector3(size / 2 + pos.x, 0, -0.5f + pos.z);
					break;
				case 5:
					result = new Vector3(size / 2 + pos.x, 0, -0.5f + pos.z);
					break;
			}
		}
		else
		{
			switch(typeVue)
			{
				case 0:
					result = new Vector3(pos.x - 0.5f, size / 2 + pos.y, 0);
					break;
				case 1:
					result = new Vector3(0, size / 2 + pos.y, pos.z + 0.5f);
					break;
				case 2:
					result = new Vector3(pos.x + 0.5f, size / 2 + pos.y, 0);
					break;
				case 3:
					result = new Vector3(0, size / 2 + pos.y, pos.z + 0.5f);
					break;
				case 4:
					result = new Vector3(-0.5f + pos.x, 0, size / 2 + pos.z);
					break;
				case 5:
					result = new Vector3(-0.5f + pos.x, 0, size / 2 + pos.z);
					break;
			}
		}
		return result;
	}

	public void ActiverOutilsCommentaire()
    {
		//menucontextuel invisible
		menuContextuel.SetActive(false);
		activerOutils(1);
	}

	public void ActiverOutilsSelect()
    {
		//menucontextuel invisible
		menuContextuel.SetActive(false);
		Selectionner();
	}

    public void Activerlayer()
    {
		//menucontextuel invisible
		menuContextuel.SetActive(false);
		managerLayer.afficherFenetreLayer();
	}

	public void ActiverMenuContextuel(Vector2 pos, bool isOrtho)
    {
        menuContextuel.GetComponent<RectTransform>().anchoredPosition = pos;
        // In a perspective view the comment and dimension buttons are disabled and their labels
        // drawn at 40% opacity.
        if (isOrtho)
        {
            commentaireButton.interactable = true;
            cotationButton.interactable = true;
            commentaireText.color = new Vector4(0, 0, 0, 1);
            cotationText.color = new Vector4(0, 0, 0, 1);
        }
        else
        {
            commentaireButton.interactable = false;
            cotationButton.interactable = false;
            commentaireText.color = new Vector4(0, 0, 0, 0.4f);
            cotationText.color = new Vector4(0, 0, 0, 0.4f);
        }
        menuContextuel.SetActive(true);
    }
    public void DesactiverMenuContextuel()
    {
        menuContextuel.SetActive(false);
    }

	/// <summary>
	/// Deleting only hides the dimension and takes it out of the list, so UndoSupprimer can bring
	/// it back; the dimension records the deletion through its own AjouterActions.
	/// </summary>
	public void SupprimerCotation(Cotation c)
    {
		c.myCotation.SetActive(false);
        c.visible = false;
        c.AjouterActions();
        listeCotation.Remove(c);
	}
	/// <summary>
	/// Same hide-and-unlist deletion as SupprimerCotation, for a comment.
	/// </summary>
	public void SupprimerCommentaire(Commentaire c)
    {
		c.myCommentaire.SetActive(false);
	    c.visible = false;
        c.AjouterActions();
        listeCommentaire.Remove(c);
	}
	/// <summary>
	/// Clones the comment's panel, attaches a new Commentaire to this manager, and wires it from
	/// the clone's StructCommentaire fields and buttons.
	/// </summary>
	public void DupliquerCommentaire(GameObject g)
    {
		GameObject duplicata = Instantiate(g);
		Commentaire com = gameObject.AddComponent<Commentaire>();
		if(com == null)
        {
			Debug.Log(" Commentaire est null !!!");
        }
		com.myCommentaire = duplicata;
		listeCommentaire.Add(com);
		AjouterActions(com, Actions.TypeAction._Commenter);
		duplicata.transform.SetParent(gameObject.transform.parent);
		// The copy is placed under this object's parent and moved 1.5 down in anchored units, so
		// it sits just below.
		duplicata.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, -1.5f);
		StructCommentaire st = duplicata.GetComponent<StructCommentaire>();
		com.inputTexte = st.inputTexte;
		com.colorText = st.boutonColor;
		com.RectTexte = st.rectTexte;
		com.panelOutils = st.panelOutils;
		com.sizePolice = st.taillePolice;
		locker.listeInput.Add(com.inputTexte);
		com.colorText.onClick.AddListener(() =>
		{

			// Cycles through six color indices: 5 wraps to 0.
			com.indexColor = (com.indexColor + 1) % 6;
			com.ModifierColor();

			
		});
		st.BoutonSuppr.onClick.AddListener(() =>
		{
			SupprimerCommentaire(com);
		});

		// The duplicate button copies this clone itself, so copies of copies get the same wiring.
		st.boutonDupliquer.onClick.AddListener(() =>
		{
			DupliquerCommentaire(st.gameObject);
		}) ;
		
        com.sizePolice.onValueChanged.AddListener(delegate (int data)
        {
            com.changerTaillePolice();
		});
	}
	/// <summary>
	/// Clones a dimension's panel, 0.5 down, and wires a new Cotation to the clone's StructCotation
	/// parts and buttons.
	/// </summary>
	public void DupliquerCotation(GameObject g)
    {
		GameObject duplicata = Instantiate(g);
		Cotation cot = gameObject.AddComponent<Cotation>();
		if (cot == null)
		{
			Debug.Log(" cotation est null !!!");
		}
		cot.myCotation = duplicata;
		listeCotation.Add(cot);
		duplicata.transform.SetParent(gameObject.transform.parent);
		duplicata.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, -0.5f);
		StructCotation stCot = duplicata.GetComponent<StructCotation>();
		cot.panelCot = stCot.rectTexte;
		cot.valeurText = stCot.texte;
		cot.image = stCot.ligne;
		cot.panelOutils = stCot.panelOutils;
		stCot.boutonColor.onClick.AddListener(() =>
		{
			cot.indexColor = (cot.indexColor + 1) % 6;
			cot.ModifierColor();
		});

        stCot.BoutonSuppr.onClick.AddListener(() => {
			SupprimerCotation(cot);
        });
		stCot.BoutonDupliquer.onClick.AddListener (()=> { DupliquerCotation(stCot.gameObject); });

		// The action is recorded after every field and listener is set.
		AjouterActions(cot, Actions.TypeAction._Commenter);
	}

}
