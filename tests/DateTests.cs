using System;
using System.Globalization;
using DAL.DALCLASS;
using Xunit;

public class DateTests
{
    public static string PersianToday()
    {
        PersianCalendar pc = new PersianCalendar();
        return pc.GetYear(DateTime.Now) + "/" + pc.GetMonth(DateTime.Now) + "/" + pc.GetDayOfMonth(DateTime.Now);
    }

    [Fact]
    public void SettimeGivesTodayInPersianCalendarWithoutPadding()
    {
        Assert.Equal(PersianToday(), "anything".settime());
    }
}
