/*
 * Modal lookup of insured people by medical certificate number. 查询 fills the grid from
 * HisClass.SpJkGetJtdaYlzh. 确定 stores the selected row in _drRun and closes with OK. 取消 closes
 * with Cancel and leaves _drRun unset, so callers should read _drRun only after an OK result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GalroNex.MyClass;
namespace GalroNex.MyFrm
{
    ///<summary>
    ///查询参保人信息 点击确定返回Row
    ///</summary>
    public class Frm查询参保人信息 : Form
    {
        ///<summary>
        ///确定时选中的参保人
        ///</summary>
        public DataRow _drRun;
        TextBox t医疗证号 = new TextBox { Left = 80, Top = 12, Width = 200 };
        DataGridView dgv参保人 = new DataGridView { Left = 10, Top = 44, Width = 760, Height = 300, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };

        public Frm查询参保人信息()
        {
            Text = "查询参保人信息";
            Width = 800;
            Height = 430;
            StartPosition = FormStartPosition.CenterScreen;
            Button b查询 = new Button { Text = "查询", Left = 290, Top = 10 };
            Button b确定 = new Button { Text = "确定", Left = 610, Top = 354 };
            // Because this button's DialogResult is Cancel, clicking it closes the modal form
            // without any handler.
            Button b取消 = new Button { Text = "取消", Left = 695, Top = 354, DialogResult = DialogResult.Cancel };
            b查询.Click += new EventHandler(B查询_Click);
            b确定.Click += new EventHandler(B确定_Click);
            Controls.AddRange(new Control[] { new Label { Text = "医疗证号", Left = 10, Top = 15, Width = 70 }, t医疗证号, b查询, dgv参保人, b确定, b取消 });
            // Enter runs the query rather than confirming, so typing a number and pressing Enter
            // searches.
            AcceptButton = b查询;
            CancelButton = b取消;
        }
        ///<summary>
        ///查询
        ///</summary>
        private void B查询_Click(object sender, EventArgs e)
        {
            dgv参保人.DataSource = HisClass.SpJkGetJtdaYlzh(t医疗证号.Text.Trim());
        }
        ///<summary>
        ///确定
        ///</summary>
        private void B确定_Click(object sender, EventArgs e)
        {
            // With no row selected the dialog stays open and no result is set.
            if (dgv参保人.CurrentRow == null)
            {
                return;
            }
            _drRun = ((DataRowView)dgv参保人.CurrentRow.DataBoundItem).Row;
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}
