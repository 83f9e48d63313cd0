/*
 * Starts race scenes and checks the race script's HUD, buttons, countdown, finish handling, saved
 * prefs and shared static state. Time is counted in eighth-second frames, so 8 frames make one
 * second and 80 frames take ten seconds off the countdown. Objects are found by the names Scenes
 * gives them. Collisions and triggers are delivered by hand through Host, because bodies don't
 * move on their own.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
	/// <summary>
	/// Like GameObject.Find, it sees only objects active in the hierarchy, so a hidden object gives
	/// null.
	/// </summary>
	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	[Fact]
	public void RaceStart_ThenFinishScreen()
	{
		PlayerPrefs.SetInt("snd", 1);
		NewBehaviourScript1 race = Race();
		// Scenes creates frontCam active under car, so null here means the race start switched it
		// off.
		Assert.Null(Find("car/frontCam"));
		Assert.True(race.stearing.activeSelf);
		Assert.Equal(-170.8f, race.brk.transform.localPosition.x);
		// The desert race starts at 199; after 80 frames (10 s) the countdown must read 189.
		Assert.Equal(199, NewBehaviourScript1.baseTime);
		Assert.All(new[] { race.car1, race.car2 }, ai => Assert.InRange(ai.GetComponent<SmartAICar2_3>().maxSpeed, 35, 48));
		Assert.True(race.soundonBtn.activeSelf);
		Assert.False(race.soundoffBtn.activeSelf);
		Assert.Contains("AdmobVNTIS.showBanner", output.ToString());
		Scenes.Run(80);
		Assert.Equal(189, NewBehaviourScript1.baseTime);

		// The countdown must stay at 189 over the 21 frames after the finish, so it stops there.
		// The clock read 10 s at the finish, which is where 00:10 comes from.
		Host.Collide(Find("finishLine"), race.car);
		Scenes.Run(21);
		Assert.Equal("1", race.Rank.text);
		Assert.Equal("00:10", race.BestTime.text);
		Assert.Equal(189, NewBehaviourScript1.baseTime);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.True(race.finishPanel.activeSelf);
		Assert.False(race.car.activeSelf);
		// One star entry per level: nine fields separated by '|'.
		Assert.Equal(9, PlayerPrefs.GetString("starData").Split('|').Length);
		Assert.InRange(PlayerPrefs.GetInt("l1star"), 1, 2);
	}

	/// <summary>
	/// An unset gameMode reads as 0, which the first test shows gives steering and a brake at x
	/// −170.8. Modes 1 and 3 hide the steering and move the brake.
	/// </summary>
	[Theory]
	[InlineData(1, false, -173.1f)]
	[InlineData(3, false, 0)]
	public void RaceStart_ControlLayoutFollowsGameMode(int gameMode, bool steering, float brakeX)
	{
		PlayerPrefs.SetInt("gameMode", gameMode);
		NewBehaviourScript1 race = Race();
		Assert.Equal(steering, race.stearing.activeSelf);
		Assert.Equal(brakeX, race.brk.transform.localPosition.x);
	}

	[Fact]
	public void RaceStart_HillSceneSwitchesOnTheLevelsTrack_AndGivesItsTimeLimit()
	{
		PlayerTimer.levelNo = 3;
		NewBehaviourScript1 race = Race(Scenes.Hill);
		// levelObj[i] is named track(i+2), so level 3 must switch on index 1 alone. Its countdown
		// starts at 239.
		Assert.Equal(new[] { 1 }, Enumerable.Range(0, 8).Where(i => race.levelObj[i].activeSelf));
		Assert.Equal(239, NewBehaviourScript1.baseTime);
	}

	[Fact]
	public void RaceStart_SoundOffShowsTheOffButtonAndMutes()
	{
		PlayerPrefs.SetInt("snd", 0);
		NewBehaviourScript1 race = Race();
		Assert.Equal(0, AudioListener.volume);
		Assert.False(race.soundonBtn.activeSelf);
		Assert.True(race.soundoffBtn.activeSelf);
	}

	[Fact]
	public void PauseAndPlay_PauseStopsTimeAndTheCountdown_PlayRestoresThem_VolumeOnlyWhenSoundIsOn()
	{
		PlayerPrefs.SetInt("snd", 1);
		NewBehaviourScript1 race = Race();
		Tap(race.pauseBtn);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(race.PlayBtn.activeSelf);
		Assert.False(race.pauseBtn.activeSelf);
		// With timeScale 0 each frame's deltaTime is 0, so 50 paused frames add no game time and
		// the countdown stays at 199. After Play, 8 frames make one second and it drops to 198.
		Scenes.Run(50);
		Assert.Equal(199, NewBehaviourScript1.baseTime);
		Tap(race.PlayBtn);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(race.pauseBtn.activeSelf);
		Scenes.Run(8);
		Assert.Equal(198, NewBehaviourScript1.baseTime);

		PlayerPrefs.SetInt("snd", 0);
		// With sound off, Play must leave the volume as it was, here 0.5, instead of setting it to
		// 1.
		AudioListener.volume = 0.5f;
		Tap(race.pauseBtn);
		Tap(race.PlayBtn);
		Assert.Equal(0.5f, AudioListener.volume);
	}

	[Fact]
	public void Sound_ButtonsSwitchVolumeButtonsAndPref()
	{
		PlayerPrefs.SetInt("snd", 1);
		NewBehaviourScript1 race = Race();
		Tap(race.soundonBtn);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(race.soundoffBtn.activeSelf);
		Assert.False(race.soundonBtn.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("snd"));
		Tap(race.soundoffBtn);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(race.soundoffBtn.activeSelf);
		Assert.True(race.soundonBtn.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("snd"));
	}

	[Fact]
	public void Camera_ButtonTogglesBetweenBackAndFrontCamera()
	{
		NewBehaviourScript1 race = Race();
		GameObject backCam = Find("backCam");
		Tap(race.cameraBtn);
		// Found by path, because frontCam is a child of car; it is seen only while both are
		// active.
		GameObject frontCam = Find("car/frontCam");
		Assert.NotNull(frontCam);
		Assert.False(backCam.activeSelf);
		Tap(race.cameraBtn);
		Assert.True(backCam.activeSelf);
		Assert.False(frontCam.activeSelf);
	}

	[Theory]
	[InlineData(1, Scenes.Desert)]
	[InlineData(2, Scenes.Hill)]
	public void Navigation_ResetReloadsTheRace(int level, string scene)
	{
		PlayerTimer.levelNo = level;
		NewBehaviourScript1 race = Race(scene);
		Tap(race.Restart);
		// One frame lets the pending load run; a new game object shows that the scene was rebuilt
		// and not kept.
		Scenes.Run(1);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.NotSame(race.gameObject, Find("game"));
	}

	[Fact]
	public void Navigation_MainMenuResetsTheRace_ReloadLoadsLoading_MoreGamesOpensTheStore()
	{
		NewBehaviourScript1 race = Race();
		// A non-default position and a stopped clock, both of which the main menu button must
		// reset.
		PlayerTimer._pos = 3;
		Time.timeScale = 0;
		Tap(race.MainMenuBtn);
		Scenes.Run(1);
		Assert.Equal(1, PlayerTimer._pos);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("menu", Application.loadedLevelName);

		race = Race();
		Tap(race.ReloadBtn);
		Scenes.Run(1);
		Assert.Equal("loading", Application.loadedLevelName);

		race = Race();
		Tap(race.MoreGames);
		Assert.Contains("Application.OpenURL market://search?q=pub:Sample+Studio", output.ToString());
	}

	[Fact]
	public void Hud_ShowsWholeKmH_WrongWayPopup_MusicByPref()
	{
		NewBehaviourScript1 race = Race();
		// 10.2 m/s × 3.6 = 36.72 km/h. The HUD shows 36, so it drops the fraction instead of
		// rounding to 37.
		race.car.rigidbody.velocity = new Vector3(0, 0, 10.2f);
		Host.Trigger(Find("wrongWayCube"), race.car, true);
		Scenes.Run(1);
		Assert.Equal("36 Km/h", race._speed.text);
		Assert.True(race.popup.activeSelf);
		// The music pref is unset and reads 0, so the music stays off until the pref is set to 1.
		Assert.False(race.musicBg.GetComponent<AudioSource>().enabled);
		Host.Trigger(Find("wrongWayCube"), race.car, false);
		PlayerPrefs.SetInt("music", 1);
		Scenes.Run(1);
		Assert.False(race.popup.activeSelf);
		Assert.True(race.musicBg.GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void TimeOut_AtZeroShowsThePanel_DisablesTheTruck_StopsTime()
	{
		NewBehaviourScript1 race = Race();
		// With 2 s left, 20 frames are 2.5 s, so the countdown reaches 0 and must stop there
		// instead of going below it.
		NewBehaviourScript1.baseTime = 2;
		Scenes.Run(20);
		Assert.Equal(0, NewBehaviourScript1.baseTime);
		Assert.True(race.crashPanel.activeSelf);
		Assert.False(race.mainScreenPanel.activeSelf);
		Assert.False(race.car.GetComponent<CarControllerV2>().enabled);
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData(1, Scenes.Desert, "Rank")]
	[InlineData(2, Scenes.Hill, "Rank_02")]
	[InlineData(3, Scenes.Hill, "Rank_03")]
	[InlineData(4, Scenes.Hill, "Rank_04")]
	public void FinishLine_PlacesInTouchOrder_SavesTheRankByScene_FreezesAI(int level, string scene, string rankKey)
	{
		PlayerTimer.levelNo = level;
		NewBehaviourScript1 race = Race(scene);
		// 24 frames are 3 s, which becomes the player's recorded time of 00:03.
		Scenes.Run(24);
		GameObject line = Find("finishLine");
		// car2 crosses first and the player second. The player's second touch must not count
		// again, which leaves car1 third.
		Host.Collide(line, race.car2);
		Host.Collide(line, race.car);
		Host.Collide(line, race.car);
		Host.Collide(line, race.car1);
		Assert.Equal(new[] { 1, 2, 3 }, new[] { PlayerTimer._player2Pos, PlayerTimer._yourPos, PlayerTimer._player1Pos });
		// Rank 2 is saved under the key for the level: Rank for level 1, and Rank_0n for hill
		// levels 2 to 4.
		Assert.Equal(2, PlayerPrefs.GetInt(rankKey));
		Assert.Equal("00:03", PlayerTimer._yourTime);
		Assert.True(GameFinishScript.comp);
		Assert.True(race.car1.rigidbody.isKinematic);
		Assert.True(race.car2.rigidbody.isKinematic);
	}

	[Fact]
	public void FinishScreen_StarsComeFromTheRaceTime_OtherLevelsKept()
	{
		// 440 frames are 55 s and give 3 stars; 880 frames are 110 s and give 1. Only the first
		// entry, level 1's, changes.
		PlayerPrefs.SetString("starData", "2|2|2|2|2|2|2|2|2");
		Assert.Equal("3|2|2|2|2|2|2|2|2", Finish(440));
		Assert.Equal("1|2|2|2|2|2|2|2|2", Finish(880));
	}

	string Finish(int frames)
	{
		NewBehaviourScript1 race = Race();
		Scenes.Run(frames);
		Host.Collide(Find("finishLine"), race.car);
		Scenes.Run(1);
		return PlayerPrefs.GetString("starData");
	}

	[Theory]
	[InlineData("car", 0, 5, 0)]
	[InlineData("car1", 7, 7, 7)]
	public void FallZone_PutsOnlyThePlayerBackAtResetPos(string body, float x, float y, float z)
	{
		Race();
		GameObject truck = Find("car");
		// The truck is first moved away from resetPos (0, 5, 0), so only a real reset can put it
		// there; a touch by car1 must leave it at (7, 7, 7).
		truck.transform.position = new Vector3(7, 7, 7);
		Host.Collide(Find("fallZone"), Find(body));
		Assert.Equal(new Vector3(x, y, z), truck.transform.position);
	}

	[Fact]
	public void TruckReset_MovesToTheLevelsStart_Faces100_FreezesForOneSecond()
	{
		PlayerTimer.levelNo = 3;
		NewBehaviourScript1 race = Race(Scenes.Hill);
		race.resetTruckPosition();
		// Level 3 uses levels[2], the start object that Scenes places at x = 200.
		Assert.Equal(race.levels[2].transform.position, race.car.transform.position);
		Assert.Equal(100, race.car.transform.rotation.eulerAngles.y);
		Assert.True(race.car.rigidbody.isKinematic);
		// Frozen for one second: after 7 frames (0.875 s) the body is still kinematic, and after 9
		// (1.125 s) it is free.
		Scenes.Run(7);
		Assert.True(race.car.rigidbody.isKinematic);
		Scenes.Run(2);
		Assert.False(race.car.rigidbody.isKinematic);
	}

	[Fact]
	public void RaceReset_ClearsTheRaceState()
	{
		PlayerTimer._pos = 4;
		PlayerTimer._yourTime = "01:00";
		GameFinishScript.comp = true;
		NewBehaviourScript1.timeOut = true;
		NewBehaviourScript1.baseTime = 3;
		PlayerPrefs.SetInt("comp", 2);
		// Reset sets the countdown to 180, not the 199 a desert race starts with, and sets the
		// comp pref back to 0.
		NewBehaviourScript1.Reset();
		Assert.Equal(1, PlayerTimer._pos);
		Assert.Null(PlayerTimer._yourTime);
		Assert.False(GameFinishScript.comp);
		Assert.False(NewBehaviourScript1.timeOut);
		Assert.Equal(180, NewBehaviourScript1.baseTime);
		Assert.Equal(0, PlayerPrefs.GetInt("comp"));
	}

	[Fact]
	public void PatternFlags_EachSceneStartsWithOnlyPattern2()
	{
		// The flags start opposite to what a scene start should leave, which proves that each one
		// gets written.
		PatterCheck.pattern1 = PatterCheck.pattern3 = true;
		PatterCheck.pattern2 = false;
		Race();
		Assert.Equal(new[] { false, true, false }, new[] { PatterCheck.pattern1, PatterCheck.pattern2, PatterCheck.pattern3 });
	}
}
