/*
 * Creates and opens a connection to the OnlineUser database on the local default SQL Server
 * instance with Windows authentication, and closes it on request.
 */
using OnlineUser.bal;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;


namespace OnlineUser.bal
{
    public class SqlCon
    {
        public SqlConnection con = null;
        public SqlConnection opencon()
        {
            con = new SqlConnection("Data Source=.;Initial Catalog=OnlineUser;Integrated Security=True");
            con.Open();
            return con;
        }
        public void closecon()
        {
            // The null check covers closecon called before any opencon, and the state check makes
            // repeated calls do nothing.
            if (con != null)
            {
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
        }
    }
}
