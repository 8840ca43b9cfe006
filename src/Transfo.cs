/*
 * Holds a saved snapshot of one projector: position, rotation, group placement, size, profile link
 * and name, a colour list, an optional angle list, and six integers read from the Profile3D. The
 * full constructors copy the caller's lists element by element into new lists. Later changes to
 * the caller's lists therefore do not reach the snapshot.
 */
using UnityEngine;

using System.Collections.Generic;

////////////////////////////////////////////////////
// Cette classe represente un Sauvegarde, elle se constitue des postions et rotations
// de l'ensemble des projecteurs , les parametres des projecteurs,
// l'arrosage des projecteurs (s'il ne sont pas en couleur unie).
///////////////////////////////////////////////////
public class Transfo  
{
	public Vector3 position;
	public Quaternion rotation;
	public bool param;		// datas pour uplights ou Rgb
	public Profile3D profil;
	public List<Vector3> listeAlpha;
	public List<Color> listeCouleur;

	public Vector3 positionGrp;
	public Vector3 rotationGrp;

	public Vector3 dimActuel;
	
	public string nomProfile;
	public int address;

	/// <summary>
	/// The full constructors fill this in a fixed order: lamp power, beam opening, pan amplitude,
	/// pan time, tilt amplitude, tilt time. Any reader must use the same indices.
	/// </summary>
	public int[] parametre = new int[6];
	/// <summary>
	/// -1 means no group; the default constructor keeps this and indiceProj at -1.
	/// </summary>
	public int indiceGroupe = -1;
	public string nomGrp = string.Empty;
	public int indiceProj = -1;
	public string nomProjecteur = string.Empty;
	public string layerName = string.Empty;

	/// <summary>
	/// Leaves listeAlpha and listeCouleur null and every parametre entry at 0, so readers must
	/// check for null lists; param stays false here.
	/// </summary>
	public Transfo()
	{
		position = Vector3.zero;
		rotation = Quaternion.identity;
		param = false;
		profil = null;
		indiceProj = -1;
		indiceGroupe = -1;
		positionGrp = Vector3.zero;
		rotationGrp = Vector3.zero;
		dimActuel = Vector3.zero;
		nomProfile = string.Empty;

		nomProjecteur = string.Empty;
	}

	/// <summary>
	/// p and listeC must be non-null because both are dereferenced; listeAlpha is created empty,
	/// unlike in the overload that takes angles.
	/// </summary>
	public Transfo(Vector3 pos,Quaternion q,Profile3D p, List<Color> listeC, int ind,int grpid,Vector3 posGrp,Vector3 rotGrp,Vector3 dim,string nameProfil, string nomProj ="",string layerNom = "" )
	{
		position=pos;rotation=q;param=true;profil = p;
		listeAlpha = new List<Vector3>();
		listeCouleur = new List<Color>();

		foreach(Color va in listeC)
		{
			listeCouleur.Add(va);
		}
		parametre[0] = p.puissanceLampe;
		parametre[1] = p.BeamOpening;
		parametre[2] = p.GetAmpliPan();
		parametre[3] = p.TimePan;
		parametre[4] = p.GetAmpliTilt();
		parametre[5] = p.TimeTilt;
		indiceProj = ind;
		indiceGroupe = grpid;
		positionGrp = posGrp;
		rotationGrp = rotGrp;
		dimActuel = dim;
		nomProfile = nameProfil;
		nomProjecteur = nomProj;
		layerName = layerNom;
	}
	/// <summary>
	/// Same as the previous constructor, but it also copies listeangle, which must be non-null.
	/// </summary>
	public Transfo(Vector3 pos,Quaternion q,Profile3D p, List<Vector3> listeangle, List<Color> listeC, int ind,int grpid,Vector3 posGrp,Vector3 rotGrp,Vector3 dim,string nameProfil, string nomProj ="",string layerNom = "" )
	{
		position=pos;rotation=q;param=true;profil = p;
		listeAlpha = new List<Vector3>();
		listeCouleur = new List<Color>();
		foreach(Vector3 v in listeangle)
		{
			listeAlpha.Add(v);
		}
		
		foreach(Color va in listeC)
		{
			listeCouleur.Add(va);
		}
		parametre[0] = p.puissanceLampe;
		parametre[1] = p.BeamOpening;
		parametre[2] = p.GetAmpliPan();
		parametre[3] = p.TimePan;
		parametre[4] = p.GetAmpliTilt();
		parametre[5] = p.TimeTilt;
		indiceProj = ind;
		indiceGroupe = grpid;
		positionGrp = posGrp;
		rotationGrp = rotGrp;
		dimActuel = dim;
		nomProfile = nameProfil;
		nomProjecteur = nomProj;
		layerName = layerNom;
	}

}
