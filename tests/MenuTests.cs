/*
 * Tests that build each menu screen as a GameObject with its component, press its buttons by name
 * through SendMessage, and advance time with Engine.Frame before checking
 * Application.loadedLevelName, Engine.QuitAsked, GameState and the ES2.txt save file. The
 * constructor clears the engine and deletes the save file, so every test starts with no level
 * loaded and nothing saved. Screen runs one frame after AddComponent, so each screen's start-up
 * work is done before a button is sent.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Main menu, back to the menu, loading screen and achievements: buttons reached through
/// SendMessage as NGUI reaches them, frames through the stand-in's loop.
/// </summary>
public class MenuTests
{
	public MenuTests()
	{
		Engine.Reset();
		File.Delete("ES2.txt");
	}

	static GameObject Screen<T>() where T : MonoBehaviour, new()
	{
		var screen = new GameObject(typeof(T).Name);
		screen.AddComponent<T>();
		Engine.Frame(0.02f);
		return screen;
	}

	// Nothing loads in the first frame, then the level loads in the second.
	static void Loads(string level, float notYet, float then)
	{
		Engine.Frame(notYet);
		Assert.Null(Application.loadedLevelName);
		Engine.Frame(then);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuLoadsTheSaveWhenItOpens()
	{
		GameState.shuijingNumber = 777;
		GameState.Save();
		GameState.shuijingNumber = 1;

		Screen<MainMenuButton>();

		Assert.Equal(777, GameState.shuijingNumber);
	}

	[Theory]
	[InlineData("jumpClassicMode", "main_2")]
	[InlineData("jumpStartSelect", "MissionSelect")]
	[InlineData("jumpGameHelp", "GameHelp")]
	[InlineData("jumpBossSelect", "BossSelect")]
	[InlineData("achievement", "Achievement")]
	public void MainMenuButtonLoadsItsScreenHalfASecondAfterTheClick(string button, string level)
	{
		// Set to false first, so the last assert shows that only the classic button switches
		// classic mode on.
		GameState.isClassicMode = false;
		GameObject menu = Screen<MainMenuButton>();

		menu.SendMessage(button);

		Loads(level, 0.25f, 0.25f);
		Assert.Equal(button == "jumpClassicMode", GameState.isClassicMode);
	}

	[Fact]
	public void ExitSavesThenQuitsAfterSixTenthsOfASecond()
	{
		GameState.ClassicScore = 4242;
		GameObject menu = Screen<MainMenuButton>();

		menu.SendMessage("Exit");
		Engine.Frame(0.5f);
		// At 0.5 s neither the quit nor the file exists, which shows the save is delayed along
		// with the quit rather than written on the click.
		Assert.False(Engine.QuitAsked || File.Exists("ES2.txt"));
		Engine.Frame(0.2f);

		Assert.True(Engine.QuitAsked);
		Assert.Contains("ClassicScore=4242", File.ReadAllLines("ES2.txt"));
	}

	[Fact]
	public void BackMainMenuLoadsTheMenuHalfASecondAfterTheClickButNeverWhilePaused()
	{
		GameObject back = Screen<BackMainMenu>();
		Time.timeScale = 0;
		back.SendMessage("backMainMenu");
		// With timeScale at zero, ten whole seconds of frames still load nothing.
		for (int i = 0; i < 10; i++)
			Engine.Frame(1);
		Assert.Null(Application.loadedLevelName);

		// The second half starts again from Engine.Reset with a fresh screen, so the pause set
		// above does not affect it.
		Engine.Reset();
		back = Screen<BackMainMenu>();
		back.SendMessage("backMainMenu");
		Loads("MainMenu", 0.25f, 0.25f);
	}

	[Fact]
	public void LoadingScreenShowsOneOfItsElevenTipsThenLoadsMissionModeAfterFourSeconds()
	{
		// Two hundred controllers, each with its own label, give every one of the eleven tips a
		// chance to come up.
		var labels = Enumerable.Range(0, 200).Select(i =>
		{
			var loading = new GameObject("loading").AddComponent<LoadingController>();
			loading.TipsLable = new GameObject("tips").AddComponent<UILabel>();
			return loading.TipsLable;
		}).ToList();
		Engine.Frame(0.02f);
		// Tips is a private instance field, so it is read through reflection from a fresh
		// controller.
		var tips = (string[])typeof(LoadingController).GetField("Tips", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(new LoadingController());

		Assert.All(labels, label => Assert.Contains(label.text.Substring("Tips:".Length), tips));
		Assert.Equal(11, labels.Select(label => label.text).Distinct().Count());
		// The 0.02 s frame above counts too, so nothing has loaded at 3.52 s and MissionMode has
		// loaded by 4.02 s.
		Loads("MissionMode", 3.5f, 0.5f);
	}

	[Fact]
	public void AchievementsShowEachScoreInItsOwnLabelThenGoBackToTheMenu()
	{
		GameState.shuijingNumber = 5000;
		for (int i = 0; i < 12; i++)
		{
			GameState.MissionScore[i] = 100 + i;
			GameState.BossScore[i] = 200 + i;
		}
		GameState.ClassicScore = 300;
		var screen = new GameObject("achievements");
		var achieve = screen.AddComponent<AchieveBack>();
		FieldInfo[] fields = typeof(AchieveBack).GetFields().Where(f => f.FieldType == typeof(UILabel)).ToArray();
		foreach (FieldInfo field in fields)
			field.SetValue(achieve, new GameObject(field.Name).AddComponent<UILabel>());
		Engine.Frame(0.02f);

		string Shown(string label) => ((UILabel)typeof(AchieveBack).GetField(label).GetValue(achieve)).text;
		// 26 labels: totalScore, twelve level scores, twelve boss scores and ClassicScore.
		Assert.Equal(26, fields.Length);
		Assert.Equal("5000", Shown("totalScore"));
		for (int n = 1; n <= 12; n++)
		{
			// Labels count from 1 and the arrays from 0, so Level1Score shows MissionScore[0],
			// which is 100.
			Assert.Equal((99 + n).ToString(), Shown("Level" + n + "Score"));
			Assert.Equal((199 + n).ToString(), Shown("Boss" + n + "Score"));
		}
		Assert.Equal("300", Shown("ClassicScore"));

		screen.SendMessage("backMainMenu");
		Loads("MainMenu", 0.25f, 0.25f);
	}
}
