/*
 * Drives the splash, loading and menu scenes frame by frame and checks saved prefs, scene changes,
 * ad calls and the exit dialog. Each frame is an eighth of a second of game time, so 8 frames make
 * one second. The banner tests start a local ad server on a free port and send every HttpClient
 * through it, so the game's web fetches reach that server. They then wait for the banner before
 * checking or tapping it and reading the log in output.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void Splash_FirstLaunchSavesDefaults_LaterLaunchKeepsThem_LoadsSceneNameAfterSplashTime()
	{
		Load("splash");
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("snd"), PlayerPrefs.GetInt("music"), PlayerPrefs.GetInt("vib") });
		// Seven frames are 0.875 s, short of the one-second splash time that Scenes.Build gives,
		// so the splash must still be up; two more make 1.125 s, and the menu has loaded.
		Scenes.Run(7);
		Assert.Equal("splash", Application.loadedLevelName);
		Scenes.Run(2);
		Assert.Equal("menu", Application.loadedLevelName);

		// The defaults must not overwrite values already saved, so level 4 and snd 0 have to
		// survive a second splash.
		PlayerPrefs.SetInt("level", 4);
		PlayerPrefs.SetInt("snd", 0);
		Load("splash");
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
		Assert.Equal(0, PlayerPrefs.GetInt("snd"));
	}

	[Theory]
	[InlineData(1, Scenes.Desert)]
	[InlineData(3, Scenes.Hill)]
	public void Loading_PicksTheSceneByLevel_OpensItAfterFiveSeconds_TurnsTheWheel_ShowsAds(int level, string scene)
	{
		PlayerTimer.levelNo = level;
		Load("loading");
		Transform wheel = GameObject.Find("wheel").transform;
		float turned = wheel.rotation.eulerAngles.z;
		// Eight frames are one second, in which the wheel must turn 90 degrees about z, compared
		// to two decimal places.
		Scenes.Run(8);
		Assert.Equal(90, wheel.rotation.eulerAngles.z - turned, 2);
		// After 39 frames (4.875 s) the loading scene is still up; at frame 41 (5.125 s) five
		// seconds have passed and the chosen scene is in: level 1 gives the desert scene and level
		// 3 the hill scene.
		Scenes.Run(31);
		Assert.Equal("loading", Application.loadedLevelName);
		Scenes.Run(2);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Matches("showBanner(.|\n)*hideBanner(.|\n)*showInterstitial", output.ToString());
	}

	[Fact]
	public void Loading_OpensTheSceneWhenTheBannerObjectHasNoAdComponent()
	{
		// The empty object is added before the scene's own objects, so a lookup by that name finds
		// it first, because Find returns the earliest active match. The scene must still open
		// after 41 frames.
		Host.builder = level => { new GameObject("AdmobMIRETRAObject"); Scenes.Build(level); };
		Load("loading");
		Scenes.Run(41);
		Assert.Equal(Scenes.Desert, Application.loadedLevelName);
	}

	[Fact]
	public void ExitDialog_NoHides_YesQuits_MainMenuRestoresTime_KeepsScreenAwake()
	{
		Load("menu");
		ExitApp exit = GameObject.Find("ExitApp").GetComponent<ExitApp>();
		exit.exitPop.SetActive(true);
		Tap(exit.noBtn);
		Assert.False(exit.exitPop.activeSelf);
		Assert.Equal(-1, Screen.sleepTimeout);
		Tap(exit.yesBtn);
		Assert.Contains("Application.Quit", output.ToString());
		// With timeScale 0 a frame adds no game time, but the pending load still runs at its end,
		// so one frame is enough to reach the new scene.
		Time.timeScale = 0;
		Tap(exit.exitMainMenuBtn);
		Scenes.Run(1);
		Assert.Equal(1, Time.timeScale);
		Assert.NotSame(exit.gameObject, GameObject.Find("ExitApp"));
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, true)]
	[InlineData(RuntimePlatform.WindowsEditor, false)]
	public void ExitDialog_EscapeShowsItOnlyOnAndroid(RuntimePlatform platform, bool shown)
	{
		Application.platform = platform;
		Load("menu");
		// Held for exactly one frame, like a single press of the back key; the static set is
		// cleared afterwards so later tests start with no key held.
		Input.held.Add(KeyCode.Escape);
		Scenes.Run(1);
		Input.held.Clear();
		Assert.Equal(shown, GameObject.Find("ExitApp").GetComponent<ExitApp>().exitPop.activeSelf);
	}

	/// <summary>Plays the scene with the ad server answering the given pieces, joined by "###", on 127.0.0.1.</summary>
	GameObject Banner(string scene, params string[] answer)
	{
		// Port 0 lets the system pick a free port, and LocalEndpoint gives the real one for the
		// proxy address. DefaultProxy applies to every new HttpClient that has no proxy of its
		// own, so WWW's fetches reach this server.
		TcpListener server = AdServer.Start(0, string.Join("###", answer));
		HttpClient.DefaultProxy = new WebProxy("http://" + server.LocalEndpoint);
		Load(scene);
		GameObject img = GameObject.Find("img");
		Scenes.WaitForBanner(img);
		// Stopped only after the wait, because both the ad text and the image are fetched through
		// it.
		server.Stop();
		return img;
	}

	[Theory]
	[InlineData("menu")]
	[InlineData(Scenes.Desert)]
	public void Banner_ShowsTheImage_TapOpensTheStorePage(string scene)
	{
		GameObject img = Banner(scene, "com.studio.trucks", "http://www.studio-ads.example/banner.png");
		Assert.NotNull(img.GetComponent<UITexture>().mainTexture);
		Tap(img);
		Assert.Contains("Application.OpenURL market://details?id=com.studio.trucks", output.ToString());
	}

	/// <summary>
	/// Covers three answers without a usable web image: no image address at all, an ftp address,
	/// and the ad address itself, which the server answers with the ad text rather than image data.
	/// </summary>
	[Theory]
	[InlineData("com.studio.trucks")]
	[InlineData("com.studio.trucks", "ftp://www.studio-ads.example/banner.png")]
	[InlineData("com.studio.trucks", "http://www.studio-ads.example/ads_xml/xml.php")]
	public void Banner_IsHiddenWithoutAWebImage(params string[] answer)
	{
		Assert.False(Banner("menu", answer).activeSelf);
	}

	[Fact]
	public void Banner_TapOpensNothingForAMalformedPackage()
	{
		// The image still loads, but a package that is not well formed must not lead to any store
		// address.
		GameObject img = Banner("menu", "not a package", "http://www.studio-ads.example/banner.png");
		Assert.NotNull(img.GetComponent<UITexture>().mainTexture);
		Tap(img);
		Assert.DoesNotContain("Application.OpenURL", output.ToString());
	}
}
