using UnityEngine;

/// <summary>
/// Opens store pages. instance is set in Awake, so other scripts can use it from their Start.
/// </summary>
public class RateMe : MonoBehaviour {

    public enum SelectStore
    {
        // You can select the store here
        Google_Play,
        Amazon_Store,
        App_Store //not supported
    };

    private string bundleIdentifier; //bundle identifier in the android manifest
    private string emailSubject;

    //set here the channel name for the more apps page
    private string channelName;

    //singleton
    public static RateMe instance;

    //put here your app privacy policy
    public string privacyPolicy;

    // You can select the Store here 
    public SelectStore Store;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        //get the bundle identifier on start, you need it to redirect the user to your listing
        bundleIdentifier = Application.identifier;

        //get the channel name on start, now the channel name is set on edit panel
        channelName = Application.companyName;
    }

    // 1- Redirect the user to the app rate page
    public void OnButton_Rate()
    {
        // With App_Store selected, neither rate nor more-apps opens anything.
        if (Store == SelectStore.Google_Play)
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + bundleIdentifier);
        else if (Store == SelectStore.Amazon_Store)
            Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + bundleIdentifier);
    }

    // 2- Redirect the user to your more apps page
    public void OnButton_MoreApps()
    {
        //some names have white spaces in packages
        channelName = channelName.Replace(" ", "+");

        // Spaces in the company name become "+" for the query string. The field itself is changed,
        // so repeated calls give the same result.
        if (Store == SelectStore.Google_Play)
            Application.OpenURL("https://play.google.com/store/apps/developer?id=" + channelName);
        else if (Store == SelectStore.Amazon_Store)
            Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + bundleIdentifier + "&showAll=1");
    }

    // 3- Redirect the user privacy policy page
    public void PrivacyPolicy()
    {
        // Opens privacyPolicy exactly as set in the inspector.
        Application.OpenURL(privacyPolicy);
    }

}
