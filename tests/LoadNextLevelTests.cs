/*
 * Checks that LoadNextLevel loads its set level on start, and that the click message loads another
 * scene index, wrapping past either end of the scene list.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LoadNextLevelTests
{
	public LoadNextLevelTests()
	{
		// Engine and Application hold static state, so each test clears it first; the assembly
		// attribute stops tests from running in parallel over that state.
		Engine.Reset();
		Application.scenes.Clear();
	}

	[Fact]
	public void StartLoadsItsLevelAndClickWrapsPastTheLastScene()
	{
		var construites = new List<int>();
		for (int i = 0; i < 3; i++)
		{
			// Copied so that each lambda records its own index rather than the final value of i.
			int n = i;
			Application.scenes.Add(() => construites.Add(n));
		}
		var go = new GameObject("Niveau");
		Object.DontDestroyOnLoad(go);
		go.AddComponent<LoadNextLevel>().levelToLoad = 2;

		Engine.Frame();
		Assert.Equal(2, Application.loadedLevel);

		go.SendMessage("OnClickEvent");
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { 2, 1 }, construites);
	}

	[Fact]
	public void ClickBackFromTheFirstLevelWrapsToTheLastScene()
	{
		for (int i = 0; i < 4; i++)
			Application.scenes.Add(() => { });
		var go = new GameObject("Niveau");
		Object.DontDestroyOnLoad(go);
		var niveau = go.AddComponent<LoadNextLevel>();
		niveau.levelToLoad = 1;
		niveau.incrementOnClick = -1;
		Engine.Frame();

		go.SendMessage("OnClickEvent");
		Engine.Frame();
		Assert.Equal(3, Application.loadedLevel);
	}
}
