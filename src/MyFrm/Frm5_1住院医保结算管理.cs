/*
 * Lists inpatients from the V_ZyYbmain view in a read-only grid and runs the NCMS registration
 * actions on the selected row through HisClass. Every button handler takes the selected row from
 * Dr当前 and does nothing when it is null. Admission, discharge and change all call
 * SpJkInsertZyZyjl, with the mode 0, 1 or 2. Cancel calls SpJkDeleteZyZyjl, and fee upload passes
 * the row with its fee details to SpJkInsertZyMxfy. The constructor calls the refresh handler, so
 * the grid is filled as soon as the window opens.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZnCommon.MyDataConnection;
using ZnCommon.ZnClass;
using GalroNex.MyClass;
namespace GalroNex.MyFrm
{
    ///<summary>
    ///住院医保结算管理
    ///</summary>
    public class Frm5_1住院医保结算管理 : Form
    {
        DataGridView dgv住院病人 = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };

        public Frm5_1住院医保结算管理()
        {
            Text = "住院医保结算管理";
            Width = 1000;
            Height = 500;
            FlowLayoutPanel p按钮 = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            AddButton(p按钮, "刷新", B刷新_Click);
            AddButton(p按钮, "入院登记", B入院登记_Click);
            AddButton(p按钮, "出院登记", B出院登记_Click);
            AddButton(p按钮, "修改登记", B修改登记_Click);
            AddButton(p按钮, "取消登记", B取消登记_Click);
            AddButton(p按钮, "费用上传", B费用上传_Click);
            // The Fill grid is added before the Top button panel, so the panel takes its strip
            // first and the grid fills the space under it.
            Controls.Add(dgv住院病人);
            Controls.Add(p按钮);
            B刷新_Click(null, null);
        }
        private static void AddButton(FlowLayoutPanel p按钮, string text, EventHandler click)
        {
            Button b = new Button { Text = text };
            b.Click += click;
            p按钮.Controls.Add(b);
        }
        ///<summary>
        ///当前病人
        ///</summary>
        private DataRow Dr当前()
        {
            // The cast holds because B刷新_Click binds a DataTable, whose rows are bound as
            // DataRowView. With no current row, for example an empty table, this returns null and
            // the callers skip their action.
            return dgv住院病人.CurrentRow == null ? null : ((DataRowView)dgv住院病人.CurrentRow.DataBoundItem).Row;
        }
        ///<summary>
        ///刷新 HIS住院病人及农合状态
        ///</summary>
        private void B刷新_Click(object sender, EventArgs e)
        {
            dgv住院病人.DataSource = MySql.GetDataTable("V_ZyYbmain");
        }
        ///<summary>
        ///入院登记
        ///</summary>
        private void B入院登记_Click(object sender, EventArgs e)
        {
            DataRow dr = Dr当前();
            if (dr != null)
            {
                HisClass.SpJkInsertZyZyjl(dr, 0);
            }
        }
        ///<summary>
        ///出院登记
        ///</summary>
        private void B出院登记_Click(object sender, EventArgs e)
        {
            DataRow dr = Dr当前();
            if (dr != null)
            {
                HisClass.SpJkInsertZyZyjl(dr, 1);
            }
        }
        ///<summary>
        ///修改登记
        ///</summary>
        private void B修改登记_Click(object sender, EventArgs e)
        {
            DataRow dr = Dr当前();
            if (dr != null)
            {
                HisClass.SpJkInsertZyZyjl(dr, 2);
            }
        }
        ///<summary>
        ///取消登记
        ///</summary>
        private void B取消登记_Click(object sender, EventArgs e)
        {
            DataRow dr = Dr当前();
            if (dr != null)
            {
                HisClass.SpJkDeleteZyZyjl(dr);
            }
        }
        ///<summary>
        ///费用上传
        ///</summary>
        private void B费用上传_Click(object sender, EventArgs e)
        {
            DataRow dr = Dr当前();
            if (dr != null)
            {
                // The fee details come from Zy_Fymx for this inpatient, ordered by ID. Quotes are
                // doubled so the number stays inside the SQL literal: O'1 becomes 'O''1'. A DBNull
                // number gives XX_ZYH=''.
                HisClass.SpJkInsertZyMxfy(dr, MySql.GetDataTable("Zy_Fymx", string.Format("XX_ZYH='{0}' order by ID", ZnGeneral.GetValueString(dr["XX_ZYH"]).Replace("'", "''"))));
            }
        }
    }
}
