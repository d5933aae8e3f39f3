/*
 * On every page load, stores the caller's address, then fills the page's elements with the session
 * count held in application state, three counts from the database and today's Persian date.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using OnlineUser.dal;
using DAL.DALCLASS;

namespace OnlineUser
{
    public partial class home : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            OnlineUserClass visitor = new OnlineUserClass();

            visitor.ip = GetLanIPAddress();
            // The counts below are queried after this visit has been stored.
            visitor.Insert();

            //Getting the current User count
            onlineuser.InnerText = Application["OnlineUsers"].ToString();
            yourip.InnerText = visitor.ip;

            todayonline.InnerText = visitor.selectomnlineuseer().ToString();
            yesterdayonline.InnerText = visitor.yesterdayonline().ToString();
            viweall.InnerText = visitor.viweall().ToString();


            datef.InnerText = datef.InnerText.settime();


        }


        public string GetLanIPAddress()
        {
            // When present, the forwarded header is returned whole, so it may hold several
            // comma-separated addresses. REMOTE_ADDR is used only when the header is missing or
            // empty.
            string ip = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(ip))
            {
                ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            }
            return ip;
        }
    }
}
