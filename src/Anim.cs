/*
 * Serializable record of a named frame range, from start to end frame, played at a given fps.
 */
using System;
using UnityEngine;

[Serializable]
public class Anim
{
	public string name;
	public int frameStart;
	public int frameEnd;
	public int fps;

	public Anim(string name, int start, int end, int fps)
	{
		this.name = name;
		frameStart = start;
		frameEnd = end;
		this.fps = fps;
	}
}
