using UnityEngine;

/// <summary>État global de l'interface.</summary>
public class ModeManager : MonoBehaviour
{
	public static bool isWindow;	// pointeur sur une fenêtre (FocusWindow) : clics et molette ignorés dans la vue 3D
}
