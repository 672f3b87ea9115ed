/*
 * Keeps the shared move history as a list of ObjectHandler records, each holding a block and the
 * position it had before a move, and shows its size on the moves label. When a level is completed,
 * it grades the move count against that level's best into one to three stars and shows the
 * matching stars and labels. It saves the rating to PlayerPrefs only if it beats the rating
 * already stored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ObjectHandler
{
	public Transform boxObject;
	public Vector3 position;

	public ObjectHandler(Transform obj, Vector3 pos)
	{
		boxObject = obj;
		position = pos;
	}

	public ObjectHandler(ObjectHandler obj)
	{
		boxObject = obj.boxObject;
		position = obj.position;
	}

	public ObjectHandler getboxObject()
	{
		return this;
	}
}

public class GameManager : MonoBehaviour
{
	public static bool soundFx = true;
	public static GameManager instance;
	public bool firstLevelPassed;

	public delegate void ResetGameLevel();
	/// <summary>
	/// Best move counts indexed by zero-based level number, read by OnLevelComplete.
	/// </summary>
	public static int[] bestMove = {
		3, 5, 14, 12, 5, 11, 14, 15, 15, 17, 17,
		17, 17, 15, 19, 14, 16, 17, 16, 16, 25, 25, 25, 25
	};
	int thisLevelStar;

	public Transform[] levels;
	public GameObject nextButton;
	public GameObject[] stars;
	public GameObject[] labels;

	public GameObject LabelMoves;
	public GameObject LabelLevelName;

	/// <summary>
	/// Holds ObjectHandler entries; its Count is the move count shown in the UI, and undo in
	/// ButtonHandler removes entries from its end.
	/// </summary>
	public IList objectHandlers = new ArrayList();

	// Use this for initialization
	void Awake()
	{
		// Set in Awake so other components can use it from their Start onward.
		instance = this;
	}

	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void OnLevelComplete(int currentLoadedLevel)
	{
		//if the level is complete
		//then check the levels
		//if the level is greater
		//then currentloadedlevel
		//show the next button in the UI
		//else
		//hide
		if (levels.Length - 1 <= currentLoadedLevel)
		{
			// The Next button is hidden on the last entry of levels.
			nextButton.SetActive(false);
		}
		else
		{
			nextButton.SetActive(true);
		}

		// With bestMove 3 for level 0, up to 4 moves give three stars, 5 or 6 give two, and 7 or
		// more give one.
		if (objectHandlers.Count <= bestMove[currentLoadedLevel] + 1)
		{
			thisLevelStar = 3;

			stars[0].SetActive(true);
			stars[1].SetActive(true);
			stars[2].SetActive(true);

			labels[0].SetActive(false);
			labels[1].SetActive(false);
			labels[2].SetActive(true);

		}
		else if (objectHandlers.Count <= bestMove[currentLoadedLevel] + 3)
		{
			thisLevelStar = 2;

			stars[0].SetActive(true);
			stars[1].SetActive(true);
			stars[2].SetActive(false);

			labels[0].SetActive(false);
			labels[1].SetActive(true);
			labels[2].SetActive(false);

		}
		else
		{
			thisLevelStar = 1;

			stars[0].SetActive(true);
			stars[1].SetActive(false);
			stars[2].SetActive(false);

			labels[0].SetActive(true);
			labels[1].SetActive(false);
			labels[2].SetActive(false);
		}

		// These are the same keys that DisplayLevelStars reads.
		if (PlayerPrefs.HasKey("TAG_UNBLOCKCAR_LEVELMOVES_FOR" + currentLoadedLevel))
		{
			int savedStars = PlayerPrefs.
				GetInt("TAG_UNBLOCKCAR_LEVELMOVES_FOR" + currentLoadedLevel);

			if (thisLevelStar > savedStars)
			{
				// A worse replay never lowers the saved rating.
				PlayerPrefs.SetInt("TAG_UNBLOCKCAR_LEVELMOVES_FOR" + currentLoadedLevel, thisLevelStar);
			}
		}

		else
		{
			PlayerPrefs.SetInt("TAG_UNBLOCKCAR_LEVELMOVES_FOR" + currentLoadedLevel, thisLevelStar);
		}

		PlayerPrefs.Save();
	}

	public void ObjectMotionCapture(Transform currTransform, Vector3 pos)
	{
		objectHandlers.Add(new ObjectHandler(currTransform, pos));

		//moves
		LabelMoves.GetComponent<Text>().text = "Moves: " + objectHandlers.Count;
	}

	public int GetCurrentLevelMoves()
	{
		// One less than the number of recorded moves.
		return (objectHandlers.Count - 1);
	}
}
