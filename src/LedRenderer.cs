/*
 * Base class whose virtual point, mesh and save/load methods do nothing here; Unity adds a
 * MeshFilter and MeshRenderer alongside it.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class LedRenderer : MonoBehaviour {

    

    

    public virtual void AjouterPoint(Vector3 position)
    {

    }

	public virtual void AjouterLignes(Vector3 position)
	{
		
	}
	

	public virtual void SupprimerPoint()
	{

	}

	public virtual void GenererMesh()
	{
		
	}

	public virtual void sauvegarderSurfaceObjet(string name)
	{

	}

	public virtual void chargerSurfaceObjet(string name)
	{

	}
}
