using System;
using System.IO;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the console host afresh for a test and drives it with its own commands.
/// </summary>
static class Play
{
	public static StringWriter Output;

	/// <summary>
	/// Boots the host with the run values at their starting values, and captures what it prints.
	/// </summary>
	public static void Boot()
	{
		Chartboost.closeInterstitial();
		StaticValue.Score = StaticValue.HiScore = StaticValue.Combo = 0;
		StaticValue.GameSpeed = 1;
		StaticValue.ContinuePoint = 3;
		StaticValue.SoundOn = true;
		StaticValue.English = StaticValue.CBFlug = StaticValue.Cat_Dead = false;
		Output = new StringWriter();
		Console.SetOut(Output);
		Host.Start();
	}

	public static void Title()
	{
		Boot();
		Do("wait 1");
	}

	/// <summary>
	/// Title, then Start into main and its first frame.
	/// </summary>
	public static void Game()
	{
		Title();
		Do("click Start", "wait 1");
	}

	/// <summary>
	/// A dog onto the cat, and the frame in which it dies.
	/// </summary>
	public static void Die()
	{
		GameObject.Find("Dog(Clone)").transform.position = GameObject.Find("Cat").transform.position;
		Do("wait 1");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Host.Command(command);
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static GameObject[] All(string name)
	{
		return Engine.Active().Where(g => g.name == name).ToArray();
	}

	public static void Until(Func<bool> done)
	{
		for (int i = 0; i < 1000 && !done(); i++)
			Do("wait 1");
	}
}
