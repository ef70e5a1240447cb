/*
 * Tests of the main menu: each loads the scene after saving settings, plays its buttons by name,
 * and checks which indicator objects are reachable, the saved values, AudioListener.volume and the
 * printed output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Theory]
	[InlineData(0, 0, 0, "lowimage", "Steering", "SoundOff", 1f)]
	[InlineData(1, 1, 1, "mediumimage", "Tilt", "SoundOn", 0f)]
	[InlineData(2, 0, 0, "highimage", "Steering", "SoundOff", 1f)]
	public void OpeningShowsTheSavedSettings(int quality, int controls, int sound, string image, string control, string indicator, float volume)
	{
		PlayerPrefs.SetInt("quality", quality);
		PlayerPrefs.SetInt("Controls", controls);
		PlayerPrefs.SetInt("Sound", sound);
		// The base class set the volume to 0.5, so the asserted volume is the one the scene set
		// from the saved Sound flag: 1 gives 0 and 0 gives 1.
		Host.Load("Main Menu");
		Assert.Equal(new[] { image }, new[] { "lowimage", "mediumimage", "highimage" }.Where(Shown));
		Assert.Equal(new[] { control }, new[] { "Steering", "Tilt" }.Where(Shown));
		Assert.Equal(new[] { indicator }, new[] { "SoundOn", "SoundOff" }.Where(Shown));
		Assert.Equal(volume, AudioListener.volume);
	}

	[Fact]
	public void SettingsDialogOpensAndCloses()
	{
		Host.Load("Main Menu");
		Play("ShowSettings");
		Assert.True(Shown("SettingsDlg"));
		Play("Cross");
		Assert.False(Shown("SettingsDlg"));
	}

	// Starts from another saved value, presses the button, and finds its value saved and only its indicator shown.
	static void Choose(string button, string key, int value, string shown, params string[] group)
	{
		PlayerPrefs.SetInt(key, value == 0 ? 1 : 0);
		Host.Load("Main Menu");
		Play(button);
		Assert.Equal(value, PlayerPrefs.GetInt(key));
		Assert.Equal(new[] { shown }, group.Where(Shown));
	}

	[Theory]
	[InlineData("low", 0, "lowimage")]
	[InlineData("MediumQuality", 1, "mediumimage")]
	[InlineData("HighQuality", 2, "highimage")]
	public void QualitySavesAndShowsOnlyItsImage(string button, int quality, string image)
	{
		Choose(button, "quality", quality, image, "lowimage", "mediumimage", "highimage");
	}

	[Theory]
	[InlineData("SteeringFun", 0, "Steering")]
	[InlineData("TiltFun", 1, "Tilt")]
	public void ControlsSaveAndShowTheirImage(string button, int controls, string image)
	{
		Choose(button, "Controls", controls, image, "Steering", "Tilt");
	}

	[Theory]
	[InlineData("SoundOnFun", 1, "SoundOn")]
	[InlineData("SoundOffFun", 0, "SoundOff")]
	public void SoundSavesSetsTheVolumeAndSwapsIndicators(string button, int sound, string indicator)
	{
		Choose(button, "Sound", sound, indicator, "SoundOn", "SoundOff");
		Assert.Equal(1 - sound, AudioListener.volume);
	}

	[Fact]
	public void EscapeOpensTheExitDialog()
	{
		Host.Load("Main Menu");
		// The key counts for that one frame only, as Engine.Frame clears it afterwards.
		Play("key Escape");
		Assert.True(Shown("exitDialog"));
		Play("ExitDialogNoButton");
		Assert.False(Shown("exitDialog"));
		Play("ExitDialogYesButton");
		// Application.Quit sets Engine.quit, which would also end the example's read loop.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PlayShowsLoadingAndLoadsLevelSelectionTwoSecondsLater()
	{
		Host.Load("Main Menu");
		// PlayButton's frame and the 95 frames of 1.9 seconds make 1.92 seconds, still the menu;
		// five more frames reach 2.02 and the next scene.
		Play("PlayButton", "wait 1.9");
		Assert.True(Shown("Loading"));
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Play("wait 0.1");
		Assert.Equal("Level Selection", Application.loadedLevelName);
	}

	[Fact]
	public void StoreButtonsOpenTheirAddresses()
	{
		Host.Load("Main Menu");
		// OpenURL only prints the address, so the test looks for it in the captured output.
		Play("MoreAppsButton", "RateUs");
		Assert.Contains("opened https://store.example/artist/sample-studio", output.ToString());
		Assert.Contains("opened market://details?id=YOUR_PACKAGE_NAME", output.ToString());
	}
}
