/*
 * Checks that player progress written to a prefs file is read back after a fresh start reusing
 * that file, and that GameInfo reads the shipped level and area tables.
 */
using UnityEngine;
using Xunit;

public class DataTests
{
	[Fact]
	public void PlayerProgressSurvivesARestart()
	{
		string file = Harness.Fresh();
		PlayerData.Level_SetStars(7, 3);
		PlayerData.Level_SetBest(7, 42.5f);
		PlayerData.SetTotalStars(19);
		PlayerData.Level_SetCards(4);
		PlayerData.SetAvailableOfArea(2, true);
		PlayerData.SetAvailableCloth("11010");
		PlayerData.SaveData();

		// Reusing the returned file stands for a restart with saved prefs.
		Harness.Fresh(file);
		PlayerData.DataInitial();
		Assert.Equal(3, PlayerData.Level_GetStars(7));
		Assert.Equal(42.5f, PlayerData.Level_GetBest(7));
		Assert.Equal(19, PlayerData.PlayerStar);
		Assert.Equal(4, PlayerData.PlayerCard);
		Assert.True(PlayerData.GetAvailableOfArea(2));
		Assert.False(PlayerData.GetAvailableOfArea(3));
		// The cloth string "11010" comes back one digit per entry.
		Assert.Equal(new[] { 1, 1, 0, 1, 0 }, PlayerData.GetAvailableCloth());
		// A level that was never set reads 0.
		Assert.Equal(0, PlayerData.Level_GetStars(8));
	}

	[Fact]
	public void GameInfoReadsTheShippedTables()
	{
		Harness.Fresh();
		Assert.Equal(60, FileRead.GetFileLines("Text/LevelInfo") - 1 - 3);
		Assert.Equal(new float[] { 2, 5 }, GameInfo.GetLevelInfo(1));
		Assert.Equal(new float[] { 2, 14 }, GameInfo.GetLevelInfo(60));
		// Shifting by beforelevelstartline reads a row that comes before level 1.
		Assert.Equal(new float[] { 3, 1 }, GameInfo.GetLevelInfo(2 - GameInfo.beforelevelstartline));
		Assert.Equal(new[] { 21, 31, 41, 51, 61 }, GameInfo.GetLevelTimeLadder(1));
		GameInfo.Initialize();
		Assert.Equal(10, GameInfo.AreaUnlockInfo.GetLength(0));
		Assert.Equal(0, GameInfo.AreaUnlockInfo[0, 0]);
		Assert.Equal(12, GameInfo.AreaUnlockInfo[1, 0]);
		Assert.Equal(450, GameInfo.AreaUnlockInfo[9, 1]);
	}
}
