/*
 * Holds annotation state for a view: lists of Cotation and Commentaire items whose tool panels are
 * shown or hidden together, and a helper that reduces a 3D size to the two axes visible from an
 * axis-aligned camera, recording the matching rotation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlanFeuManager : MonoBehaviour
{
	public Camera cam;
	public GameObject prefabCotations;
	public GameObject prefabCommentaire;
	public GameObject parentCanvas;
	public Image backGround;
	public bool isActif = false;
	public GameObject CanvasParent;
	public Outils2D tool;
	private Vector2 positionDepart;
	private Vector3 positionDepart3d;
	public List<Cotation> listeCotation;
	public List<Commentaire> listeCommentaire;
	public Vector3 angleRotation;
	public void Awake()
	{
		Debug.Log(" Obsolete !!!!");
	}		

	//permet déduire l'échelle d'un objet en fonction de la projection qu'impose la camera sur l'objet
	Vector2 getSize(Vector3 V)
	{
		
		// Each test allows 5 degrees of tilt; e.g. V (2,3,4) seen looking left gives (4,3) and
		// rotation (0,-90,0).
		if (Vector3.Angle(cam.gameObject.transform.forward, Vector3.forward) < 5)
		{
			angleRotation = Vector3.zero;
			return new Vector2(V.x, V.y);
		}
		if (Vector3.Angle(cam.gameObject.transform.forward, Vector3.left) < 5)
		{
			angleRotation = new Vector3(0, -90, 0);
			return new Vector2(V.z, V.y);
		}
		if (Vector3.Angle(cam.gameObject.transform.forward, Vector3.down) < 5)
		{
			angleRotation = new Vector3(90, 0, 0);
			return new Vector2(V.x, V.z);
		}
		// Any other camera direction gives zero and leaves angleRotation unchanged.
		return Vector2.zero;
	}

	//activation du mode clickdroit annotation
	void Selectionneur()
	{
		foreach(Commentaire C  in listeCommentaire)
		{
			C.panelOutils.SetActive(true);
		}
		foreach (Cotation C in listeCotation)
		{
			C.panelOutils.SetActive(true);
		}
	}
	void finSelectionneur()
	{
		foreach (Commentaire C in listeCommentaire)
		{
			C.panelOutils.SetActive(false);
		}
		foreach (Cotation C in listeCotation)
		{
			C.panelOutils.SetActive(false);
		}
	}

}
