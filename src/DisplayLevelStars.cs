/*
 * Sets a level button's three star images from the saved star rating each time the button is
 * enabled, and disables the button and hides its stars while its lock is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayLevelStars : MonoBehaviour
{
	float levelStars;

	public Sprite stars;
	public Sprite stars_bg;

	void OnEnable()
	{
		DisplayStars();
		HandleIsInteractable();
	}

	void DisplayStars()
	{
		Image star1, star2, star3;
		star1 = transform.Find("Stars").Find("Star1").GetComponent<Image>();
		star2 = transform.Find("Stars").Find("Star2").GetComponent<Image>();
		star3 = transform.Find("Stars").Find("Star3").GetComponent<Image>();

		// The button's own name is parsed as the level index, so a button named "3" reads the key
		// GameManager writes for level 3; a missing key reads as 0.
		levelStars = PlayerPrefs.GetInt("TAG_UNBLOCKCAR_LEVELMOVES_FOR" + int.Parse(transform.name));

		// Without a saved rating the sprites are left unchanged; a saved value other than 3 or 2
		// shows one star.
		if (PlayerPrefs.HasKey("TAG_UNBLOCKCAR_LEVELMOVES_FOR" + int.Parse(transform.name)))
		{
			//with all correct moves
			//which stands for 3 stars in the name of the level
			if (levelStars == 3)
			{
				star1.overrideSprite = stars;
				star2.overrideSprite = stars;
				star3.overrideSprite = stars;
			}

			else if (levelStars == 2)
			{
				star1.overrideSprite = stars;
				star2.overrideSprite = stars;
				star3.overrideSprite = stars_bg;
			}
			else
			{
				star1.overrideSprite = stars;
				star2.overrideSprite = stars_bg;
				star3.overrideSprite = stars_bg;
			}


		}
		PlayerPrefs.Save();

	}

	void HandleIsInteractable()
	{
		// LevelManager sets the lock's visibility, and this copies that unlock state onto the
		// button.
		if (transform.Find("Lock").gameObject.activeSelf)
		{
			GetComponent<Button>().enabled = false;
			transform.Find("Stars").gameObject.SetActive(false);
		}
		else
		{
			GetComponent<Button>().enabled = true;
			transform.Find("Stars").gameObject.SetActive(true);
		}
	}
}
