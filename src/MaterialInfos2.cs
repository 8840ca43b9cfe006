using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panneau d'informations d'un matériau (surface de la salle) : aperçu de sa texture ou de sa vidéo.
/// </summary>
public class MaterialInfos2 : MonoBehaviour
{
	public RawImage textur;
	public Material mat;
	// indicateur affiché quand la texture est une vidéo
	public GameObject iconeVideo;

	public void modifierTex(Texture t)
	{
		textur.texture = t;
		mat.mainTexture = t;
	}

	public void SetVideo(bool isVideo)
	{
		iconeVideo.SetActive(isVideo);
	}
}
