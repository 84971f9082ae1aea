// The start: the HIS main program's part only. A main window whose toolbar drop-down and DockPanel go to the
// plug-in's MenuClass.Add, and two items for the host's other calls into it.
using System;
using System.Windows.Forms;
using GalroNex.MyClass;
using WeifenLuo.WinFormsUI.Docking;

static class Program
{
    [STAThread]
    static void Main()
    {
        Form main = new Form { Text = "Zn HIS", Width = 1000, Height = 600 };
        ToolStripDropDownButton tsddb = new ToolStripDropDownButton("新农合");
        DockPanel dockPanel = new DockPanel { Dock = DockStyle.Fill };
        // Added before the ToolStrip so that docking lays out the strip first and the Fill panel
        // takes only the space left below it.
        main.Controls.Add(dockPanel);
        ToolStrip ts = new ToolStrip();
        ts.Items.Add(tsddb);
        main.Controls.Add(ts);
        // MdiChildren is an array taken at this call, so forms opened later never appear in what
        // the plug-in receives.
        MenuClass.Add(tsddb, main.MdiChildren, dockPanel);
        tsddb.DropDownItems.Add("住院医保结算管理", null, (s, e) => MenuClass.InZy());
        tsddb.DropDownItems.Add("收费模块: 查询病人", null, (s, e) =>
        {
            ZnHisInterface.SfClass.GrxxModel m = new HisClass().QueryGrxx();
            MessageBox.Show(m == null ? "未选择" : string.Join("\r\n", m.ylzh, m.jykh, m.xm, m.csrq.ToString("yyyy-MM-dd"), m.xb, m.sfzh, m.dz, m.fksf), "GrxxModel");
        });
        Application.Run(main);
    }
}
