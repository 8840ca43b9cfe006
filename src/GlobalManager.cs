/// <summary>Références globales.</summary>
public static class GlobalManager
{
	public static ObjectManager mGizmo;	// gestionnaire de sélection de la scène (ObjectManager.Awake)
}
