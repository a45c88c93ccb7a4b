/*
 * Both execute methods build their command with CreateCommand on a new connection made from the
 * given string, run it, and dispose the command and the connection before returning. GetConnSting
 * supplies that string from the application's configuration.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL
{
    /// <summary>
    /// Runs SQL through System.Data.SqlClient against the database named by the host program's
    /// connection string "SqlConnString".
    /// </summary>
    public static class SqlHelper
    {
        public static string GetConnSting()
        {
            // When no entry of that name exists the indexer returns null, so this line throws
            // NullReferenceException.
            return ConfigurationManager.ConnectionStrings["SqlConnString"].ConnectionString;
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = CreateCommand(conn, commandType, commandText, commandParameters))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                // Fill opens and closes the connection itself, which is why no Open call comes
                // first; each result set of the command becomes one table of the DataSet.
                da.Fill(ds);
                return ds;
            }
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = CreateCommand(conn, commandType, commandText, commandParameters))
            {
                // ExecuteNonQuery needs an open connection, unlike Fill; it returns the rows
                // affected, or -1 when the statement reports no row count.
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        private static SqlCommand CreateCommand(SqlConnection conn, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand(commandText, conn);
            cmd.CommandType = commandType;
            if (commandParameters != null)
            {
                cmd.Parameters.AddRange(commandParameters);
            }
            return cmd;
        }
    }
}
