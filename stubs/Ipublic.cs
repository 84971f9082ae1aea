// Stand-in for the HIS maker's Ipublic.Iclass: department codes and the GzYbmain table of the HIS database.
using System.Data;
using ZnCommon.MyDataConnection;

namespace Ipublic.Iclass
{
    public static class MyPublic
    {
        ///<summary>
        ///Department code of Cf_DictKs, "" when unknown.
        ///</summary>
        public static string GetKsbm(string ksmc)
        {
            DataTable dt = MySql.Run("select KSBM from Cf_DictKs where KSMC=@p0", ksmc);
            return dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }
    }

    public static class UpLocaData
    {
        ///<summary>
        ///Writes the row's NCMS state into GzYbmain, one row per XX_ZYH.
        ///</summary>
        public static void UpGzYbmain(string lx, DataRow dr)
        {
            MySql.Run("replace into GzYbmain (XX_ZYH, LX, PRM_AKC190, PRM_AKA130) values (@p0, @p1, @p2, @p3)", dr["XX_ZYH"], lx, dr["PRM_AKC190"], dr["PRM_AKA130"]);
        }

        public static void DelGzYbmainRow(string zyh)
        {
            MySql.Run("delete from GzYbmain where XX_ZYH=@p0", zyh);
        }
    }
}
