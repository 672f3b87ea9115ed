using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SimpleHideSplash : MonoBehaviour {

    public Image overlay;           //Images and Canvases used
    public GameObject loading;
    public GameObject startButton;

    // Use this for initialization
    void Start () 
    {
        // Starts transparent so CrossFadeAlpha can fade it in over the splash.
        overlay.canvasRenderer.SetAlpha(0f);    //at start, the overlay becomes transparent
        StartCoroutine(HideMe());               //We hide the splash screen in a coroutine
    }
	
	/// <summary>
	/// Timeline: 2.5 s splash, 0.5 s fade to opaque, 3 s loading indicator, then the start button,
	/// about 6 s in all.
	/// </summary>
	public IEnumerator HideMe()                 //this function does the job
    {
        yield return new WaitForSeconds(2.5f);
        overlay.CrossFadeAlpha(1, 0.5f, false); //we use the image's 'CrossFadeAlpha()' method to fade out the splash screen
        yield return new WaitForSeconds(0.5f);  //screen fades out in 0.5 seconds.
        loading.SetActive(true);
        yield return new WaitForSeconds(3f);
        loading.SetActive(false);
        startButton.SetActive(true);
    }

    public void OnStartButtonClicked()
    {
        AdvertisementsManager.instance.ShowSplashInterstitial();
        // The ad call does not block, and scene index 1 loads whether or not an ad showed.
        SceneManager.LoadScene(1);
    }
}
