using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the engine would: a fresh engine, a scene of example/, frames and the active components.
static class Game
{
	public const float Frame = 0.02f;

	public static void Fresh()
	{
		Scenes.Register();
		Host.Reset();
	}

	public static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Host.Step(Frame);
		Host.Step(Frame);
	}

	public static void Run(float seconds) => Host.Run(seconds, Frame);

	// A level as the level selection leaves it, played past its three-second countdown.
	public static GamePlay Play(int level, int control = 1, int tutorials = 4)
	{
		PlayerPrefs.SetString("_isLoginOnce", "True");
		PlayerPrefs.SetInt("Current Level", level);
		PlayerPrefs.SetInt("Unlock Level", level);
		PlayerPrefs.SetInt("Control", control);
		PlayerPrefs.SetInt("Tutorials", tutorials);
		Load("level");
		Run(3.1f);
		return Find<GamePlay>();
	}

	public static void DriveUntil(float axis, Func<bool> done)
	{
		Host.SetAxis("Vertical", axis);
		for (int i = 0; i < 500 && !done(); i++) Host.Step(Frame);
		Host.SetAxis("Vertical", 0);
	}

	// Full throttle (backwards for a negative axis) for some seconds, then the handbrake until the car is at rest.
	public static void Park(float axis, float seconds, float braking = 1)
	{
		Host.SetAxis("Vertical", axis);
		Run(seconds);
		Host.SetAxis("Vertical", 0);
		Host.SetAxis("Jump", 1);
		Run(braking);
		Host.SetAxis("Jump", 0);
	}

	public static T Find<T>() where T : Object => (T)Object.FindObjectOfType(typeof(T));

	public static GameObject Named(string name) =>
		Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject).First(g => g.name == name);
}
