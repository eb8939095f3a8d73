using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the start does: the example's scenes, the stand-in's frames.</summary>
static class Play
{
	public const float FRAME = 1f / 60;

	/// <summary>Clean saved state and counters, then the scene and its first frame.</summary>
	public static void Fresh(string scene)
	{
		PlayerPrefs.DeleteAll();
		Constants.reset();
		Constants.Bullet_Fired = 0;
		Constants.isGotHit = Constants.LevelSwitchFromMenu = Constants.StoreFromMenu = Constants.CashSelected = false;
		Constants.RATEUS_COUNTER = 0;
		Time.timeScale = 1;
		Social.refuseSignIn = false;
		AdManager.isBannerLoaded = false;
		MoPubAndroidManager.INTERSTITIAL_AD_STATE = MoPubAndroidManager.INTERSTITIAL_STATES.NOT_LOADED;
		Load(scene);
	}

	public static void Load(string scene)
	{
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadScene(scene);
		Engine.Frame(FRAME);
	}

	public static void Frames(float seconds)
	{
		for (int i = (int)Math.Round(seconds / FRAME); i > 0; i--)
			Engine.Frame(FRAME);
	}

	public static GameObject Get(string name) { return Engine.Lookup(name); }
	public static T Get<T>(string name) where T : Component { return Engine.Lookup(name).GetComponent<T>(); }
	public static string Text(string name) { return Get<TextMesh>(name).text; }
	public static bool Active(string name) { return Get(name).activeInHierarchy; }

	public static void Click(string name, string method)
	{
		Get(name).SendMessage(method);
		Engine.Frame(FRAME);
	}

	public static void Drag(float dx, float dy)
	{
		Get<DragRecognizer>("drag").Feed(new Vector2(dx, dy));
		Engine.Frame(FRAME);
	}

	/// <summary>Aims at and shoots down the three enemies of the current area.</summary>
	public static void ClearArea()
	{
		Frames(2);
		Drag(4, 0);
		Frames(2);
		Drag(-8, 0);
		Frames(2);
	}

	/// <summary>What the game printed while the action ran.</summary>
	public static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}
}
