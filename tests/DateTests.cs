/*
 * Checks that the settime extension, called on any string, returns today's Persian calendar date,
 * building the expected text independently.
 */
using System;
using System.Globalization;
using DAL.DALCLASS;
using Xunit;

public class DateTests
{
    public static string PersianToday()
    {
        PersianCalendar pc = new PersianCalendar();
        DateTime now = DateTime.Now;
        // Plain concatenation leaves single-digit months and days without a leading zero.
        return pc.GetYear(now) + "/" + pc.GetMonth(now) + "/" + pc.GetDayOfMonth(now);
    }

    [Fact]
    public void SettimeGivesTodayInPersianCalendarWithoutPadding()
    {
        Assert.Equal(PersianToday(), "anything".settime());
    }
}
