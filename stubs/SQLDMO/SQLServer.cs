// Stand-in for SQLDMO (COM SQL Distributed Management Objects): SQLServer/_SQLServer, a connection to
// one SQL Server instance kept through SqlClient.
using System.Data.SqlClient;

namespace SQLDMO
{
    /// <summary>
    /// The server object's interface, as the interop assembly names it.
    /// </summary>
    public interface _SQLServer
    {
        bool LoginSecure { get; set; }

        void Connect(object ServerName, object Login, object Password);

        void DisConnect();
    }

    /// <summary>
    /// A connection to a SQL Server instance ("(local)\NR2007", a login and a password, or
    /// Windows authentication when LoginSecure is set).
    /// </summary>
    public class SQLServer : _SQLServer
    {
        internal SqlConnection Connection { get; private set; }

        public bool LoginSecure { get; set; }

        public void Connect(object ServerName, object Login, object Password)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = (string)ServerName, InitialCatalog = "master" };
            if (LoginSecure)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = (string)Login;
                builder.Password = (string)Password;
            }

            Connection = new SqlConnection(builder.ConnectionString);
            Connection.Open();
        }

        public void DisConnect()
        {
            if (Connection != null)
            {
                Connection.Close();
                Connection = null;
            }
        }
    }
}
