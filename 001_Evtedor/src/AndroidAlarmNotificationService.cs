/*
 * Wraps a native Android notification class so the game can schedule, cancel and list alarm
 * notifications. Every call makes a short-lived handle to that Java class and invokes one of its
 * static methods by name.
 */
using UnityEngine;

public class AndroidAlarmNotificationService
{
    const string SERVICES_CLASS = "com.elravan.LocalNotifications.LocalNotification";

    static AndroidAlarmNotificationService mInstance;

    public AndroidAlarmNotificationService() { }

    /// <summary>
    /// Lazily creates one shared instance on first access; the check has no locking.
    /// </summary>
    public static AndroidAlarmNotificationService Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new AndroidAlarmNotificationService();
            }

            return mInstance;
        }
    }


    public bool ScheduleNotification(string id, string ticker, string title, string subTitle, long timeDelay, long timeInterval, long removeDelay)
    {
        // In the Unity editor there is no Java runtime, so the call returns false without touching
        // native code.
        if (Application.isEditor) return false;
        // The using block disposes the Java class handle after the call returns.
        using (var cls_Services = new AndroidJavaClass(SERVICES_CLASS))
        {
            return cls_Services.CallStatic<bool>("ScheduleNotification", id, ticker, title, subTitle, timeDelay, timeInterval, removeDelay);
        }
    }

    public bool CancelAlarm(string notificationId)
    {
        if (Application.isEditor) return false;
        using (var cls_Services = new AndroidJavaClass(SERVICES_CLASS))
        {
            return cls_Services.CallStatic<bool>("CancelAlarm", notificationId);
        }
    }

    public bool CancelAllAlarms()
    {
        if (Application.isEditor) return false;
        using (var cls_Services = new AndroidJavaClass(SERVICES_CLASS))
        {
            return cls_Services.CallStatic<bool>("CancelAllAlarms");
        }
    }

    public string[] GetActiveNotifications()
    {
        // In the editor this returns an empty array rather than null.
        if (Application.isEditor) return new string[] { };
        using (var cls_Services = new AndroidJavaClass(SERVICES_CLASS))
        {
            return cls_Services.CallStatic<string[]>("GetActiveNotifications");
        }
    }

    public void ClearOutdatedNotifications()
    {
    }
}
