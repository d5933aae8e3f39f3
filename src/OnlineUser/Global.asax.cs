using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace OnlineUser
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // Starts at zero on every application start, so the live count does not survive a
            // restart.
            Application["OnlineUsers"] = 0;
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // Code that runs when a new session is started

            Application.Lock();
            // Lock keeps concurrent session starts from losing an increment.
            Application["OnlineUsers"] = (int)Application["OnlineUsers"] + 1;
            Application.UnLock();
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
        }


        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            // Code that runs if a request is authenticated by ASP.NET security

        }

        protected void Application_Error(object sender, EventArgs e)
        {
            // Code that runs when an unhandled error occurs

        }

        protected void Session_End(object sender, EventArgs e)
        {
            // Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.

            Application.Lock();
            // Only runs under InProc session state, as the note says; otherwise the count only
            // grows. Sessions cut off by a restart never decrement, but the restart also resets
            // the count.
            Application["OnlineUsers"] = (int)Application["OnlineUsers"] - 1;
            Application.UnLock();
        }

        protected void Application_End(object sender, EventArgs e)
        {
            //  Code that runs on application shutdown

        }

    }
}
