/*
 * Tests of the level-selection scene: Open saves how many levels are unlocked and loads the scene,
 * then the tests click the host's buttons or call the script's methods and check button colours,
 * visible objects, the saved Level and the loaded scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	static LevelSelection Open(int unlocked)
	{
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		Host.Load("Level Selection");
		return (LevelSelection)Host.script;
	}

	static bool White(LevelSelection selection, int level)
	{
		// The host builds every button grey at 0.5, so only the script can turn one to this white.
		return selection.levelButton[level - 1].GetComponent<Image>().color.Equals(new Color(255, 255, 255, 1f));
	}

	[Fact]
	public void OpeningUnlocksLevelOneAndTintsUnlockedLevels()
	{
		LevelSelection selection = Open(0);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.True(White(selection, 1));
		Assert.False(White(selection, 2));
		Assert.True(Shown("unlockaddbutton"));
		PlayerPrefs.SetInt("UnlockedLevel", 15);
		// Two frames give the scene time to pick up the new unlocked count.
		Play("wait 0.04");
		Assert.True(White(selection, 15));
		Assert.False(Shown("unlockaddbutton"));
	}

	[Theory]
	[InlineData("click Level1", 1, 1, "Level1")]
	[InlineData("LoadLevel Level12", 15, 12, "Level12")]
	[InlineData("LoadLevel Level3", 2, 3, "Level Selection")]
	public void ChoosingALevelLoadsItWhenUnlockedElseOpensTheLockDialog(string action, int unlocked, int level, string scene)
	{
		// click Level1 goes through the pointer: the host gives each button its own x, and Raycast
		// finds it there; with only 2 unlocked, Level3 keeps the scene and opens the lock dialog.
		Open(unlocked);
		Play(action);
		Assert.Equal(level, PlayerPrefs.GetInt("Level"));
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(scene != "Level Selection", output.ToString().Contains("shown loading"));
		Assert.Equal(scene == "Level Selection", Shown("lockDialog"));
	}

	[Theory]
	[InlineData("click lockDialogOkButton")]
	[InlineData("OkButtonClick")]
	public void LockDialogOkClosesIt(string ok)
	{
		Open(1);
		// A button under a hidden dialog cannot be found, so the dialog must be open before its OK
		// click.
		Play("click Level2");
		Assert.True(Shown("lockDialog"));
		Play(ok);
		Assert.False(Shown("lockDialog"));
	}

	[Fact]
	public void ArrowsTurnThePages()
	{
		string[] page1 = { "page1", "rightButton" }, page2 = { "page2", "leftButton" };
		Open(1);
		Assert.Equal(page1, Pages());
		Play("click rightButton");
		Assert.Equal(page2, Pages());
		Play("click leftButton");
		Assert.Equal(page1, Pages());
	}

	static string[] Pages()
	{
		// Shown goes by activeInHierarchy; the arrow buttons have no parent, so they must be
		// hidden on their own to drop out.
		return new[] { "page1", "page2", "leftButton", "rightButton" }.Where(Shown).ToArray();
	}

	[Theory]
	[InlineData("click backButton", "Main Menu")]
	[InlineData("BackButton", "Main Menu")]
	[InlineData("click nextButton", "Level1")]
	public void BackLoadsMainMenuAndNextTheChosenLevel(string action, string scene)
	{
		Open(1);
		Play(action);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void UnlockAddSavesItsFlagAndRefreshesTheButtons()
	{
		LevelSelection selection = Open(1);
		PlayerPrefs.SetInt("UnlockedLevel", 4);
		selection.levelunlockadd();
		Assert.Equal(1, PlayerPrefs.GetInt("unlockleveladd"));
		Assert.True(White(selection, 4));
		Assert.False(White(selection, 5));
	}
}
