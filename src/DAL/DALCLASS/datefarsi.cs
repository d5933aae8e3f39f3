using System;
using System.Linq;
using System.Text;

namespace DAL.DALCLASS
{
    public static class datefarsi
    {
        /// <summary>
        /// The receiver string is ignored; the result is always today's date as year/month/day
        /// without zero padding, e.g. 1402/7/5.
        /// </summary>
        public static String settime(this String st)
        {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            String s = "";
            // DateTime.Now is read three times, so a call across midnight can mix parts of two
            // days.
            sb.Append(pc.GetYear(DateTime.Now));
            sb.Append("/");
            sb.Append(pc.GetMonth(DateTime.Now));
            sb.Append("/");
            sb.Append(pc.GetDayOfMonth(DateTime.Now));
            s = sb.ToString();

            return s;
        }
    }
}
