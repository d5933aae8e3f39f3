using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using OnlineUser.bal;
using Xunit;

// Runs against the SQL Server stand-in that ./test.sh starts, which fails a procedure it lacks.
public class BalExeTests
{
    [Fact]
    public void AFailingProcedureStillClosesTheConnection()
    {
        BalExe bal = new BalExe();
        SqlCon con = (SqlCon)typeof(BalExe).GetField("con", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bal);
        Assert.Throws<SqlException>(() => bal.execute("nosuchprocedure"));
        Assert.Equal(ConnectionState.Closed, con.con.State);
        Assert.Throws<SqlException>(() => bal.insert_update("nosuchprocedure", new SqlParameter[] { new SqlParameter("@ip", "192.0.2.1") }));
        Assert.Equal(ConnectionState.Closed, con.con.State);
    }
}
