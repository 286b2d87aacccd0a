// Stand-in for the OneSignal SDK (a push service): EndInit prints the app id.
using UnityEngine;

public class OneSignal
{
    public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public static OSInFocusDisplayOption inFocusDisplayType;

    string appId;

    // Returns the builder that EndInit finishes.
    public static OneSignal StartInit(string appId) { return new OneSignal { appId = appId }; }

    public OneSignal HandleNotificationOpened(NotificationOpened handler) { return this; }

    public void EndInit() { Debug.Log("OneSignal started for app " + appId); }
}

public class OSNotificationOpenedResult { }
