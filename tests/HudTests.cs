using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	static HudCameraScript Start(int level)
	{
		// Saved first, as Host.Load already runs the scene's first frame before returning.
		PlayerPrefs.SetInt("Level", level);
		Host.Load("Level" + level);
		return (HudCameraScript)Host.script;
	}

	[Fact]
	public void LevelStartAppliesTheSettingsAndDrivesVehicleOne()
	{
		PlayerPrefs.SetInt("quality", 2);
		PlayerPrefs.SetInt("Sound", 1);
		HudCameraScript hud = Start(15);
		Assert.Equal(LightShadows.Soft, hud.light.GetComponent<Light>().shadows);
		Assert.True(Shown("Steering"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Shown("SkipBtn"));
		// Level 15 starts at 300 seconds; after the load frame 299.98 remains, and the text drops
		// the fraction.
		Assert.Equal(" 299 Sec", hud.timeRemaning.text);
		Assert.Equal(" x 1", hud.lifesRemaining.text);
		Assert.Same(hud.Vehicle1, hud.Vehicle);
		Assert.Same(hud.Vehicle1.GetComponent<DriveScript>(), hud.toucrace.GetComponent<TouchRace>().driveScript);
		Assert.Equal("2D/LevelSelection/Levels Text/l15", hud.levelStrip.GetComponent<SpriteRenderer>().sprite.name);
		// The host parks both strips at x 8; they are expected near 0 about two seconds in and at
		// -8 after about six.
		Play("wait 1.98");
		Assert.InRange(hud.levelStrip.transform.position.x, -0.1f, 0.1f);
		Play("wait 4.1");
		Assert.Equal(-8f, hud.levelStrip.transform.position.x, 4);
		Assert.Equal(-8f, hud.planefligthstrip.transform.position.x, 4);
		Assert.True(Shown("outsideView") && Shown("OutSideCamera"));
		Assert.False(Shown("InSideCamera1") || Shown("InSideCamera2"));
	}

	[Theory]
	[InlineData(0, 120, 5)]
	[InlineData(1, 150, 1)]
	[InlineData(15, 300, 1)]
	public void LevelTableGivesTimeAndLives(int level, float time, int lifes)
	{
		HudCameraScript hud = Start(level);
		Assert.Equal(time, hud.totalTime);
		Assert.Equal(lifes, hud.lifes);
	}

	[Theory]
	[InlineData(2, 0)]
	[InlineData(3, 1)]
	public void SteeringWheelHiddenOnLevelTwoAndWithTilt(int level, int controls)
	{
		PlayerPrefs.SetInt("Controls", controls);
		Start(level);
		Assert.False(Shown("Steering"));
	}

	[Fact]
	public void TimeCountsDown()
	{
		HudCameraScript hud = Start(1);
		Play("wait 1");
		// Level 1 starts at 150; the load frame plus 50 frames of 0.02 take 1.02, leaving 148.98,
		// shown without its fraction.
		Assert.Equal(148.98f, hud.mytime, 2);
		Assert.Equal(" 148 Sec", hud.timeRemaning.text);
	}

	[Theory]
	[InlineData("mytime 0.01", "TimeUp", 0, 0)]
	[InlineData("consumeLife", "Crash", 0, 0)]
	[InlineData("endPosition true", "LevelComplete", 150, 99)]
	public void EachEndingSavesItsResultAndLoadsGameOver(string ending, string result, int earning, int time)
	{
		Start(1);
		// Setting mytime 100 and running its frame leaves 99.98, and the ending's own frame leaves
		// 99.96, saved as Time 99; mytime 0.01 falls below zero within its own frame.
		Play("mytime 100", ending);
		Assert.Equal(result, PlayerPrefs.GetString("GameOver"));
		Assert.Equal(earning, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(time, PlayerPrefs.GetInt("Time"));
		Assert.Equal("Game Over", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(120, 150)]
	[InlineData(60, 120)]
	[InlineData(30, 90)]
	public void EarningFollowsTheTimeLeft(int time, int earning)
	{
		HudCameraScript hud = Start(1);
		Play("mytime " + time);
		Assert.Equal(earning, hud.earning);
	}

	[Fact]
	public void EnginePitchRisesToTwoWhileRacingAndFallsBackWhenNot()
	{
		HudCameraScript hud = Start(1);
		Play("wait 3");
		Assert.InRange(hud.Vehicle1.audio.pitch, 2f, 2.02f);
		// The brake is applied straight on the script, so no frame runs until the wait.
		hud.driveScript.applyBreak();
		Play("wait 3");
		Assert.InRange(hud.Vehicle1.audio.pitch, 0.98f, 1f);
	}

	[Fact]
	public void PauseStopsTheLevelAndResumeUndoesIt()
	{
		HudCameraScript hud = Start(1);
		// PauseButton is expected to set Time.timeScale to 0; Engine.Frame multiplies the frame
		// length by it, so deltaTime is 0 and mytime cannot change during the wait.
		Play("PauseButton");
		float paused = hud.mytime;
		Play("wait 1");
		Assert.Equal(paused, hud.mytime);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Shown("hudObj") || Shown("SkipBtn") || hud.driveScript.raceOn);
		Assert.Equal(0f, hud.Vehicle1.audio.volume);
		Assert.True(Shown("pauseMenu"));
		Play("resumeFunction");
		Assert.Equal(new[] { 1f, 1f }, new[] { Time.timeScale, hud.Vehicle1.audio.volume });
		Assert.True(Shown("hudObj") && Shown("SkipBtn") && hud.driveScript.raceOn);
		Assert.False(Shown("pauseMenu"));
		// Level 15 hides SkipBtn from the start, and resuming must not show it again.
		Start(15);
		Play("PauseButton", "resumeFunction");
		Assert.False(Shown("SkipBtn"));
	}

	[Fact]
	public void SkipDialogPausesAndSkipSavesLevelSkipped()
	{
		HudCameraScript hud = Start(1);
		Play("skipLevelButtonClick");
		Assert.True(Shown("SkipLevelDialogue") && hud.isPause);
		Assert.Equal(0f, Time.timeScale);
		Play("skipLevelNoButton");
		Assert.False(Shown("SkipLevelDialogue") || hud.isPause);
		Assert.Equal(new[] { 1f, 1f }, new[] { Time.timeScale, hud.Vehicle1.audio.volume });
		Play("skipLevelyesButton");
		Assert.Equal("LevelSkipped", PlayerPrefs.GetString("GameOver"));
		Assert.Equal("Game Over", Application.loadedLevelName);
	}

	[Fact]
	public void CameraButtonCyclesTheOutsideViewsAndTheCameraFollows()
	{
		HudCameraScript hud = Start(1);
		Transform target = GameObject.FindWithTag("CameraTarget").transform, camera = hud.OutSideCamera.transform;
		// Each row holds distance, height, target pitch, target yaw, then the camera's expected x
		// and z; its y is the height, as the follow camera sits that far above the target at the
		// origin. With yaw 90 and pitch 0 the forward is along x, so distance 30 puts the camera
		// at x -30; with pitch 25 and yaw 0, z is -25 times cos 25, about -22.66.
		float[][] views = { new float[] { 30, 7, 0, 90, -30, 0 }, new float[] { 25, 4.8f, 0, -90, 25, 0 }, new float[] { 25, 4.5f, 25, 0, 0, -22.66f } };
		foreach (float[] view in views) {
			Play("CameraButton");
			Assert.Equal(view.Take(4), new[] { hud.smoothFollowScript.distance, hud.smoothFollowScript.height, target.localRotation.eulerAngles.x, target.localRotation.eulerAngles.y });
			Assert.Equal(view[4], camera.position.x, 2);
			Assert.Equal(view[1], camera.position.y, 2);
			Assert.Equal(view[5], camera.position.z, 2);
		}
	}

	[Fact]
	public void ConsumeLifeCrashesAndTakesALife()
	{
		HudCameraScript hud = Start(0);
		Play("consumeLife");
		Assert.Equal(4, hud.lifes);
		Assert.Equal(" x 4", hud.lifesRemaining.text);
		// The clip name comes from its AudioClip field, which the host fills with a clip of that
		// name.
		Assert.Contains("sound crashSoundClip on Vehicle1", output.ToString());
		Assert.Contains("animation Life Text on lifesRemaining", output.ToString());
	}

	[Fact]
	public void VehicleSwitchDrivesVehicleTwoAndBack()
	{
		HudCameraScript hud = Start(1);
		// The switch is expected to read the wanted vehicle from this saved value, so it is set
		// before each press.
		PlayerPrefs.SetInt("VehicleSwitch", 2);
		Play("VehicleSwitch");
		Assert.Same(hud.Vehicle2, hud.Vehicle);
		Assert.True(Shown("Vehicle2arrow") && Shown("car2camera") && Shown("ending") && GameObject.Find("Sound2").audio.enabled);
		Assert.False(Shown("Vehicle1arrow") || Shown("car1camera") || GameObject.Find("Sound1").audio.enabled || hud.Vehicle1.GetComponent<DriveScript>().enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("Vehicle"));
		Assert.Same(hud.Vehicle2.GetComponent<DriveScript>(), hud.toucrace.GetComponent<TouchRace>().driveScript);
		Assert.Same(hud.Vehicle2.GetComponent<DriveScript>(), hud.driveScript);
		PlayerPrefs.SetInt("VehicleSwitch", 1);
		Play("VehicleSwitch");
		Assert.Same(hud.Vehicle1, hud.Vehicle);
		Assert.False(Shown("Vehicle2arrow") || hud.Vehicle2.GetComponent<DriveScript>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
		Assert.Same(hud.Vehicle1.GetComponent<DriveScript>(), hud.toucrace.GetComponent<TouchRace>().driveScript);
		Assert.Same(hud.Vehicle1.GetComponent<DriveScript>(), hud.driveScript);
	}

	[Fact]
	public void SoundsPlayAndStopAndBusStopBrakes()
	{
		HudCameraScript hud = Start(1);
		Play("playBusStart", "playBusSound", "stopBusSound", "playCrashSound", "playParkingSound", "BusStopFunction");
		string[] sounds = { "sound busStartClip on Vehicle1", "sound plays on Vehicle1", "sound stops on Vehicle1", "sound crashSoundClip on Vehicle1", "sound ParkingClip on Vehicle1" };
		Assert.Equal(sounds, output.ToString().Split(Environment.NewLine).Where(line => line.StartsWith("sound")));
		Assert.False(hud.driveScript.raceOn);
	}

	[Fact]
	public void CheckVehiclesShowsTheSavedOneAndSetInactiveStopsBoth()
	{
		HudCameraScript hud = Start(1);
		PlayerPrefs.SetInt("Vehicle", 2);
		// checkVehicles is expected to read the saved Vehicle number and show only that vehicle.
		Play("checkVehicles");
		Assert.False(hud.Vehicle1.activeSelf);
		Assert.True(hud.Vehicle2.activeSelf);
		Assert.Same(hud.Vehicle2, hud.Vehicle);
		Play("set_Vehicles_Inactive");
		Assert.False(hud.Vehicle1.GetComponent<DriveScript>().enabled || hud.Vehicle2.GetComponent<DriveScript>().enabled);
	}
}
