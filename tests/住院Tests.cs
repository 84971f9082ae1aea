/*
 * Tests open the inpatient window through MenuClass.InZy and select an inpatient row by its
 * XX_ZYH. They click a button inside Ui.Run, which closes every modal window the click opens and
 * records its text, then check the ncms and his tables with Ui.Sql. Each test first sets the rows
 * it depends on with Ui.Sql, so earlier tests don't change its outcome.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GalroNex.MyClass;
using GalroNex.MyFrm;
using Xunit;

///<summary>
///The 住院医保结算管理 window and its buttons, checked in the stand-in databases.
///</summary>
public class 住院Tests
{
    static Frm5_1住院医保结算管理 打开()
    {
        MenuClass.InZy();
        // Single fails when none or several of these windows are open, which is why every test
        // disposes its window in a using block.
        return Application.OpenForms.OfType<Frm5_1住院医保结算管理>().Single();
    }

    static DataRow 选中(Form frm, string zyh)
    {
        DataGridView dgv = Ui.Find<DataGridView>(frm).Single();
        DataGridViewRow row = dgv.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["XX_ZYH"].Value == zyh);
        // Setting CurrentCell makes this row the one that the form's Dr当前 returns.
        dgv.CurrentCell = row.Cells[0];
        return ((DataRowView)row.DataBoundItem).Row;
    }

    ///<summary>
    ///Chooses the inpatient, clicks the button and closes every window it opens; returns their texts.
    ///</summary>
    static List<string> 点击(Form frm, string zyh, string button)
    {
        选中(frm, zyh);
        return Ui.Run(() => Ui.Click(frm, button));
    }

    static string 状态(Form frm, string zyh)
    {
        DataRow dr = 选中(frm, zyh);
        // DataRow column lookup ignores case, so prm_akc190 matches PRM_AKC190. Empty values turn
        // into empty strings, so a row with no state reads ",".
        return dr["prm_akc190"] + "," + dr["PRM_AKA130"];
    }

    [Fact]
    public void InZy_lists_the_inpatients_with_their_ncms_state()
    {
        // Seeds a GzYbmain row so Z001's state through the view is known ("0,农合").
        Ui.Sql("replace into his.GzYbmain values ('Z001', 'z', '0', '农合')");
        using (Form frm = 打开())
        {
            DataTable dt = (DataTable)Ui.Find<DataGridView>(frm).Single().DataSource;
            Assert.Equal(new[] { "Z001", "Z002", "Z003" }, dt.Rows.Cast<DataRow>().Select(r => r["XX_ZYH"]));
            Assert.Equal("0,农合", 状态(frm, "Z001"));
        }
    }

    [Fact]
    public void Admission_writes_the_record_and_GzYbmain()
    {
        // Clears Z002's registration so that admission starts from nothing.
        Ui.Sql("delete from ncms.zy_zyjl where zyh='Z002'; delete from his.GzYbmain where XX_ZYH='Z002'");
        using (Form frm = 打开())
        {
            Assert.Equal(new[] { "0:1:入院登记成功!" }, 点击(frm, "Z002", "入院登记"));
            Assert.Equal("0,农合", 状态(frm, "Z002"));
        }
        Assert.Equal("410101,410101000201,2026-12-09,,1,02,外科,王医生,2,K35,,", Ui.Sql("select sdx, grbh, rysj, cysj, zyts, ryks, ryksname, zdys, ryzt, ryzd, cyks, cyzd from ncms.zy_zyjl where zyh='Z002'"));
        // LX 'z' and PRM_AKC190 0 match the admission mode 0 passed by the form.
        Assert.Equal("z,0,农合", Ui.Sql("select LX, PRM_AKC190, PRM_AKA130 from his.GzYbmain where XX_ZYH='Z002'"));
    }

    [Fact]
    public void Discharge_updates_the_record()
    {
        // A discharge needs an existing record. The expected stay of 7 days is counted from the
        // admission day seeded here to the expected discharge day.
        Ui.Sql("replace into ncms.zy_zyjl (zyh, rysj, cysj) values ('Z001', '2026-12-01', '')");
        using (Form frm = 打开())
        {
            Assert.Equal(new[] { "0:1:出院登记成功!" }, 点击(frm, "Z001", "出院登记"));
        }
        Assert.Equal("2026-12-08,7,01,内科,1,I10", Ui.Sql("select cysj, zyts, cyks, cyksname, cyzt, cyzd from ncms.zy_zyjl where zyh='Z001'"));
        // PRM_AKC190 1 matches the discharge mode, just as 2 matches the change mode in the next
        // test.
        Assert.Equal("1", Ui.Sql("select PRM_AKC190 from his.GzYbmain where XX_ZYH='Z001'"));
    }

    [Fact]
    public void Change_updates_the_record()
    {
        Ui.Sql("replace into ncms.zy_zyjl (zyh, zdys) values ('Z001', '旧医生')");
        using (Form frm = 打开())
        {
            Assert.Equal(new[] { "0:1:修改住院登记成功!" }, 点击(frm, "Z001", "修改登记"));
        }
        Assert.Equal("刘医生", Ui.Sql("select zdys from ncms.zy_zyjl where zyh='Z001'"));
        Assert.Equal("2", Ui.Sql("select PRM_AKC190 from his.GzYbmain where XX_ZYH='Z001'"));
    }

    [Fact]
    public void Cancel_removes_the_record_and_GzYbmain_row()
    {
        // Both the record and the GzYbmain row are seeded, so the test can check that cancelling
        // removes both.
        Ui.Sql("replace into ncms.zy_zyjl (zyh) values ('Z002'); replace into his.GzYbmain values ('Z002', 'z', '0', '农合')");
        using (Form frm = 打开())
        {
            Assert.Equal(new[] { "0:1:取消住院登记成功!" }, 点击(frm, "Z002", "取消登记"));
            Assert.Equal(",", 状态(frm, "Z002"));
        }
        Assert.Equal("", Ui.Sql("select zyh from ncms.zy_zyjl where zyh='Z002' union select XX_ZYH from his.GzYbmain where XX_ZYH='Z002'"));
    }

    [Fact]
    public void Fee_upload_replaces_details_and_sums_invoices_per_fee_name()
    {
        // Stale rows ('old', '旧') prove that the upload replaces earlier details and invoices
        // instead of adding to them.
        Ui.Sql("insert into ncms.hzyl_bc_zyfymxb (zyh, detailid) values ('Z001', 'old'); insert into ncms.hzyl_bc_jsfy (zyh, fymc) values ('Z001', '旧')");
        using (Form frm = 打开())
        {
            Assert.Equal(new[] { "住院费用上传成功!" }, 点击(frm, "Z001", "费用上传"));
        }
        Assert.Equal("1,2026-12-01 09:00,0,YP001,25.00;2,2026-12-02 09:00,0,YP002,15.00;3,2026-12-02 10:00,1,ZL001,30.00",
            Ui.Sql("select detailid, sfrq, xmlx, xmyybm, je from ncms.hzyl_bc_zyfymxb where zyh='Z001' order by detailid"));
        // Invoices are summed per fee name. The two drug items give 25.00 + 15.00 = 40.00 for 西药费,
        // and the one ZL001 item gives 30.00 for 检查费.
        Assert.Equal("Z001,01,11,西药费,40.00;Z001,02,21,检查费,30.00", Ui.Sql("select jsid, fybm_yy, fybm_zx, fymc, je from ncms.hzyl_bc_jsfy where zyh='Z001' order by fybm_yy"));
    }

    [Fact]
    public void Registration_rules_stop_the_upload()
    {
        // With both records gone, the Z001 discharge has nothing to discharge, and Z003's data
        // breaks the registration rules.
        Ui.Sql("delete from ncms.zy_zyjl where zyh in ('Z001', 'Z003')");
        using (Form frm = 打开())
        {
            // Single shows that one failed click opens exactly one window, which lists every
            // broken rule together.
            string 入院 = 点击(frm, "Z003", "入院登记").Single();
            string 出院 = 点击(frm, "Z003", "出院登记").Single();
            Assert.Equal(new[] { "0:0:出院登记失败!" }, 点击(frm, "Z001", "出院登记"));
            Assert.Contains("个人编号不能为空!", 入院);
            Assert.Contains("入院科室编码不能为空!", 入院);
            Assert.Contains("入院状态未录入或录入错误!", 入院);
            Assert.Contains("出院时期小于入院日期!", 出院);
            Assert.Contains("住院天数不能为0!", 出院);
        }
        // None of the failed clicks left a record behind.
        Assert.Equal("", Ui.Sql("select zyh from ncms.zy_zyjl where zyh in ('Z001', 'Z003')"));
    }

    [Fact]
    public void Fee_upload_stops_on_a_wrong_fee_kind_or_an_unknown_fee_name()
    {
        // Z003 carries a material item that is rejected. Z002 has 护理费, a fee name missing from the
        // settings, which opens three windows.
        Ui.Sql("delete from ncms.hzyl_bc_zyfymxb where zyh in ('Z002', 'Z003'); delete from ncms.hzyl_bc_jsfy where zyh='Z002'");
        using (Form frm = 打开())
        {
            List<string> 材料 = 点击(frm, "Z003", "费用上传");
            List<string> 护理费 = 点击(frm, "Z002", "费用上传");
            Assert.Contains("输液器 保险类型【材料】应为【药品或诊疗】!", 材料[0]);
            Assert.Equal("住院费用上传失败!", 材料[1]);
            Assert.Equal("费用名设置中未找到:护理费", 护理费[0]);
            Assert.Contains("【护理费】HIS费用名编码不能为空!", 护理费[1]);
            Assert.Equal("住院结算发票登记失败!", 护理费[2]);
        }
        // The union returns Z002 once if a row for it remains in either table, and nothing for
        // Z003, whose upload stopped earlier.
        Assert.Equal("Z002", Ui.Sql("select zyh from ncms.hzyl_bc_zyfymxb where zyh in ('Z002', 'Z003') union select zyh from ncms.hzyl_bc_jsfy where zyh='Z002'"));
    }
}
