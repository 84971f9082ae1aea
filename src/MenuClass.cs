/*
 * Hooks the inpatient insurance features into the host application's menus and docking area. InZy
 * opens the inpatient insurance settlement form as a docked window under the key "InNh". Add puts
 * one item on the parent toolbar drop-down. Clicking that item opens the insured-person lookup
 * dialog through HisClass.GetCyxx.
 */
using System;
using System.Windows.Forms;
using ZnDatabaseConnection.ZnPub;
using ZnybInterface.MainClass;
using WeifenLuo.WinFormsUI.Docking;


namespace GalroNex.MyClass
{
    ///<summary>
    ///系统自带菜单类
    ///</summary>
    public class MenuClass
    {
        ///<summary>
        ///加载
        ///</summary>
        public static void InZy()
        {
            // The string "InNh" is passed to LoadMenu.LoadDockForm together with a new form
            // instance each time this runs.
            ZnybInterface.MainClass.LoadMenu.LoadDockForm(new MyFrm.Frm5_1住院医保结算管理(), "InNh");
        }
        ///<summary>
        ///加载
        ///</summary>
        ///<param name="tsddb">父窗口工具条</param>
        ///<param name="mdiChildren">父窗口集合</param>
        ///<param name="dockPanel">父菜单工作区</param>
        public static void Add(ToolStripDropDownButton tsddb, Form[] mdiChildren, DockPanel dockPanel)
        {
            // This item is created and wired in this method, so each call to Add appends another
            // copy to the drop-down.
            ToolStripMenuItem tsmi_参保人员信息查询 = new ToolStripMenuItem() { Text = "参保人员信息查询" };
            tsmi_参保人员信息查询.Click += new System.EventHandler(B参保人员信息查询_Click);
            tsddb.DropDownItems.Add(tsmi_参保人员信息查询);
        }
        ///<summary>
        ///参保人员信息查询
        ///</summary>
        private static void B参保人员信息查询_Click(object sender, EventArgs e)
        {
            // Opens the insured-person lookup dialog modally, so this handler blocks until the
            // dialog is closed. The row GetCyxx returns is not used here.
            MyClass.HisClass.GetCyxx();
        }

        ///<summary>
        ///获取中心端时间
        ///</summary>
        private static void B获取中心端时间_Click(object sender, EventArgs e)
        {
        }
        ///<summary>
        ///医保对账结算信息查询
        ///</summary>
        private static void B医保对账结算信息查询_Click(object sender, EventArgs e)
        {
        }
        ///<summary>
        ///医保住院出院病人一览表
        ///</summary>
        private static void B医保住院出院病人一览表_Click(object sender, EventArgs e)
        {
        }
        ///<summary>
        ///医保医疗费用结算单明细打印
        ///</summary>
        private static void B医保医疗费用结算单明细打印_Click(object sender, EventArgs e)
        {
        }
        ///<summary>
        ///医保医疗费用结算单汇总打印
        ///</summary>
        private static void B医保医疗费用结算单汇总打印_Click(object sender, EventArgs e)
        {
        }

        ///<summary>
        ///下载医保目录信息
        ///</summary>
        private static void B下载医保目录信息_Click(object sender, EventArgs e)
        {
        }

        ///<summary>
        ///疾病ICD下载
        ///</summary>
        private static void B疾病ICD下载_Click(object sender, EventArgs e)
        {
        }

        ///<summary>
        ///下载编码对照信息
        ///</summary>
        private static void B下载编码对照信息_Click(object sender, EventArgs e)
        {
        }

        ///<summary>
        ///医保药品对码
        ///</summary>
        private static void B医保药品对码_Click(object sender, EventArgs e)
        {
        }

        ///<summary>
        ///HIS住院结算查询
        ///</summary>
        private static void BHIS住院结算查询_Click(object sender, EventArgs e)
        {
        }
        ///<summary>
        ///HIS门诊结算查询
        ///</summary>
        private static void BHIS门诊结算查询_Click(object sender, EventArgs e)
        {
        }

    }
}
