/*
 * Drives the insured lookup dialog from three entry points: the host menu item that MenuClass.Add
 * creates, HisClass.QueryGrxx and HisClass.GetCyxx. Each test answers the dialog inside Ui.Run by
 * typing a number, clicking 查询, then clicking 确定 or 取消. The window texts that Ui.Run records come
 * in order: the dialog itself first, then the message box from the query.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GalroNex.MyClass;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

///<summary>
///The host menu, the insured lookup dialog, GetCyxx and QueryGrxx.
///</summary>
public class 查询参保人Tests
{
    static void 查询(Form f, string ylzh)
    {
        // The number box is the dialog's only TextBox.
        f.Controls.OfType<TextBox>().First().Text = ylzh;
        Ui.Click(f, "查询");
    }

    [Fact]
    public void Host_menu_opens_dialog_and_lookup_lists_the_family()
    {
        ToolStripDropDownButton tsddb = new ToolStripDropDownButton();
        // Add is expected to put exactly one item on the drop-down, here given no MDI children and
        // an empty dock panel.
        MenuClass.Add(tsddb, new Form[0], new DockPanel());
        ToolStripItem item = tsddb.DropDownItems.Cast<ToolStripItem>().Single();
        DataTable dt = null;
        var seen = Ui.Run(item.PerformClick, f =>
        {
            查询(f, "4101010001");
            dt = (DataTable)Ui.Find<DataGridView>(f).Single().DataSource;
            Ui.Click(f, "取消");
        });
        Assert.Equal("参保人员信息查询", item.Text);
        // The dialog is recorded before anything is typed, so its entry is the title followed by
        // an empty text.
        Assert.Equal(new[] { "查询参保人信息:", "查询成功!" }, seen);
        Assert.Equal(new[] { "张三", "李梅" }, dt.Rows.Cast<DataRow>().Select(r => r["姓名"]));
        Assert.Equal("410101000102", dt.Rows[1]["个人编号"]);
    }

    [Fact]
    public void QueryGrxx_returns_the_chosen_member()
    {
        ZnHisInterface.SfClass.GrxxModel model = null;
        Ui.Run(() => model = new HisClass().QueryGrxx(), f =>
        {
            查询(f, "4101010001");
            DataGridView dgv = Ui.Find<DataGridView>(f).Single();
            // Selects the second family member, so QueryGrxx must map that row, and not the first,
            // into the model.
            dgv.CurrentCell = dgv.Rows[1].Cells[1];
            Ui.Click(f, "确定");
        });
        Assert.Equal(new[] { "410101000102", "410101", "李梅", "1972-03-04", "女", "410101197203040022", "城关镇东街1号", "农合" },
            new[] { model.ylzh, model.jykh, model.xm, model.csrq.ToString("yyyy-MM-dd"), model.xb, model.sfzh, model.dz, model.fksf });
    }

    [Fact]
    public void Unknown_number_is_not_found_and_cancel_returns_null()
    {
        // dr starts as a non-null row, so Assert.Null shows that GetCyxx returned null after
        // cancelling.
        DataRow dr = new DataTable().NewRow();
        var seen = Ui.Run(() => dr = HisClass.GetCyxx(), f =>
        {
            查询(f, "9999");
            Ui.Click(f, "取消");
        });
        Assert.Null(dr);
        // seen[0] is the dialog, and seen[1] is the not-found message raised by the query.
        Assert.StartsWith("医疗证号【9999】没有找到！", seen[1]);
    }
}
