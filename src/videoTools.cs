using UnityEngine;

/// <summary>
/// Vignette vidéo d'un élément de la liste des textures : le lecteur joue la vidéo sans le son.
/// </summary>
public class videoTools : MonoBehaviour
{
	public UniversalMediaPlayer ump;
	public string nom;

	public void init()
	{
		ump.Path = nom;
		ump.Mute = true;
		ump.Play();
	}
}
