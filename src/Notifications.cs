/*
 * Schedules four local reminders when the object wakes, on Friday, Saturday, Sunday and Wednesday
 * at 17:00, with ids 0 to 3 and the same fixed texts.
 */
using System;
using UnityEngine;

public class Notifications : MIVEFEN.Notifications.Internal.NotificationsBase<Notifications> 
{
    private static readonly string defaultStatus = "Race Now!";

	private static readonly string defaultTitle = "We haven't seen you for a while.";

    private static readonly string defaultMessage = "Hit the road and become the fastest driver ever!";

    private static readonly int targetHour = 17;

	void Awake()
	{
        Set();
	}

    void Init()
    {
        InitInternal();
    }

    public void Set()
    {
        Init();
        CreateNotificationNextWeekday(DayOfWeek.Friday, targetHour, 0);
        CreateNotificationNextWeekday(DayOfWeek.Saturday, targetHour, 1);
        CreateNotificationNextWeekday(DayOfWeek.Sunday, targetHour, 2);
        CreateNotificationNextWeekday(DayOfWeek.Wednesday, targetHour, 3);                
	}

    void CreateNotificationNextWeekday(DayOfWeek day, int hour, int id = 0)
    {
        var notificationTime = Notifications.NearestDay(day, hour);

        // A slot less than four hours ahead, or already past today, moves a week on; e.g. on
        // Friday at 14:00 the Friday slot is 3 hours away and goes to next Friday.
        if ((notificationTime - DateTime.Now).TotalHours < 4)
        {
            notificationTime = notificationTime.AddDays(7);
        }
        
        SetNotification(new Notification(id, "notif_icon_id|notif_id", notificationTime, 0, defaultStatus, defaultTitle, defaultMessage));
    }

	static DateTime NearestDay(DayOfWeek dayOfWeek, int hour)
	{
		DateTime date = DateTime.Now;
		// Gives the days until the target weekday, from 0 to 6: Thursday (4) to Friday (5) gives
		// 1, and the same weekday gives 0, which means today.
		int distance = ((int)(dayOfWeek - date.DayOfWeek) + 7) % 7;
		DateTime resDate = date.AddDays(distance);
		return new DateTime(resDate.Year,resDate.Month,resDate.Day,hour,0,0);
	}
}
