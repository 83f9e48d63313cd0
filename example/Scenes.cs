// Builds each scene's objects as the Unity player would load them from the game's scene files
// (names, tags, components and inspector fields); the tests use it too.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public const string Desert = "Real Truck Racing desurt", Hill = "RealTruckRacinghill";

	// Buttons are named as NewBehaviourScript1's switch expects; other objects take their field's name.
	static readonly Dictionary<string, string> buttonNames = new Dictionary<string, string> {
		{ "pauseBtn", "PauseBtn" }, { "MoreGames", "MoreGBtn" }, { "moreGamesBtn2", "MoreGBtn" }, { "moreGamePause", "MoreGBtn" },
		{ "ReloadBtn", "reloadBtn" }, { "MainMenuBtn", "mainmenuBtn" }, { "mainmenu2", "mainmenuBtn" },
		{ "soundoffBtn", "SoundOff" }, { "soundonBtn", "SoundOn" }, { "Restart", "reset" } };

	static readonly HashSet<string> hidden = new HashSet<string> { "exitPop", "popup", "PlayBtn", "GameOverPanel", "finishPanel", "crashPanel", "ReloadBtn" };

	public static void Build(string level)
	{
		switch (level)
		{
		case "splash":
			splash s = new GameObject("splash").AddComponent<splash>();
			s.SceneName = "menu";
			s.splashTime = 1;
			break;
		case "menu":
			Fill<ExitApp>("ExitApp").img.AddComponent<UITexture>();
			break;
		case "loading":
			Fill<loading>("loading");
			new GameObject("AdmobMIRETRAObject").AddComponent<AdmobMIRETRA>();
			new GameObject("AdmobMIRETRAInterstitialObject").AddComponent<AdmobMIRETRA_Interstitial>();
			break;
		case Desert:
		case Hill:
			BuildRace();
			break;
		}
	}

	static void BuildRace()
	{
		NewBehaviourScript1 race = Fill<NewBehaviourScript1>("game");
		race.img.AddComponent<UITexture>();
		race.car.tag = "Player";
		race.car.AddComponent<CarControllerV2>();
		race.car.AddComponent<Rigidbody>();
		new GameObject("frontCam").transform.parent = race.car.transform;
		new GameObject("backCam");
		foreach (GameObject ai in new[] { race.car1, race.car2 })
		{
			ai.tag = "AI";
			ai.AddComponent<SmartAICar2_3>();
			ai.AddComponent<Rigidbody>();
		}
		race.musicBg.AddComponent<AudioSource>();
		race.gameOver.AddComponent<AudioSource>();
		race.levels = new GameObject[9];
		for (int i = 0; i < race.levels.Length; i++)
		{
			race.levels[i] = new GameObject("start" + (i + 1));
			race.levels[i].transform.position = new Vector3(100 * i, 0, 0);
		}
		race.levelObj = new GameObject[8];
		for (int i = 0; i < race.levelObj.Length; i++)
		{
			race.levelObj[i] = new GameObject("track" + (i + 2));
			race.levelObj[i].SetActive(false);
		}
		new GameObject("finishLine").AddComponent<GameFinishScript>();
		FallObject fall = new GameObject("fallZone").AddComponent<FallObject>();
		fall.currentvehicle = race.car;
		fall.resetPos = new GameObject("resetPos");
		fall.resetPos.transform.position = new Vector3(0, 5, 0);
		new GameObject("wrongWayCube").AddComponent<cube3>();
		new GameObject("timer").AddComponent<TimerScript>();
		Fill<PatterCheck>("PatterCheck");
		new GameObject("AdmobVNTISObject").AddComponent<AdmobVNTIS>();
	}

	static T Fill<T>(string name) where T : MonoBehaviour, new()
	{
		T script = new GameObject(name).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			string objectName;
			if (!buttonNames.TryGetValue(field.Name, out objectName))
				objectName = field.Name;
			if (field.FieldType == typeof(GameObject))
			{
				GameObject go = new GameObject(objectName);
				go.SetActive(!hidden.Contains(field.Name));
				field.SetValue(script, go);
			}
			else if (field.FieldType == typeof(UILabel))
				field.SetValue(script, new GameObject(objectName).AddComponent<UILabel>());
		}
		return script;
	}

	/// <summary>Runs frames, sleeping between them, until the banner's image is in or img is hidden, at most three seconds.</summary>
	public static void WaitForBanner(GameObject img)
	{
		for (int i = 0; i < 300 && img.activeSelf && img.GetComponent<UITexture>().mainTexture == null; i++)
		{
			Host.Frame(0.125f);
			System.Threading.Thread.Sleep(10);
		}
	}

	/// <summary>Runs frames of an eighth of a second, exact in float game time, until the condition holds, at most the given count.</summary>
	public static void Run(int frames, System.Func<bool> until = null)
	{
		for (int i = 0; i < frames && (until == null || !until()); i++)
			Host.Frame(0.125f);
	}
}
