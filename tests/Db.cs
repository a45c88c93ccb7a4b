using System;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.DAL;

namespace MESClassLibrary.Tests
{
    /// <summary>
    /// Test data that the library has no call to store goes in with parameterised SQL, through the
    /// library's own SqlHelper; every test makes its own keys and codes.
    /// </summary>
    internal static class Db
    {
        public static void Execute(string sql, params object[] nameValuePairs)
        {
            SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, Parameters(nameValuePairs));
        }

        public static DataTable Query(string sql, params object[] nameValuePairs)
        {
            return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, Parameters(nameValuePairs)).Tables[0];
        }

        /// <summary>A stock-in row of a barcode and the inspection of that barcode, both at the given time.</summary>
        public static void StockIn(string barcode, string pass, DateTime time, string inspectResult, string workClass, string productInfo)
        {
            Execute("insert into tb_StockIn(ID,barcode,pass,createTime) values(@id,@b,@p,@t)", "@id", Id(), "@b", barcode, "@p", pass, "@t", time);
            Execute("insert into tb_InspectResult(ID,barcode,inspectResult,workClass,productInfo,createTime) values(@id,@b,@r,@w,@i,@t)",
                "@id", Id(), "@b", barcode, "@r", inspectResult, "@w", workClass, "@i", productInfo, "@t", time);
        }

        public static string Id()
        {
            return Guid.NewGuid().ToString();
        }

        public static string Code(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static SqlParameter[] Parameters(object[] nameValuePairs)
        {
            SqlParameter[] parameters = new SqlParameter[nameValuePairs.Length / 2];
            for (int i = 0; i < parameters.Length; i++)
            {
                parameters[i] = new SqlParameter((string)nameValuePairs[2 * i], nameValuePairs[2 * i + 1] ?? DBNull.Value);
            }
            return parameters;
        }
    }
}
