/*
 * Drives the game end to end with typed commands through Play.Type and checks the printed text
 * along with objects found by name. The printed text includes screen lists, level rows, block
 * positions, and tagged ad, sound, music and link lines. Each test starts at the splash with a
 * fresh data folder. Tests that call Open restart the app on that folder to check what was saved.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, typed into the example as a player would.</summary>
public class JobTests : Play
{
	[Fact]
	public void SplashShowsStartButtonThenStartShowsInterstitialAndOpensGame()
	{
		// Five seconds in, the splash still shows Loading, and the Start button appears by six,
		// which is why ToGame waits 6.
		Assert.Contains("screens: Overlay, Loading", Type("wait 5"));
		Assert.Contains("screens: Overlay, Start", Type("wait 1"));
		string shown = Type("tap Start");
		Assert.Contains("[ad] AdMob interstitial", shown);
		Assert.Contains("screens: StartScreen", shown);
		Assert.Null(GameObject.Find("Splash"));
		Assert.Same(GameObject.Find("Ads"), AdvertisementsManager.instance.gameObject);
	}

	[Fact]
	public void PlayShowsLevelZeroOpenAndLockedLevelDoesNothing()
	{
		ToGame();
		// Each row gives a level, open or locked, and three marks, where * is an earned star and -
		// an unearned one; fresh data opens only level 0.
		Assert.Contains("levels: 0 open ---, 1 locked, 2 locked", Type("tap Play"));
		// Tapping a locked level neither opens it nor plays the click sound.
		string shown = Type("tap 1");
		Assert.DoesNotContain("InGameUI", shown);
		Assert.DoesNotContain("[sound]", shown);
	}

	[Fact]
	public void OpeningLevelShowsItWithItsNumberAndTrack()
	{
		ToGame();
		string shown = Type("tap Play", "tap 0");
		Assert.Contains("[music] game music 1", shown);
		// The label counts from one, so level 0 shows as Level: 1.
		Assert.Contains("Level: 1, Moves: 0", shown);
		Assert.Contains("Level0: MainBox (2.05, 12.3)", shown);
	}

	[Fact]
	public void TouchDragSlidesBlockUpToItsNeighbourAndCountsMove()
	{
		ToLevel0();
		// Car2 goes from y 14.35 to 6.15, two cells of 4.1 rather than the full 12 asked, because
		// it stops at its neighbour.
		string shown = Type("drag Car2 0 -12");
		Assert.Contains("Car2 (16.4, 6.15)", shown);
		Assert.Contains("Moves: 1", shown);
		// A second press mid-drag does not snap the block.
		DragableObject car = GameObject.Find("Car1").GetComponent<DragableObject>();
		Input.mousePosition = car.transform.position;
		car.OnTouch(true);
		Input.mousePosition = new Vector3(12.3f, 13f, 0);
		Engine.Frame();
		car.OnTouch(true);
		// Car1 was left mid-drag at y 13, between the cells at 10.25 and 14.35, so staying at 13
		// shows the second press did not snap it.
		Assert.Equal(13f, car.transform.position.y, 3);
	}

	[Fact]
	public void SolvingLevelShowsStarsAndSavesProgress()
	{
		ToLevel0();
		// Three drags match level 0's best, which earns all three stars and Excellent.
		Assert.Contains("complete: Next, CompleteReset, CompleteBack, CompleteHome, Star1, Star2, Star3, Excellent", Type(SolveLevel0));
		Assert.Contains("levels: 0 open ***, 1 open ---, 2 locked", Type("tap CompleteHome", "tap Play"));
		Open();
		ToGame();
		Assert.Contains("levels: 0 open ***, 1 open ---, 2 locked", Type("tap Play"));
	}

	[Fact]
	public void UndoStepsBackOneMoveAndResetPutsEveryBlockBack()
	{
		ToLevel0();
		Assert.Contains("Moves: 0\nLevel0: MainBox (2.05, 12.3), Car1 (12.3, 10.25), Car2 (16.4, 14.35)", Type("tap Undo"));
		Type("drag Car2 0 -12", "drag Car1 0 8.2");
		// Undo takes back only the last drag, of Car1, so Car2 stays moved and the count drops
		// from 2 to 1.
		Assert.Contains("Moves: 1\nLevel0: MainBox (2.05, 12.3), Car1 (12.3, 10.25), Car2 (16.4, 6.15)", Type("tap Undo"));
		Type("drag Car1 0 8.2");
		Assert.Contains("Moves: 0\nLevel0: MainBox (2.05, 12.3), Car1 (12.3, 10.25), Car2 (16.4, 14.35)", Type("tap Reset"));
	}

	[Fact]
	public void CompletionScreenNextResetBackAndHome()
	{
		ToLevel0();
		Type(SolveLevel0);
		Assert.Contains("Level: 1, Moves: 0\nLevel0: MainBox (2.05, 12.3)", Type("tap CompleteBack"));
		Type(SolveLevel0);
		string next = Type("tap Next");
		// The first Next shows no interstitial while a later Next does, so Next does not show an
		// ad each time.
		Assert.DoesNotContain("[ad]", next);
		Assert.Contains("Level: 2, Moves: 0\nLevel1: MainBox (6.15, 12.3)", next);
		Type(SolveLevel1);
		string reset = Type("tap CompleteReset");
		Assert.DoesNotContain("LevelCompleteScreen", reset);
		// CompleteReset closes the completion screen and restarts the same level with Moves 0.
		Assert.Contains("Level: 2, Moves: 0\nLevel1: MainBox (6.15, 12.3), Car1 (16.4, 16.4)", reset);
		Type(SolveLevel1);
		Assert.Contains("Level: 1, Moves: 0\nLevel0: MainBox (2.05, 12.3)", Type("tap CompleteBack"));
		Type(SolveLevel0);
		Assert.Contains("[ad] AdMob interstitial", Type("tap Next"));
		Type(SolveLevel1);
		string home = Type("tap CompleteHome");
		Assert.Contains("screens: StartScreen", home);
		Assert.DoesNotContain("Level1:", home);
	}

	[Fact]
	public void BackAndEscapeInLevelReturnToSelection()
	{
		ToLevel0();
		string back = Type("tap Back");
		// Leaving a level switches back to the home music and removes the level's objects.
		Assert.Contains("[music] home music\nscreens: LevelSelectionScreen", back);
		Assert.DoesNotContain("Level0:", back);
		Type("tap 0");
		Assert.Contains("screens: LevelSelectionScreen", Type("key Escape"));
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAcrossRestartAndBackOn()
	{
		ToGame();
		Assert.DoesNotContain("[sound]", Type("tap Sound", "tap Play"));
		Assert.False(GameObject.Find("Game").GetComponent<SoundManager>().musicSource.isPlaying);
		// These keys end in quitting, so the next Open shows whether the off setting was saved;
		// the Sound image then shows its off sprite.
		Type("key Escape", "key Escape", "tap Yes");
		Open();
		Assert.DoesNotContain("[music]", ToGame());
		Assert.Equal("sound off", GameObject.Find("Sound").GetComponent<Image>().sprite.name);
		string on = Type("tap Sound", "tap Play");
		Assert.Contains("[music] home music", on);
		Assert.Contains("[sound] click", on);
	}

	[Fact]
	public void EscapeOpensExitMenuNoReturnsYesQuits()
	{
		ToGame();
		Assert.Contains("screens: ExitMenu", Type("key Escape"));
		Assert.Contains("screens: StartScreen", Type("tap No"));
		string quit = Type("key Escape", "tap Yes");
		Assert.Contains("[ad] AdMob interstitial destroyed", quit);
		Assert.EndsWith("[quit]\n", quit);
	}

	[Fact]
	public void HowToUseOpensAndEscapeClosesItAfterLevelToo()
	{
		ToGame();
		Assert.Contains("screens: HowToUsePanel", Type("tap HowToUse"));
		Assert.Contains("screens: StartScreen", Type("key Escape"));
		// Opening and leaving a level before HowToUse checks that Escape still closes the panel
		// afterwards.
		Type("tap Play", "tap 0", "tap Back", "tap SelectionHome", "tap HowToUse");
		string closed = Type("key Escape");
		Assert.Contains("screens: StartScreen", closed);
		Assert.DoesNotContain("HowToUsePanel", closed);
	}

	[Fact]
	public void RateMoreAppsAndPrivacyPolicyOpenStorePages()
	{
		ToGame();
		string google = Type("tap Rate", "tap MoreApps", "tap PrivacyPolicy");
		Assert.Contains("[open] https://play.google.com/store/apps/details?id=com.example.blockpuzzle\n", google);
		Assert.Contains("[open] https://play.google.com/store/apps/developer?id=Example+Puzzle+Games\n", google);
		Assert.Contains("[open] https://example.com/privacy-policy\n", google);
		RateMe.instance.Store = RateMe.SelectStore.Amazon_Store;
		string amazon = Type("tap Rate", "tap MoreApps");
		Assert.Contains("[open] http://www.amazon.com/gp/mas/dl/android?p=com.example.blockpuzzle\n", amazon);
		Assert.Contains("[open] http://www.amazon.com/gp/mas/dl/android?p=com.example.blockpuzzle&showAll=1\n", amazon);
	}

	[Fact]
	public void KeySSavesNumberedScreenshots()
	{
		ToGame();
		Assert.Contains("[screenshot] 1.png", Type("key S"));
		Assert.Contains("[screenshot] 2.png", Type("key S"));
		Assert.True(File.Exists(Path.Combine(data, "2.png")));
	}

	[Fact]
	public void NotificationIsSetAtStart()
	{
		// The notification is scheduled during start-up, so the output captured by the Play
		// constructor holds it.
		Assert.Contains("[android] com.myawesomenotifications.AlarmReceiver.setNotification(Block Puzzle, A new puzzle is waiting for you.)", started);
	}

	[Fact]
	public void WithNoAdMobAdAppLovinPreloadsThenShows()
	{
		// The first AdMob id is blanked before the game is entered; afterwards the first restart
		// call prints no ad, and the second shows AppLovin's.
		GameObject.Find("Ads").GetComponent<AdvertisementsManager>().AdMobInterstitialID_1 = "";
		Assert.Contains("[ad] AdMob interstitial", ToGame());
		AdvertisementsManager.instance.ShowGameRestartInterstitial();
		Assert.DoesNotContain("[ad]", Printed());
		AdvertisementsManager.instance.ShowGameRestartInterstitial();
		Assert.Contains("[ad] AppLovin interstitial 2", Printed());
	}

	[Fact]
	public void MouseDragMovesBlockAlongItsAxisAndSnaps()
	{
		ToLevel0();
		// Car1 moves only along y even when the mouse also moves 3 in x: 10.25 plus 5 gives 15.25,
		// which snaps to 14.35, and 14.35 minus 3 gives 11.35, which snaps to 10.25.
		Assert.Contains("Car1 (12.3, 14.35)", Type("mouse Car1 3 5"));
		Assert.Contains("Car1 (12.3, 10.25)", Type("mouse Car1 0 -3"));
		Assert.Contains("Car3 (10.25, 0)", Type("mouse Car3 -3 0"));
	}
}
