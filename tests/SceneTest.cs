using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh Android device with level 1 chosen, and reads what it prints.</summary>
public abstract class SceneTest
{
	protected StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Time.time = 0;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.platform = RuntimePlatform.Android;
		Host.builder = Scenes.Build;
		menu.userlevel = PlayerTimer.levelNo = 1;
	}

	/// <summary>Loads a scene as the example does and runs its first frame.</summary>
	protected static void Load(string level)
	{
		Host.Load(level);
		Scenes.Run(1);
	}

	protected static NewBehaviourScript1 Race(string level = Scenes.Desert)
	{
		Load(level);
		return GameObject.Find("game").GetComponent<NewBehaviourScript1>();
	}

	protected static void Tap(GameObject button)
	{
		button.SendMessage("OnClick");
	}
}
