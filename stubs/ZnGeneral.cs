// Stand-in for the HIS maker's ZnCommon.ZnClass.ZnGeneral: message windows and value conversions.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ZnCommon.ZnClass
{
    public static class ZnGeneral
    {
        public static void JbMess(string mess)
        {
            JbMess(mess, 0);
        }

        ///<summary>
        ///Message box; lx 1 is information, else a warning.
        ///</summary>
        public static void JbMess(string mess, int lx)
        {
            MessageBox.Show(mess, "提示", MessageBoxButtons.OK, lx == 1 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        ///<summary>
        ///Modal window of that size with the text.
        ///</summary>
        public static void ShowTs(string mess, int width, int height)
        {
            using (Form frm = new Form { Text = "提示", Width = width, Height = height, StartPosition = FormStartPosition.CenterScreen })
            {
                frm.Controls.Add(new TextBox { Text = mess, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill });
                frm.ShowDialog();
            }
        }

        public static string GetValueString(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return "";
            }
            return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : value.ToString();
        }

        public static int GetValueInt(object value)
        {
            return (int)GetValueDecimal(value);
        }

        public static decimal GetValueDecimal(object value)
        {
            decimal d;
            return decimal.TryParse(GetValueString(value), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        public static DateTime GetValueDateTime(object value)
        {
            DateTime d;
            return DateTime.TryParse(GetValueString(value), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
        }
    }
}
