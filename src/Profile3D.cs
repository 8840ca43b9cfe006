/// <summary>Profil 3D d'un projecteur (données ; aussi gardé dans les sauvegardes Transfo).</summary>
[System.Serializable]
public class Profile3D
{
	public int puissanceLampe;
	public int BeamOpening;		// ouverture du faisceau en degrés
	public int AmpliPan;		// amplitude en degrés
	public int TimePan;			// temps de course en ms
	public int AmpliTilt;
	public int TimeTilt;
	public string typeObjet3D;	// type d'objet 3D (arbre des lights)
	public string nomProfile;

	public int GetAmpliPan()
	{
		return AmpliPan;
	}

	public int GetAmpliTilt()
	{
		return AmpliTilt;
	}
}
