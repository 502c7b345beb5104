using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a new run of the stand-in engine whose scenes are built as the example builds them.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		Host.SceneLoaded = Scenes.Build;
	}

	protected static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Host.Frame(1f / 60);
	}

	protected static void Load(string level)
	{
		Application.LoadLevel(level);
		Run(1f / 60);
	}

	protected static void SaveStars(params int[] first)
	{
		int[] stars = new int[20];
		first.CopyTo(stars, 0);
		PlayerPrefsX.SetIntArray("Stars", stars);
	}
}
