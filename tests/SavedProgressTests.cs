/*
 * Saves GameState to ES2.txt, changes memory, then loads it back, and checks what Load does when a
 * key is missing.
 */
using System.IO;
using System.Linq;
using Xunit;

// The engine, GameState and ES2's file are static, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SavedProgressTests
{
	public SavedProgressTests()
	{
		File.Delete("ES2.txt");
	}

	static void SetProgress(int value)
	{
		// One slot from each array and each single value get the same number, so a single value
		// shows whether all of them came back.
		GameState.PlayerHealth[2] = value;
		GameState.ThirdPlayerFlag = value;
		GameState.shuijingNumber = value;
		GameState.MissionScore[11] = value;
		GameState.BossScore[0] = value;
		GameState.ClassicScore = value;
	}

	[Fact]
	public void WhatIsSavedComesBackThroughTheFileAfterMemoryChanged()
	{
		SetProgress(4321);
		GameState.Save();
		SetProgress(0);

		GameState.Load();

		Assert.Equal(new[] { 4321, 4321, 4321, 4321, 4321, 4321 }, new[] { GameState.PlayerHealth[2], GameState.ThirdPlayerFlag,
			GameState.shuijingNumber, GameState.MissionScore[11], GameState.BossScore[0], GameState.ClassicScore });
		// Keys count from 1, so MissionScore[11] is saved as Mission12Score.
		Assert.Contains("Mission12Score=4321", File.ReadAllLines("ES2.txt"));
	}

	[Fact]
	public void LoadStopsAtTheFirstMissingKeyAndKeepsItAndLaterValues()
	{
		SetProgress(50);
		GameState.Save();
		// Deleting Mission1Score, which holds MissionScore[0], leaves that one key missing.
		File.WriteAllLines("ES2.txt", File.ReadAllLines("ES2.txt").Where(line => !line.StartsWith("Mission1Score=")));
		SetProgress(7);
		GameState.MissionScore[0] = 7;

		GameState.Load();

		// Values loaded before the missing key come back as 50, while MissionScore[0] and the
		// later values keep the 7 still in memory.
		Assert.Equal(50, GameState.PlayerHealth[2]);
		Assert.Equal(50, GameState.shuijingNumber);
		Assert.Equal(7, GameState.MissionScore[0]);
		Assert.Equal(7, GameState.MissionScore[11]);
		Assert.Equal(7, GameState.BossScore[0]);
		Assert.Equal(7, GameState.ClassicScore);
	}
}
