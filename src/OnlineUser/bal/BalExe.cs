/*
 * Turns the scalar result of a stored procedure into an int, for calls with or without parameters.
 * Both methods share one SqlCon, whose connection field is replaced by each opencon, so closecon
 * acts on the connection most recently opened through it.
 */
using OnlineUser.bal;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;

namespace OnlineUser.bal
{
    /// <summary>
    /// Runs stored procedures by name through one SqlCon, opening a connection per call and closing
    /// it afterwards, also when the call throws.
    /// </summary>
    public class BalExe
    {
        DataTable dt;
        DataSet ds;
        SqlDataAdapter da;
        SqlCommand com;

        SqlCon con = new SqlCon();

        public int execute(string procname)
        {
            int result = -1;
            da = new SqlDataAdapter();
            da.SelectCommand = new SqlCommand();
            da.SelectCommand.CommandText = procname;
            da.SelectCommand.CommandType = CommandType.StoredProcedure;
            // The connection is opened before the try block, so a failure while opening throws
            // without reaching closecon.
            da.SelectCommand.Connection = con.opencon();
            try
            {
                // ExecuteScalar gives null when no row comes back, which Convert.ToInt32 turns
                // into 0, while a DBNull value makes it throw.
                result = Convert.ToInt32(da.SelectCommand.ExecuteScalar());
            }
            finally
            {
                con.closecon();
            }
            return result;
        }

        public int insert_update(string procname, SqlParameter[] pa)
        {

            da = new SqlDataAdapter();
            da.SelectCommand = new SqlCommand();
            da.SelectCommand.CommandText = procname;
            da.SelectCommand.CommandType = CommandType.StoredProcedure;
            // AddRange attaches the caller's SqlParameter objects to this command, and a
            // SqlParameter can sit in only one collection at a time.
            da.SelectCommand.Parameters.AddRange(pa);
            da.SelectCommand.Connection = con.opencon();
            int result;
            try
            {
                result = Convert.ToInt32(da.SelectCommand.ExecuteScalar());
            }
            finally
            {
                con.closecon();
            }
            return result;
        }


    }
}
