// Stand-in for the device's local notifications: it keeps and prints the pending reminders.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell, Message, Star }

    public static class NotificationManager
    {
        public static readonly List<(TimeSpan delay, string title, string message)> Pending = new List<(TimeSpan, string, string)>();

        /// <summary>
        /// The icon and its colour are ignored, and nothing appears on a device: the reminder only
        /// joins Pending.
        /// </summary>
        public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            Pending.Add((delay, title, message));
            Console.WriteLine($"[notification in {delay.TotalDays} days] {title}: {message}");
            return Pending.Count;
        }

        public static void CancelAll()
        {
            Pending.Clear();
            Console.WriteLine("[notifications] cancelled");
        }
    }
}
