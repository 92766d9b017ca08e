/*
 * Keeps reminder notifications pending only while the app is in the background: pausing or
 * quitting cancels all pending notifications and schedules reminders at 2, 7 and 15 days, while
 * regaining focus cancels them. DontDestroyOnLoad keeps the object across scene loads so these
 * callbacks keep firing.
 */
using UnityEngine;
using System;
using Assets.SimpleAndroidNotifications;

public class LocalNotificationsScript : MonoBehaviour {

	void Awake(){
		RegisterForLocalNotifications();
		DontDestroyOnLoad(gameObject);
	}

	void OnApplicationPause(bool paused){
		if(paused){
			// Cancelling first stops repeated pauses from stacking duplicate reminders.
			ClearLocalNotifications();
			ScheduleLocalNotifications();
		}
	}

	void OnApplicationQuit(){
		ClearLocalNotifications();
		ScheduleLocalNotifications();
	}

	void OnApplicationFocus(bool focus){
		if(focus){
			ClearLocalNotifications();
		}
	}

    private void RegisterForLocalNotifications() { Debug.Log("LocalNotificationsScript - RegisterForLocalNotifications()"); }
	private void ScheduleLocalNotifications(){		
		Debug.Log("LocalNotificationsScript - ScheduleLocalNotifications()");
        // Each reminder uses the same localized title, description, colour and icon.
        NotificationManager.SendWithAppIcon(TimeSpan.FromDays(2), Localization.Get("LOCAL_NOTIFICATION_TITLE"), Localization.Get("LOCAL_NOTIFICATION_DESCRIPTION"), new Color(0, 0.6f, 1), NotificationIcon.Message);
		NotificationManager.SendWithAppIcon(TimeSpan.FromDays(7), Localization.Get("LOCAL_NOTIFICATION_TITLE"), Localization.Get("LOCAL_NOTIFICATION_DESCRIPTION"), new Color(0, 0.6f, 1), NotificationIcon.Message);
		NotificationManager.SendWithAppIcon(TimeSpan.FromDays(15), Localization.Get("LOCAL_NOTIFICATION_TITLE"), Localization.Get("LOCAL_NOTIFICATION_DESCRIPTION"), new Color(0, 0.6f, 1), NotificationIcon.Message);
    } private void ClearLocalNotifications(){ Debug.Log("LocalNotificationsScript - ClearLocalNotifications()"); NotificationManager.CancelAll(); }
}
