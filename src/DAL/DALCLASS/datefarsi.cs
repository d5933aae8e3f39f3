/*
 * Builds today's Persian-calendar date as a year/month/day string. The receiver string is not
 * read.
 */
using System;
using System.Linq;
using System.Text;

namespace DAL.DALCLASS
{
    public static class datefarsi
    {
        public static String settime(this String st)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // DateTime.Now is read once, so year, month and day all come from the same instant,
            // even across midnight.
            DateTime now = DateTime.Now;
            sb.Append(pc.GetYear(now));
            sb.Append("/");
            sb.Append(pc.GetMonth(now));
            sb.Append("/");
            sb.Append(pc.GetDayOfMonth(now));

            return sb.ToString();
        }
    }
}
