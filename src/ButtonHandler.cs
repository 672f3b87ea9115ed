/*
 * Drives the menu and in-game UI by switching panel GameObjects on and off, mostly through the
 * FadingInOut coroutine, which swaps panels after a short delay and blocks the Escape key
 * meanwhile. Escape presses in Update go to the same handlers the buttons call, chosen by which
 * panel is active. The level being played is kept by name in currentActiveLevel, a "Level" prefix
 * plus a zero-based number, and the next, previous and displayed numbers are derived from that
 * name. Move history lives in GameManager.objectHandlers and is cleared when a level is entered,
 * reset or left.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ButtonHandler : MonoBehaviour
{
	public GameObject StartScreen;
	public GameObject LevelSelectionScreen;
	public GameObject GameLevels;
	public GameObject InGameUI;
	public GameObject ExitMenu;
	public GameObject LevelCompleteScreen;
	public GameObject LevelBackGround;
	public GameObject HowToUsePanel;

	public GameObject spriteBackGround;

	public GameObject labelMoves;
	public GameManager _gameManager;
	public SoundManager soundManager;

	/// <summary>
	/// Name of the level GameObject under GameLevels that is being played, such as "Level3"; null
	/// until a level is first chosen, and nothing here sets it back to null.
	/// </summary>
	private string currentActiveLevel;
	/// <summary>
	/// Counts presses of Next and is set back to 0 whenever it reaches 2.
	/// </summary>
	private int levelsCleared;
	/// <summary>
	/// False while a FadingInOut transition is pending, so Escape cannot start a second transition
	/// in the middle of a fade.
	/// </summary>
	bool clickableBackButton = true;

	void Start()
	{
		// Track 0 is used for the menus; levels use their one-based number, as in OnLevelPress.
		soundManager.ChangeAudio(0);
	}

	void Update()
	{
		// Branch order matters: level selection and start screen come first, and in-game back
		// fires only when a level is known and no overlay (complete screen, exit menu, how-to-use)
		// is open, so Escape over an overlay is handled by that overlay's branch instead of
		// leaving the level.
		if (Input.GetKeyDown(KeyCode.Escape) && clickableBackButton == true)
		{
			if (LevelSelectionScreen.activeSelf == true)
			{
				OnButtonHome();
			}
			else if (StartScreen.activeSelf == true)
			{
				OnExitMenu();
			}
			else if (currentActiveLevel != null &&
				LevelCompleteScreen.activeSelf == false &&
				ExitMenu.activeSelf == false &&
				HowToUsePanel.activeSelf == false)
			{
				OnButtonInGameBack();
			}
			else if (LevelCompleteScreen.activeSelf == true)
			{
				OnButtonHome();
			}
			else if (HowToUsePanel.activeSelf == true)
			{
				OnButtonBackHowToUse();
			}
			else if (ExitMenu.activeSelf == true)
			{
				OnButtonExitNo();
			}
		}
	}

	public void OnButtonPlay()
	{
		SoundManager.instance.PlaySound();
		StartCoroutine(FadingInOut(0.2f, StartScreen, LevelSelectionScreen));
	}

	public void OnButtonHome()
	{
		SoundManager.instance.PlaySound();
		// Resets the current level's boxes and move history before leaving, so the level starts
		// clean next time.
		OnButtonInGameReset();
		StartCoroutine(FadingInOut(0.2f, LevelSelectionScreen, StartScreen, LevelCompleteScreen));
		// InGameUI is hidden at once, while the screens swap only after the fade delay.
		InGameUI.SetActive(false);
	}

	public void OnLevelPress(string levelName)
	{
		SoundManager.instance.PlaySound();
		// After 0.2 s this hides StartScreen and LevelSelectionScreen and shows the chosen level
		// and InGameUI; Find looks only among GameLevels' direct children.
		StartCoroutine(FadingInOut(0.2f, StartScreen, GameLevels.transform.Find(levelName).gameObject, LevelSelectionScreen, InGameUI));
		GameLevels.SetActive(true);
		LevelBackGround.SetActive(true);

		spriteBackGround.SetActive(false);

		currentActiveLevel = levelName;

		//the displayed level number starts from 1
		//which means Level0 is shown as Level1
		string levelNumberText = levelName.Substring(5);

		// Substring(5) strips the five letters of "Level", so "Level7" gives 7, which is shown as
		// "Level: 8" and passed as audio track 8.
		int lvlNumber = int.Parse(levelNumberText);
		int displayLevelNumber = lvlNumber + 1;
		GameManager.instance.LabelLevelName.GetComponent<Text>().text = "Level: " + displayLevelNumber;

		// A new level starts with an empty history, so undo cannot reach moves made in another
		// level.
		GameManager.instance.objectHandlers.Clear();

		SoundManager.instance.ChangeAudio(displayLevelNumber);
	}

	public void OnButtonBack()
	{
		SoundManager.instance.PlaySound();
		StartCoroutine(FadingInOut(0.2f, GameLevels, LevelSelectionScreen, InGameUI));
	}

	public void OnButtonExitYes()
	{
		SoundManager.instance.PlaySound();

		AdvertisementsManager.instance.DestroyInterstitials();
		Application.Quit();
	}

	public void OnButtonExitNo()
	{
		SoundManager.instance.PlaySound();
		StartCoroutine(FadingInOut(0.2f, ExitMenu, StartScreen));
	}

	public void OnButtonSound()
	{
		SoundManager.instance.OnAudioButtonClicked();
	}

	public void OnExitMenu()
	{
		SoundManager.instance.PlaySound();
		StartCoroutine(FadingInOut(0.2f, StartScreen, ExitMenu, LevelBackGround));
	}

	public void OnButtonInGameReset()
	{
		SoundManager.instance.PlaySound();
		if (currentActiveLevel != null)
		{
			// Only direct children of the level are visited, so a DragableObject nested deeper is
			// not reset.
			Transform currentLevelTransform = GameLevels.transform.Find(currentActiveLevel);

			//for dragable objects
			foreach (Transform child in currentLevelTransform)
			{
				if (child.GetComponent<DragableObject>() != null)
				{
					// OnReset puts the box back where it was when its Start ran.
					child.GetComponent<DragableObject>().OnReset();
				}
			}
			//for moves

			GameManager.instance.LabelMoves.GetComponent<Text>().text = "Moves: 0";

			// Clearing the history keeps undo in step with the board that was just reset.
			GameManager.instance.objectHandlers.Clear();
		}
	}

	public void OnButtonInGameUndo()
	{
		SoundManager.instance.PlaySound();
		// With no recorded moves, the button only plays the click sound.
		if (GameManager.instance.objectHandlers.Count > 0)
		{
			// Each entry holds a box and the position it had before that move; the last entry is
			// the most recent move.
			ObjectHandler lastMove = GameManager.instance.objectHandlers[GameManager.instance.objectHandlers.Count - 1] as ObjectHandler;
			lastMove.boxObject.position = lastMove.position;

			GameManager.instance.objectHandlers.RemoveAt(GameManager.instance.objectHandlers.Count - 1);

			// The label shows the remaining history size, so with 3 moves recorded an undo shows
			// "Moves: 2".
			GameManager.instance.LabelMoves.GetComponent<Text>().text = "Moves: " + GameManager.instance.objectHandlers.Count;
		}
	}

	public void OnButtonInGameBack()
	{
		SoundManager.instance.PlaySound();
		// The reset must run while currentActiveLevel still names this level, because it finds the
		// level by that name.
		OnButtonInGameReset();
		StartCoroutine(FadingInOut(0.2f, GameLevels.transform.Find(currentActiveLevel).gameObject, LevelSelectionScreen, InGameUI));
		// Refreshes the lock states on the level buttons, so a level unlocked during play shows as
		// open when the selection screen appears.
		LevelManager.instance.UpdateLevelStars();

		SoundManager.instance.ChangeAudio(0);
	}

	public void OnButtonNext()
	{
		SoundManager.instance.PlaySound();
		levelsCleared++;

		// An interstitial is shown on every second press: press 1 shows none, press 2 shows one
		// and restarts the count.
		if (levelsCleared == 2)
		{
			AdvertisementsManager.instance.ShowGameRestartInterstitial();
			levelsCleared = 0;
		}

		// The finished level is hidden at once; the next one appears only after the fade.
		GameLevels.transform.Find(currentActiveLevel).gameObject.SetActive(false);

		string levelName = currentActiveLevel;
		//to return the next level

		if (levelName != null)
		{
			// "Level3" becomes "Level4".
			levelName = ReturnNextLevel(levelName);
		}

		StartCoroutine(FadingInOut(0.2f, LevelCompleteScreen, GameLevels.transform.Find(levelName).gameObject));
		GameManager.instance.objectHandlers.Clear();

		labelMoves.GetComponent<Text>().text = "Moves: 0";

		// Runs before currentActiveLevel changes, so it resets the boxes of the level just
		// finished, not the next one.
		OnButtonInGameReset();
		currentActiveLevel = levelName;

		// ReturnCurrentLevelInt turns "Level4" into 5, the one-based number that is shown and used
		// as the audio track.
		GameManager.instance.LabelLevelName.GetComponent<Text>().text = "Level: " + ReturnCurrentLevelInt(currentActiveLevel);

		SoundManager.instance.ChangeAudio(ReturnCurrentLevelInt(currentActiveLevel));
	}

	public void OnButtonLevelCompleteReset()
	{
		SoundManager.instance.PlaySound();
		OnButtonInGameReset();
		// null fills the hideExtra slot so that InGameUI can be passed as showExtra.
		StartCoroutine(FadingInOut(0.2f, LevelCompleteScreen, GameLevels.transform.Find(currentActiveLevel).gameObject, null, InGameUI));
	}

	public void OnButtonLevelCompleteBack()
	{
		SoundManager.instance.PlaySound();
		// Unlike Next, this shows the previous level at once, without a fade.
		GameLevels.transform.Find(currentActiveLevel).gameObject.SetActive(false);

		string levelName = currentActiveLevel;

		if (levelName != null)
		{
			// Level0 has no previous level, so going back from it replays it.
			levelName = ReturnPreviousLevel(levelName);
		}

		GameLevels.transform.Find(levelName).gameObject.SetActive(true);
		LevelCompleteScreen.SetActive(false);

		GameManager.instance.objectHandlers.Clear();

		labelMoves.GetComponent<Text>().text = "Moves: 0";

		// As in Next, this resets the level being left, because currentActiveLevel is updated only
		// on the following line.
		OnButtonInGameReset();
		currentActiveLevel = levelName;

		//this part will return the correct level
		//prev button dec 1 form last level
		//next button inc 1 from last level
		GameManager.instance.LabelLevelName.GetComponent<Text>().text = "Level: " + ReturnCurrentLevelInt(currentActiveLevel);

		SoundManager.instance.ChangeAudio(ReturnCurrentLevelInt(currentActiveLevel));
	}

	#region Methods for getting names of next and previous levels.
	/// <summary>
	/// Returns the name one number lower but never below 0: "Level5" gives "Level4", and "Level0"
	/// gives "Level0".
	/// </summary>
	string ReturnPreviousLevel(string currentLevel)
	{
		string levelNumberText = currentLevel.Substring(5);
		int levelNumber = int.Parse(levelNumberText);
		if (levelNumber > 0)
			levelNumber -= 1;
		return "Level" + levelNumber;
	}

	string ReturnNextLevel(string currentLevel)
	{

		string levelNumberText = currentLevel.Substring(5);
		int levelNumber = int.Parse(levelNumberText);
		levelNumber += 1;
		return "Level" + levelNumber;
	}

	/// <summary>
	/// Returns the one-based display number, so "Level5" gives 6.
	/// </summary>
	int ReturnCurrentLevelInt(string currentLevel)
	{
		string levelNumberText = currentLevel.Substring(5);
		int levelNumber = int.Parse(levelNumberText);
		levelNumber += 1;
		return levelNumber;
	}
	#endregion

	/// <summary>
	/// Waits waitTime seconds, then hides hideThis and shows showThis, plus each extra that is not
	/// null; Escape handling stays off for the whole wait.
	/// </summary>
	IEnumerator FadingInOut(float waitTime, GameObject hideThis, GameObject showThis, GameObject hideExtra = null, GameObject showExtra = null)
	{
		clickableBackButton = false;
		yield return new WaitForSeconds(waitTime);

		hideThis.SetActive(false);
		showThis.SetActive(true);
		if (hideExtra != null)
			hideExtra.SetActive(false);
		if (showExtra != null)
			showExtra.SetActive(true);
		clickableBackButton = true;
	}

	public void OnButtonHowToUse()
	{
		SoundManager.instance.PlaySound();
		StartCoroutine(FadingInOut(0.2f, StartScreen, HowToUsePanel, LevelBackGround));

	}

	public void OnButtonBackHowToUse()
	{
		SoundManager.instance.PlaySound();
		StartCoroutine(FadingInOut(0.2f, HowToUsePanel, StartScreen, LevelBackGround));

	}
}
