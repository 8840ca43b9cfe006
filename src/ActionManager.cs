using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Historique des actions du plan (pile d'annulation).
/// </summary>
public static class ActionManager
{
	private static Stack<Actions> pile = new Stack<Actions>();

	public static void Actionner(Actions action)
	{
		pile.Push(action);
	}

	// Le plan est vidé (outilManager.nettoyer) : plus rien à annuler
	public static void Vider()
	{
		pile.Clear();
	}

	/// <summary>
	/// Annule la dernière action : un ajout est masqué, une suppression réaffichée.
	/// </summary>
	public static void Annuler()
	{
		if (pile.Count == 0)
			return;
		Actions a = pile.Pop();
		outilManager manager = Object.FindObjectOfType<outilManager>();
		if (a.typeAction == Actions.TypeAction._Supprimer)
			manager.UndoSupprimer(a.comp);
		else
			manager.UndoAjouter(a.comp);
	}
}
