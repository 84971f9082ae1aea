// Stand-in for the HIS maker's ZnDatabaseConnection.RunSqlCommon: SQL Server does not run here, so it runs
// the NCMS procedures and statements on MariaDB through MySqlConnector.
using System.Data;
using MySqlConnector;

namespace ZnDatabaseConnection
{
    public class RunSqlCommon
    {
        readonly string conn;

        public RunSqlCommon(ZnPub.DatabaseType type, ZnPub.DatabaseUser user)
        {
            conn = user.ConnectionString();
        }

        MySqlCommand Command(MySqlConnection cn, string sql, IDbDataParameter[] param)
        {
            MySqlCommand cmd = new MySqlCommand(sql, cn) { CommandType = param == null ? CommandType.Text : CommandType.StoredProcedure };
            foreach (IDbDataParameter p in param ?? new IDbDataParameter[0])
            {
                cmd.Parameters.AddWithValue(p.ParameterName, p.Value);
            }
            cn.Open();
            return cmd;
        }

        public DataTable GetDataTableProcedure(string process, IDbDataParameter[] param)
        {
            using (MySqlConnection cn = new MySqlConnection(conn))
            {
                DataTable dt = new DataTable();
                dt.Load(Command(cn, process, param).ExecuteReader());
                return dt;
            }
        }

        ///<summary>
        ///Runs the procedure; returns its return code (0) with the rows its last statement affected.
        ///</summary>
        public object GetRowsProcedure(string process, IDbDataParameter[] param, out int rows)
        {
            using (MySqlConnection cn = new MySqlConnection(conn))
            {
                rows = Command(cn, process, param).ExecuteNonQuery();
                return 0;
            }
        }

        public int RunDataDel(string table, string where)
        {
            using (MySqlConnection cn = new MySqlConnection(conn))
            {
                return Command(cn, "delete from " + table + " where " + where, null).ExecuteNonQuery();
            }
        }
    }
}
