/*
 * Loads a local Ogg video through a WWW request in a coroutine started from Start. Once the
 * request finishes, it plays the video on a loop as the main texture of mat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Importmedia2 : MonoBehaviour
{

	public MovieTexture movieTexture;
    public Material mat;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(StartStream("file://" + Application.dataPath + "/../Media/Textures/videos/hello.ogg"));
	}

	protected IEnumerator StartStream(string url)
	{
		Debug.Log(" url : " + url);
		WWW videoStreamer = new WWW(url);
		// Yields one frame at a time until the request completes. On an error, the coroutine logs
		// it and ends without touching movieTexture or mat.
		while (!videoStreamer.isDone)
		{
			yield return 0;
		}
		if (videoStreamer.error != null)
		{
			Debug.Log(" j'ai une errrrrrrreur" + videoStreamer.error);
			yield break;
		}
		movieTexture = videoStreamer.movie;

		movieTexture.Play();
        movieTexture.loop = true;
        mat.mainTexture = movieTexture;
	}
}
