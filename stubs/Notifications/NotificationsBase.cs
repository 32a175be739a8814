// Stand-in for the device's local notifications plug-in: keeps the scheduled notifications and prints them.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace MIVEFEN.Notifications.Internal
{
    public class NotificationsBase<T> : MonoBehaviour
    {
        /// <summary>What the device has scheduled.</summary>
        private static readonly List<Notification> scheduled = new List<Notification>();

        /// <summary>Cancels every scheduled notification.</summary>
        protected void InitInternal()
        {
            Debug.Log("Notifications: cancelled " + scheduled.Count);
            scheduled.Clear();
        }

        /// <summary>Schedules the notification; one already scheduled with the same id is replaced.</summary>
        protected void SetNotification(Notification notification)
        {
            scheduled.RemoveAll(n => n.Id == notification.Id);
            scheduled.Add(notification);
            Debug.Log("Notification " + notification.Id + " at "
                + notification.Time.ToString("yyyy-MM-dd HH:mm ddd", CultureInfo.InvariantCulture) + ": " + notification.Title);
        }

        public class Notification
        {
            public Notification(int id, string icon, DateTime time, int number, string status, string title, string message)
            {
                Id = id;
                Icon = icon;
                Time = time;
                Number = number;
                Status = status;
                Title = title;
                Message = message;
            }

            public int Id { get; private set; }
            public string Icon { get; private set; }
            public DateTime Time { get; private set; }
            public int Number { get; private set; }
            public string Status { get; private set; }
            public string Title { get; private set; }
            public string Message { get; private set; }
        }
    }
}
