namespace OnlineUser
{
    public partial class home
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl onlineuser;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl datef;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl yourip;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl todayonline;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl yesterdayonline;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl viweall;
    }
}
