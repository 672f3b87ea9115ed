/*
 * Stores a sound on/off setting in PlayerPrefs under "SoundSettings", with 1 for on and 0 for off.
 * It copies that setting onto both audio sources and the button sprite, and chooses the music clip
 * for each level. Start creates the key with a default of 1 before UpdateSoundButton reads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {

    public static SoundManager instance;

    public AudioSource musicSource;
    public AudioSource soundSource;
    
    public GameObject soundButton;
    public Sprite soundOn;
    public Sprite soundOff;

    public AudioClip click;

    public AudioClip homeMusic;
    public AudioClip gameMusic1;
    public AudioClip gameMusic2;
    public AudioClip gameMusic3;
    public AudioClip gameMusic4;

    // Use this for initialization
    void Start ()
    {
        instance = this;

        if (!PlayerPrefs.HasKey("SoundSettings"))
            PlayerPrefs.SetInt("SoundSettings", 1);
        UpdateSoundButton();
    }
	
    public void OnAudioButtonClicked()
    {
        // The toggle decides from soundSource.enabled rather than the stored value, and both
        // sources and the preference are changed together so they stay in step.
        if(soundSource.enabled == true)
        {
            PlayerPrefs.SetInt("SoundSettings", 0);
            musicSource.enabled = false;
            soundSource.enabled = false;
            soundButton.GetComponent<Image>().sprite = soundOff;
        }
        else
        {
            PlayerPrefs.SetInt("SoundSettings", 1); 
            musicSource.enabled = true;
            soundSource.enabled = true;
            soundButton.GetComponent<Image>().sprite = soundOn;
        }
    }

    public void UpdateSoundButton()
    {
        // Any stored value other than 1 counts as off.
        if (PlayerPrefs.GetInt("SoundSettings") == 1)
        {
            musicSource.enabled = true;
            soundSource.enabled = true;
            soundButton.GetComponent<Image>().sprite = soundOn;
        }
        else
        {
            musicSource.enabled = false;
            soundSource.enabled = false;
            soundButton.GetComponent<Image>().sprite = soundOff;
        }
    }

    /// <summary>
    /// Level 0 gets the home music, and the other levels cycle through four tracks: 5 % 4 = 1
    /// selects gameMusic1, and 8 % 4 = 0 selects gameMusic4. A negative level gives a negative
    /// remainder, such as -1, which matches no branch, so the current clip plays again.
    /// </summary>
    public void ChangeAudio(int levelNumber)
    {
        if (levelNumber == 0)
        {
            musicSource.clip = homeMusic;
        }
        else if (levelNumber % 4 == 1)
        {
            musicSource.clip = gameMusic1;
        }
        else if(levelNumber % 4 == 2)
        {
            musicSource.clip = gameMusic2;
        }
        else if (levelNumber % 4 == 3)
        {
            musicSource.clip = gameMusic3;
        }
        else if (levelNumber % 4 == 0 && levelNumber != 0)
        {
            musicSource.clip = gameMusic4;
        }

        musicSource.Play();
    }

    public void PlaySound()
    {
        // The click plays only when the stored setting is 1.
        if(PlayerPrefs.GetInt("SoundSettings") == 1)
            soundSource.PlayOneShot(click);
    }
}
