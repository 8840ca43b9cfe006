using UnityEngine;

////////////////////////////////////////////////////
// Un point de vue de la caméra (CameraAnimator) : position, rotation,
// temps de transition vers ce point et temps d'attente sur ce point.
///////////////////////////////////////////////////
public class TransfoCam
{
	public float TempsTransition;
	public float TempsAttente;
	public Vector3 position;
	public Quaternion rotation;
	public int indice;		// rang du point dans CameraAnimator
}
