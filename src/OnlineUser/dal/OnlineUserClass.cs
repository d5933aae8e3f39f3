/*
 * Records a visitor's IP address and reads visit counts, each by calling a stored procedure
 * through one BalExe and returning the int it yields.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using OnlineUser.bal;

namespace OnlineUser.dal
{
    public class OnlineUserClass
    {
        BalExe bal = new BalExe();

        private string _ip;
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }


        public int Insert()
        {
            // Insert reads the ip property, so ip must be set before the call, and the procedure's
            // scalar result is returned.
            SqlParameter[] pa =
            {
              new SqlParameter("@ip", ip)
            };

            return bal.insert_update("onlineuser", pa);
        }

        public int selectomnlineuseer()
        {
            return bal.execute("selectomnlineuseer");
        }

        public int yesterdayonline()
        {
            return bal.execute("yesterdayonline");
        }

        public int viweall()
        {
            return bal.execute("viweall");
        }
    }
}
