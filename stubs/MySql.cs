// Stand-in for the HIS maker's ZnCommon.MyDataConnection.MySql: reads the HIS database named in dbconfig.ini
// (on MariaDB through MySqlConnector).
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace ZnCommon.MyDataConnection
{
    public static class MySql
    {
        static string conn;

        ///<summary>
        ///Runs sql with its values as @p0, @p1 …; returns the rows it reads.
        ///</summary>
        internal static DataTable Run(string sql, params object[] values)
        {
            if (conn == null)
            {
                Dictionary<string, string> ini = ZnDatabaseConnection.ZnPub.DataPublic._znrw.IniReadN("dbconfig.ini", new string[][] { new string[] { "dataIp" }, new string[] { "dataName" }, new string[] { "SaName" }, new string[] { "SaPass" } });
                conn = new ZnDatabaseConnection.ZnPub.DatabaseUser(ini["dataIp"], ini["dataName"], ini["SaName"], ini["SaPass"]).ConnectionString();
            }
            using (MySqlConnection cn = new MySqlConnection(conn))
            using (MySqlCommand cmd = new MySqlCommand(sql, cn))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                cn.Open();
                DataTable dt = new DataTable();
                dt.Load(cmd.ExecuteReader());
                return dt;
            }
        }

        public static DataTable GetDataTable(string table, string where = "1=1")
        {
            return Run("select * from " + table + " where " + where);
        }
    }
}
