/*
 * Checks the rules behind the jobs by calling GameManager and LevelManager directly and reading
 * back PlayerPrefs and active objects. It also checks snapping and move counting through typed
 * drags.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: rating, unlocking, and how a block moves.</summary>
public class RuleTests : Play
{
	static bool Locked(int level) { return LevelManager.instance.Levels[level].transform.Find("Lock").gameObject.activeSelf; }

	[Fact]
	public void StarsFollowBestMoveAndOnlyBetterResultIsSaved()
	{
		ToGame();
		GameManager manager = GameManager.instance;
		// Level 0's best is 3 moves: up to 4 earn three stars, up to 6 two, more one.
		foreach ((int moves, int shown, int saved) in new[] { (7, 1, 1), (6, 2, 2), (7, 1, 2), (5, 2, 2), (4, 3, 3) })
		{
			// OnLevelComplete takes the move count from objectHandlers, so nulls set it; (7, 1, 2)
			// shows one star but keeps the saved 2, since only a better result is saved.
			manager.objectHandlers.Clear();
			for (int i = 0; i < moves; i++)
				manager.objectHandlers.Add(null);
			manager.OnLevelComplete(0);
			Assert.Equal(shown, manager.stars.Count(s => s.activeSelf));
			Assert.Equal(saved, PlayerPrefs.GetInt("TAG_UNBLOCKCAR_LEVELMOVES_FOR0"));
		}
	}

	[Fact]
	public void NextHidesOnLastLevel()
	{
		ToGame();
		// Level 2 is the last, so its completion hides Next, and finishing level 1 shows it again.
		GameManager.instance.OnLevelComplete(2);
		Assert.False(GameManager.instance.nextButton.activeSelf);
		GameManager.instance.OnLevelComplete(1);
		Assert.True(GameManager.instance.nextButton.activeSelf);
	}

	[Fact]
	public void LevelOneWaitsForLevelZeroAndProgressOnlyMovesForward()
	{
		ToGame();
		LevelManager.instance.UpdateLevelStars();
		Assert.True(Locked(1));
		LevelManager.instance.OnNewLevelComplete("Level0");
		Assert.False(Locked(1));
		Assert.True(Locked(2));
		LevelManager.instance.OnNewLevelComplete("Level1");
		// Reporting Level0 after Level1 leaves LevelCompleted at 1, and level 2 opens once
		// UpdateLevelStars runs.
		LevelManager.instance.OnNewLevelComplete("Level0");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelCompleted"));
		LevelManager.instance.UpdateLevelStars();
		Assert.False(Locked(2));
	}

	[Fact]
	public void BlockStopsAtWallAndSnapsToNearestCellBothWays()
	{
		ToLevel0();
		// Each drag from where the last one left the block; a move over 4 units counts.
		foreach ((string drag, string block, string moves) in new[] {
			("drag Car1 0 20", "Car1 (12.3, 18.45)", "Moves: 1"),
			("drag Car1 0 -1", "Car1 (12.3, 18.45)", "Moves: 1"),
			("drag Car1 0 -2.03", "Car1 (12.3, 18.45)", "Moves: 1"),
			("drag Car1 0 -3", "Car1 (12.3, 14.35)", "Moves: 2"),
			("drag Car1 0 2.5", "Car1 (12.3, 18.45)", "Moves: 3"),
			("drag MainBox 3 0", "MainBox (6.15, 12.3)", "Moves: 4"),
			("drag MainBox -2.03 0", "MainBox (6.15, 12.3)", "Moves: 4") })
		{
			// Car1 stops at the wall at 18.45; minus 2.03 reaches 16.42, 2.03 from 18.45 and 2.07
			// from 14.35, so it snaps back uncounted, while minus 3 reaches 15.45 and snaps to
			// 14.35.
			string shown = Type(drag);
			Assert.Contains(block, shown);
			Assert.Contains(moves, shown);
		}
	}
}
