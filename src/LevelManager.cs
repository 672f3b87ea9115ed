/*
 * Tracks level unlocking through PlayerPrefs: "LevelCompleted" holds the highest completed level
 * index, and "FirstLevelPassed" marks that level 0 was finished. Level buttons up to one past the
 * stored index have their locks hidden, but level 1 stays locked until level 0 is passed.
 * Completing a level updates these keys, passes grading to GameManager and fades from the level to
 * the complete screen.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour
{
	public static LevelManager instance;
	public GameObject[] Levels;
	public int LevelCompleted;
	public GameObject _camera;

	string levelName;
	string levelNumberText;

	int LevelCompletedPlayerPrefs;

	public GameObject levelCompleteScreen;
	public GameObject gameLevels;

	// Use this for initialization
	void Start()
	{
		instance = this;
	}

	void OnEnable()
	{
		LevelCompletedPlayerPrefs = PlayerPrefs.GetInt("LevelCompleted");
		// A missing key reads as 0, so on a fresh install buttons 0 and 1 are unlocked; with a
		// stored 4, buttons 0 to 5 are.
		for (int i = 0; i < LevelCompletedPlayerPrefs + 2 && i < Levels.Length; i++)
		{
			Levels[i].transform.Find("Lock").gameObject.SetActive(false);
			Levels[i].transform.Find("Text").gameObject.SetActive(true);
		}
		// Locks level 1 again on a fresh install, since the loop above opens it when the stored
		// value is 0; this needs at least two entries in Levels.
		if (PlayerPrefs.GetInt("FirstLevelPassed") != 1)
		{
			Levels[1].transform.Find("Lock").gameObject.SetActive(true);
			Levels[1].transform.Find("Text").gameObject.SetActive(false);
		}
	}

	//on level complete
	//unlock the next level
	//only if the level completed is equal to latest level completed

	public void OnNewLevelComplete(string LevelCompletedName)
	{
		levelName = LevelCompletedName;
		levelNumberText = levelName.Substring(5);
		LevelCompleted = int.Parse(levelNumberText);
		if (LevelCompleted == 0) 
		{
			PlayerPrefs.SetInt("FirstLevelPassed", 1);
		}
		PlayerPrefs.Save(); // to save the level passed data

		// The stored value only rises, so replaying an earlier level leaves it and the locks
		// unchanged.
		if (LevelCompleted < Levels.Length && LevelCompleted >= PlayerPrefs.GetInt("LevelCompleted"))
		{
			PlayerPrefs.SetInt("LevelCompleted", LevelCompleted);
			if (LevelCompleted + 1 < Levels.Length)
			{
				// Unlocks the next button right away, without waiting for OnEnable or
				// UpdateLevelStars.
				Levels[LevelCompleted + 1].transform.Find("Lock").gameObject.SetActive(false);
				Levels[LevelCompleted + 1].transform.Find("Text").gameObject.SetActive(true);
			}
			PlayerPrefs.Save();
		}

		// Grading runs before the fade, so the stars and Next button are set while the complete
		// screen is still hidden.
		GameManager.instance.OnLevelComplete(LevelCompleted);
		StartCoroutine(FadingInOut(0.1f, gameLevels.transform.Find(LevelCompletedName).gameObject, levelCompleteScreen));
	}

	public void UpdateLevelStars()
	{
		// Same unlock pass as OnEnable, so the buttons can be refreshed without re-enabling this
		// object.
		LevelCompletedPlayerPrefs = PlayerPrefs.GetInt("LevelCompleted");
		for (int i = 0; i < LevelCompletedPlayerPrefs + 2 && i < Levels.Length; i++)
		{
			Levels[i].transform.Find("Lock").gameObject.SetActive(false);
			Levels[i].transform.Find("Text").gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt("FirstLevelPassed") != 1)
		{
			Levels[1].transform.Find("Lock").gameObject.SetActive(true);
			Levels[1].transform.Find("Text").gameObject.SetActive(false);
		}
	}

	IEnumerator FadingInOut(float waitTime, GameObject hideThis, GameObject showThis)
	{
		yield return new WaitForSeconds(waitTime);
		hideThis.SetActive(false);
		showThis.SetActive(true);
	}
}
