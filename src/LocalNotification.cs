/*
 * At start, keeps the screen awake and calls a static Java method, passing the game name and
 * description text.
 */
using UnityEngine;

public class LocalNotification : MonoBehaviour
{
    public string gameName;
    public string descriptionText;

    private int i;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        AndroidJavaObject javaObj = new AndroidJavaObject("com.myawesomenotifications.AlarmReceiver");
        javaObj.CallStatic("setNotification", new object[] { gameName, descriptionText });
    }
}
