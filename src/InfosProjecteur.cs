/*
 * Fills a text label and an image with the given info and sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfosProjecteur : MonoBehaviour
{

	public Text infos;
	public Image image;
	public void init(string info, Sprite im)
	{
		infos.text = info;
		image.sprite = im;
	}

}
