using UnityEngine;

/// <summary>Poignée de rotation autour de X d'un objet (déclenchée par triggerForRotationX).</summary>
public class RotationXobjet : MonoBehaviour
{
	public GizmoSelect selectionPanel;	// objet tourné
	public bool actif;					// rotation en cours

	// Début de la rotation : l'objet n'est plus sélectionnable tant qu'elle dure
	public void selection()
	{
		actif = true;
		selectionPanel.Selectionnable = false;
	}

	// La souris verticale tourne l'objet ; le relâchement du bouton termine la rotation
	void Update()
	{
		if (!actif)
			return;
		if (Input.GetMouseButton(0))
			selectionPanel.transform.Rotate(Input.GetAxis("Mouse Y") * 5f, 0f, 0f);
		else
		{
			actif = false;
			selectionPanel.Selectionnable = true;
		}
	}
}
