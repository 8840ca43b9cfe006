using UnityEngine;

/// <summary>
/// Une action annulable du plan : ajout d'un commentaire ou d'une cotation, ou suppression.
/// </summary>
public class Actions
{
	public enum TypeAction
	{
		_Commenter,
		_Coter,
		_Supprimer
	}
	// le Commentaire ou la Cotation concerné
	public Component comp;
	public TypeAction typeAction;
}
