// Does the Unity player's part on an Android device: plays splash, menu, loading and a race of the
// level given as the argument (1 is the desert scene, 2 to 9 the hill scene), tapping as a player
// would, and prints what the game shows and saves.
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		int level = args.Length > 0 ? int.Parse(args[0]) : 1;
		Application.platform = RuntimePlatform.Android;
		Host.builder = Scenes.Build;
		Application.LoadLevel("splash");
		Scenes.Run(100, () => Application.loadedLevelName == "menu");

		// The banner arrives over HTTP, so the menu waits for it for at most three seconds.
		GameObject img = GameObject.Find("img");
		Scenes.WaitForBanner(img);
		Texture banner = img.GetComponent<UITexture>().mainTexture;
		Show("banner image", banner);
		if (banner != null)
			img.SendMessage("OnClick");

		// The menu screen is not in the sources: the player's level choice is made here.
		menu.userlevel = PlayerTimer.levelNo = level;
		Application.LoadLevel("loading");
		Scenes.Run(100, () => GameObject.Find("game") != null);
		Scenes.Run(1);

		NewBehaviourScript1 race = GameObject.Find("game").GetComponent<NewBehaviourScript1>();
		// The countdown takes its first second off as the race starts.
		Show("time limit", NewBehaviourScript1.baseTime + 1);
		for (int i = 0; i < race.levelObj.Length; i++)
			if (race.levelObj[i].activeSelf)
				Show("levelObj on", i);
		foreach (GameObject button in new[] { race.pauseBtn, race.PlayBtn, race.soundonBtn, race.soundoffBtn, race.cameraBtn })
		{
			button.SendMessage("OnClick");
			Show("tapped " + button.name, "timeScale " + Time.timeScale + ", volume " + AudioListener.volume + ", snd " + PlayerPrefs.GetInt("snd") + ", front camera " + (GameObject.Find(race.car.name + "/frontCam") != null));
		}

		race.car.rigidbody.velocity = new Vector3(0, 0, 25);
		Scenes.Run(300);
		Show("speed", race._speed.text);
		Host.Collide(GameObject.Find("finishLine"), race.car1);
		Scenes.Run(200);
		Host.Collide(GameObject.Find("finishLine"), race.car);
		Scenes.Run(2);
		Show("Rank", race.Rank.text);
		Show("BestTime", race.BestTime.text);
		Show("finish panel shown", race.finishPanel.activeSelf);
		Show("truck shown", race.car.activeSelf);
		Show("music playing", race.musicBg.GetComponent<AudioSource>().enabled);
		foreach (string key in new[] { "level", "Rank", "Rank_02", "Rank_03", "Rank_04", "l" + level + "star" })
			Show("pref " + key, PlayerPrefs.GetInt(key));
		Show("pref starData", PlayerPrefs.GetString("starData"));
	}

	static void Show(string what, object value)
	{
		Debug.Log(what + ": " + value);
	}
}
