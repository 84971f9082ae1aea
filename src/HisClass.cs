/*
 * Sends inpatient admission, discharge and fee data to a remote SQL Server through stored
 * procedures, and reads insured-person details back. Every call goes through RunProc. RunProc
 * turns a list of _dataIn descriptors into SQL parameters and runs the procedure on the shared,
 * lazily created connection held in _runsqlhis. Upload methods first gather every missing or
 * invalid field into one error string through GetValue. They show that string with ShowError and
 * stop if it is non-empty, and only then call the procedure. Fee upload sends the detail lines
 * first and registers grouped invoice totals only when every detail line succeeds.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ZnDatabaseConnection.ZnProgressBar;
using ZnCommon.ZnClass;
using ZnCommon.MyDataConnection;
using Ipublic.Iclass;
namespace GalroNex.MyClass
{
    ///<summary>
    ///医院结算接口类
    ///</summary>
    public class HisClass
    {
        public HisClass()
        {
        }
        /// <summary>
        /// Shared by every static call in this class; stays null until _runsqlhis is first read.
        /// </summary>
        static ZnDatabaseConnection.RunSqlCommon runsqlhis;

        /// <summary>
        /// On first read, builds a SQL Server connection from two ini files: server and database
        /// from one, login name and password from the other. Later reads reuse it, and the setter
        /// can replace it.
        /// </summary>
        public static ZnDatabaseConnection.RunSqlCommon _runsqlhis
        {
            get
            {
                if (runsqlhis == null)
                {
                    Dictionary<string, string> _ObConfigB = ZnDatabaseConnection.ZnPub.DataPublic._znrw.IniReadN("ZnIgdjm.ini", new string[][] { new string[] { "dataIp", "" }, new string[] { "dataName", "" } });
                    Dictionary<string, string> _ObConfigSa = ZnDatabaseConnection.ZnPub.DataPublic._znrw.IniReadN("dbconfig.ini", new string[][] { new string[] { "SaName" }, new string[] { "SaPass" } });
                    runsqlhis = new ZnDatabaseConnection.RunSqlCommon(ZnDatabaseConnection.ZnPub.DatabaseType.SqlServer, new ZnDatabaseConnection.ZnPub.DatabaseUser(_ObConfigB["dataIp"], _ObConfigB["dataName"], _ObConfigSa["SaName"], _ObConfigSa["SaPass"]));
                }
                return runsqlhis;
            }
            set
            {
                runsqlhis = value;
            }
        }

        /// <summary>
        /// One stored-procedure parameter. para becomes the parameter name after an "@" prefix.
        /// type "i" maps to Int, "n" maps to Decimal, and any other value maps to VarChar. len is
        /// passed as the parameter size.
        /// </summary>
        struct _dataIn
        {
            ///<summary>
            ///字段名
            ///</summary>
            public string para;
            ///<summary>
            ///类型
            ///</summary>
            public string type;
            ///<summary>
            ///长度
            ///</summary>
            public int len;
            ///<summary>
            ///值
            ///</summary>
            public object value;
        }

        ///<summary>
        ///执行储存过程
        ///</summary>
        ///<param name="process">储存过程名</param>
        ///<param name="list">传入的参数</param>
        ///<param name="isDataTable">是否返回结果集</param>
        ///<param name="mess">提示</param>
        private static object RunProc(string process, List<_dataIn> list, bool isDataTable, string mess)
        {
            // Parameters keep the same order as the list, one per _dataIn entry.
            System.Data.IDbDataParameter[] param = new System.Data.IDbDataParameter[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                System.Data.SqlDbType type = System.Data.SqlDbType.VarChar;
                if (list[i].type == "i")
                {
                    type = System.Data.SqlDbType.Int;
                }
                else if (list[i].type == "n")
                {
                    type = System.Data.SqlDbType.Decimal;
                }
                // For example, { para = "zyh", type = "s", len = 20 } becomes a VarChar(20)
                // parameter named @zyh.
                param[i] = new System.Data.SqlClient.SqlParameter("@" + list[i].para, type, list[i].len) { Value = list[i].value };
            }
            object obreturn;
            if (isDataTable)
            {
                // Result-set mode: the DataTable is returned as an object, and callers cast it
                // with "as DataTable".
                obreturn = _runsqlhis.GetDataTableProcedure(process, param);
            }
            else
            {
                int s;
                //执行编码，执行结果提示
                object ob = _runsqlhis.GetRowsProcedure(process, param, out s);
                // Success needs both a return code of 0 and at least one affected row. For
                // example, code 0 with s = 1 returns true and shows "0:1:入院登记成功!" when mess is
                // set. Code 0 with s = 0 counts as failure.
                if ((int)ob == 0 && s > 0)
                {
                    // The result is boxed as bool, so callers in non-result-set mode cast it back
                    // with (bool).
                    obreturn = true;
                    if (!string.IsNullOrEmpty(mess))
                    {
                        ZnGeneral.JbMess(ob.ToString() + ":" + s.ToString() + ":" + mess + "成功!");
                    }
                }
                else
                {
                    obreturn = false;
                    if (!string.IsNullOrEmpty(mess))
                    {
                        ZnGeneral.JbMess(ob.ToString() + ":" + s.ToString() + ":" + mess + "失败!");
                    }
                }
            }
            return obreturn;
        }
        ///<summary>
        ///取值
        ///</summary>
        ///<param name="oldValue">传入旧值</param>
        ///<param name="read">字段名</param>
        ///<param name="errMess">错误提示</param>
        private static string GetValue(object oldValue, string read, ref string errMess)
        {
            // Returns the trimmed text even when it is empty, so the caller still adds a
            // parameter. The error text grows with one line per empty field, so all missing fields
            // are reported together.
            string strr = ZnGeneral.GetValueString(oldValue).Trim();
            if (string.IsNullOrEmpty(strr))
            {
                errMess += "\r\n" + read + "不能为空!";
            }
            return strr;
        }
        ///<summary>
        ///显示错误
        ///</summary>
        private static bool ShowError(string errMess)
        {
            // Returns true when there is nothing to report. Otherwise it shows all accumulated
            // lines in a 700×400 prompt and returns false, which callers treat as "stop".
            if (!string.IsNullOrEmpty(errMess))
            {
                ZnGeneral.ShowTs(errMess, 700, 400);
                return false;
            }
            return true;
        }
        #region 住院接口
        ///<summary>
        ///SpJkGetJtdaYlzh 根据医疗证号获取参保人信息[住院]
        ///</summary>
        ///<param name="ylzh">医疗证号</param>
        public static DataTable SpJkGetJtdaYlzh(string ylzh)
        {
            List<_dataIn> list = new List<_dataIn>();//传入数据
            list.Add(new _dataIn { para = "ylzh", type = "s", len = 20, value = ylzh });
            // Result-set mode with an empty mess, so no success or failure popup comes from
            // RunProc itself.
            object ob = RunProc("sp_jk_get_jtda_ylzh", list, true, "");
            DataTable dt = ob as DataTable;
            if (dt == null || dt.Rows.Count == 0)
            {
                // A null or empty result only shows a hint. The caller still receives the null or
                // empty table.
                ZnGeneral.JbMess(string.Format("医疗证号【{0}】没有找到！\r\n\r\n请操作：农合后台→补偿管理→补偿结算[接口]→住院接收", ylzh));
            }
            else
            {
                // The renamed headers such as 个人编号, 区域编码, 姓名 and 出生日期 are the same column names
                // QueryGrxx reads from a selected row.
                dt.Columns["hzgx"].ColumnName = "与户主关系";
                dt.Columns["xm"].ColumnName = "姓名";
                dt.Columns["sdx"].ColumnName = "区域编码";
                dt.Columns["grbm"].ColumnName = "个人编号";
                dt.Columns["sfzh"].ColumnName = "身份证号";
                dt.Columns["xb"].ColumnName = "性别";
                dt.Columns["csrq"].ColumnName = "出生日期";
                dt.Columns["bqbc"].ColumnName = "住院累计补偿";
                dt.Columns["xcz"].ColumnName = "家庭住址";
                ZnGeneral.JbMess("查询成功!", 1);
            }
            return dt;
        }
        ///<summary>
        ///弹出  查询参保人信息 点击确定返回Row
        ///</summary>
        public static System.Data.DataRow GetCyxx()
        {
            System.Data.DataRow drFH = null;
            GalroNex.MyFrm.Frm查询参保人信息 frm = new MyFrm.Frm查询参保人信息();
            // Only an OK result yields a row; cancel or close returns null. The form is disposed
            // either way, after _drRun has been read.
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                drFH = frm._drRun;
            }
            frm.Dispose();
            return drFH;
        }
        ///<summary>
        ///SpJkInsertZyZyjl 上传入院或出院信息[住院]
        ///</summary>
        ///<param name="drGrid">住院病人信息</param>
        ///<param name="type">登记类型</param>
        public static void SpJkInsertZyZyjl(System.Data.DataRow drGrid, int type)
        {
            // type 0 is admission, 1 is discharge and 2 is modification. Discharge fields are
            // required only when type is not 0.
            string errMess = string.Empty;//错误提示
            List<_dataIn> list = new List<_dataIn>();//传入数据
            list.Add(new _dataIn { para = "type", type = "i", len = 4, value = type });
            list.Add(new _dataIn { para = "sdx", type = "s", len = 20, value = GetValue(drGrid["jzkh"], "行政区域编码", ref errMess) });   //所属行政区域  
            list.Add(new _dataIn { para = "grbh", type = "s", len = 20, value = GetValue(drGrid["xx_ylzh"], "个人编号", ref errMess) });   //新农合证号             
            list.Add(new _dataIn { para = "zyh", type = "s", len = 20, value = GetValue(drGrid["XX_ZYH"], "住院号", ref errMess) });    //住院号 
            string strr = GetValue(drGrid["XX_RYRQ"], "入院日期", ref errMess);
            // Only the first ten characters of the admission date are sent. An empty value is sent
            // as "", and its error is already recorded by GetValue.
            list.Add(new _dataIn { para = "rysj", type = "s", len = 10, value = string.IsNullOrEmpty(strr) ? "" : strr.Substring(0, 10) });    //入院时间
            // For admission, the discharge date is optional and is read without validation.
            // Otherwise it is required, and it must not be earlier than the admission date.
            if (type == 0)
            {
                strr = ZnGeneral.GetValueString(drGrid["XX_CYRQ"]).Trim();
            }
            else
            {
                strr = GetValue(drGrid["XX_CYRQ"], "出院日期", ref errMess);
                if (ZnGeneral.GetValueDateTime(drGrid["XX_CYRQ"]) < ZnGeneral.GetValueDateTime(drGrid["XX_RYRQ"]))
                {
                    errMess += "\r\n出院时期小于入院日期!";
                }
            }
            list.Add(new _dataIn { para = "cysj", type = "s", len = 10, value = string.IsNullOrEmpty(strr) ? "" : strr.Substring(0, 10) });    //出院时间
            // Admission always sends one day, so the zero-day check can only fail for types 1 and
            // 2. For example, type 1 with XX_ZYTS = 0 adds "住院天数不能为0!".
            int izyts = type == 0 ? 1 : ZnGeneral.GetValueInt(drGrid["XX_ZYTS"]);
            if (izyts <= 0)
            {
                errMess += "\r\n住院天数不能为0!";
            }
            list.Add(new _dataIn { para = "zyts", type = "n", len = 4, value = izyts });    //住院天数

            list.Add(new _dataIn { para = "ryks", type = "s", len = 20, value = GetValue(MyPublic.GetKsbm(ZnGeneral.GetValueString(drGrid["XX_RYKB"]).Trim()), "入院科室编码", ref errMess) });//入院科室编码
            list.Add(new _dataIn { para = "ryksname", type = "s", len = 60, value = GetValue(drGrid["XX_RYKB"], "入院科室名称", ref errMess) });       //入院科室名称
            list.Add(new _dataIn { para = "zdys", type = "s", len = 20, value = GetValue(drGrid["XX_MZYS"], "主治医生", ref errMess) });           //主治医生

            // Maps the admission-condition text to the code sent: 危→1, 急→2, 一般→3, 其他→9. Any other
            // text, including empty, sends "" and records an error.
            System.Collections.Hashtable hRysq = new System.Collections.Hashtable();
            hRysq.Add("危", "1");
            hRysq.Add("急", "2");
            hRysq.Add("一般", "3");
            hRysq.Add("其他", "9");
            if (!hRysq.Contains(ZnGeneral.GetValueString(drGrid["XX_RYSQK"]).Trim()))
            {
                strr = "";
                errMess += "\r\n入院状态未录入或录入错误!";
            }
            else
            {
                strr = hRysq[ZnGeneral.GetValueString(drGrid["XX_RYSQK"]).Trim()].ToString();
            }
            list.Add(new _dataIn { para = "ryzt", type = "s", len = 10, value = strr });                           //入院状态
            list.Add(new _dataIn { para = "ryzd", type = "s", len = 10, value = GetValue(drGrid["xx_ryzd"], "入院诊断编码", ref errMess) });           //入院诊断编码            

            // The department code is looked up from the discharge department name. The lookup
            // result is validated only when type is not 0, so admission may send it empty.
            strr = MyPublic.GetKsbm(ZnGeneral.GetValueString(drGrid["XX_CYKB"]).Trim());
            if (type != 0)
            {
                strr = GetValue(strr, "出院科室编码", ref errMess);
            }
            list.Add(new _dataIn { para = "cyks", type = "s", len = 20, value = strr });
            strr = ZnGeneral.GetValueString(drGrid["XX_CYKB"]).Trim();
            if (type != 0)
            {
                strr = GetValue(strr, "出院科室名称", ref errMess);
            }
            list.Add(new _dataIn { para = "cyksname", type = "s", len = 60, value = strr });       //出院科室名称

            // The discharge state is always sent as "1", whatever the registration type.
            list.Add(new _dataIn { para = "cyzt", type = "s", len = 10, value = "1" });                           //出院状态
            strr = ZnGeneral.GetValueString(drGrid["QZZD_DM"]).Trim();
            if (type != 0)
            {
                strr = GetValue(strr, "出院诊断", ref errMess);
            }
            list.Add(new _dataIn { para = "cyzd", type = "s", len = 10, value = strr });//出院诊断           

            // Nothing is sent to the server unless every check above passed.
            if (!ShowError(errMess))
            {
                return;
            }
            string mess = string.Empty;
            if (type == 0)
            {
                mess = "入院登记";
            }
            else if (type == 1)
            {
                mess = "出院登记";
            }
            // Types outside 0–2 leave mess empty, so RunProc shows no result prompt for them.
            if (type == 2)
            {
                mess = "修改住院登记";
            }
            bool b = (bool)RunProc("sp_jk_insert_zy_zyjl", list, false, mess);
            if (b)
            {
                // After a successful upload, the local row records the registration type and the
                // insurance label. The row is then written to the local table through UpLocaData.
                drGrid["prm_akc190"] = type.ToString();
                drGrid["PRM_AKA130"] = "农合";
                UpLocaData.UpGzYbmain("z", drGrid);
            }
        }
        ///<summary>
        ///SpJkDeleteZyZyjl 取消入院[住院]
        ///</summary>
        public static void SpJkDeleteZyZyjl(System.Data.DataRow drGrid)
        {
            List<_dataIn> list = new List<_dataIn>();//传入数据
            // No field validation here; the admission number goes to the procedure untrimmed.
            list.Add(new _dataIn { para = "zyh", type = "s", len = 20, value = drGrid["XX_ZYH"] });
            bool b = (bool)RunProc("sp_jk_delete_zy_zyjl", list, false, "取消住院登记");
            if (b)
            {
                // The markers are cleared only after the server confirms the deletion. The local
                // row is removed by the trimmed admission number.
                drGrid["prm_akc190"] = "";
                drGrid["PRM_AKA130"] = "";
                UpLocaData.DelGzYbmainRow(ZnGeneral.GetValueString(drGrid["XX_ZYH"]).Trim());
            }
        }
        ///<summary>
        ///SpJkInsertZyMxfy 上传住院明细
        ///</summary>
        public static bool SpJkInsertZyMxfy(System.Data.DataRow drGrid, DataTable dtCfq)
        {
            bool okk = true;
            List<_dataIn> list = new List<_dataIn>();//传入数据
            MyProgressBar mpb = new MyProgressBar();
            decimal rowsj = 0;
            // Used with rowsj to drive the progress bar from 0 to 90 across the detail rows.
            decimal rowsz = dtCfq.Rows.Count;
            // Existing server detail rows for this admission number are deleted first, so a
            // repeated upload replaces them rather than adding duplicates. Single quotes are
            // doubled for the filter text.
            _runsqlhis.RunDataDel("hzyl_bc_zyfymxb", string.Format("zyh='{0}'", ZnGeneral.GetValueString(drGrid["XX_ZYH"]).Replace("'", "''")));
            foreach (DataRow dr in dtCfq.Rows)
            {
                string errMess = string.Empty;//错误提示
                list.Clear();
                list.Add(new _dataIn { para = "zyh", type = "s", len = 20, value = GetValue(drGrid["XX_ZYH"], "住院号", ref errMess) });
                list.Add(new _dataIn { para = "detailid", type = "s", len = 20, value = dr["ID"] });
                // The charge time is cut to its first 16 characters before sending.
                list.Add(new _dataIn { para = "sfrq", type = "s", len = 16, value = ZnGeneral.GetValueString(dr["ZY_ZXSJ"]).Substring(0, 16) });

                // The category text must be exactly 药品 (sent as 0) or 诊疗 (sent as 1). Any other
                // value records an error, and that error stops the loop before sending.
                string strr = ZnGeneral.GetValueString(dr["XY_DS"]).Trim();// 费用类别编码
                if (strr == "药品")
                {
                    strr = "0";
                }
                else if (strr == "诊疗")
                {
                    strr = "1";
                }
                else
                {
                    errMess += string.Format("{0} 保险类型【{1}】应为【药品或诊疗】!", dr["XY_YM"], strr);
                }
                list.Add(new _dataIn { para = "xmlx", type = "n", len = 1, value = ZnGeneral.GetValueInt(strr) });    //项目类型

                list.Add(new _dataIn { para = "xmyybm", type = "s", len = 20, value = GetValue(dr["XMBM"], "项目编码", ref errMess) });    //项目编码
                list.Add(new _dataIn { para = "xmzxbm", type = "s", len = 20, value = "" });    //项目中心编码
                list.Add(new _dataIn { para = "xmmc", type = "s", len = 60, value = GetValue(dr["XY_YM"], "项目名称", ref errMess) });  //项目名称
                list.Add(new _dataIn { para = "xmgg", type = "s", len = 30, value = dr["XY_GG"] });  //项目规格
                list.Add(new _dataIn { para = "xmdj", type = "n", len = 12, value = ZnGeneral.GetValueDecimal(dr["XY_SJ"]) });  //项目单价
                list.Add(new _dataIn { para = "xmdw", type = "s", len = 10, value = dr["XY_DW"] });  //项目单位
                list.Add(new _dataIn { para = "sl", type = "n", len = 12, value = ZnGeneral.GetValueDecimal(dr["XY_ZJL"]) });  //数量
                list.Add(new _dataIn { para = "je", type = "n", len = 12, value = ZnGeneral.GetValueDecimal(dr["XY_SE"]) });   //金额

                // The first row that fails validation or upload ends the loop. Rows already sent
                // stay on the server, and invoice registration is skipped.
                if (!ShowError(errMess))
                {
                    okk = false;
                    mpb.PtValue(100);
                    break;
                }
                okk = (bool)RunProc("sp_jk_insert_zy_mxfy", list, false, "");
                if (!okk)
                {
                    mpb.PtValue(100);
                    break;
                }
                rowsj++;
                // For example, after 3 of 6 rows the bar shows (3/6)*90 = 45.
                mpb.PtValue((int)(rowsj / rowsz * 90));
            }
            mpb.PtValue(100);

            // Invoice registration runs only after every detail row succeeded, and it continues on
            // the same progress bar from 91.
            if (okk)
            {
                SpJkInsertZyFpxx(drGrid, dtCfq, mpb);
            }
            else
            {
                ZnGeneral.JbMess("住院费用上传失败!");
            }
            // Reflects only the detail upload; the outcome of invoice registration is shown as a
            // message but not returned.
            return okk;
        }
        ///<summary>
        ///住院结算发票登记
        ///</summary>
        private static void SpJkInsertZyFpxx(System.Data.DataRow drGrid, DataTable dtCfq, MyProgressBar mpb)
        {
            // The fee-name dictionary supplies the local code (BM) and the center code (CWLX) for
            // each fee name.
            DataTable dtFym = MySql.GetDataTable("Cf_DictFym");
            DataTable dt = new DataTable();
            dt.Columns.Add("bm", typeof(string));
            dt.Columns.Add("ybbm", typeof(string));
            dt.Columns.Add("mc", typeof(string));
            dt.Columns.Add("je", typeof(decimal));
            // Groups the detail rows by fee name. For example, rows A:10, A:5 and B:3 give two
            // rows: A with 15 and B with 3.
            DataTable dtAll = dtCfq.DefaultView.ToTable(true, new string[] { "XY_FYM" });
            foreach (DataRow dr in dtAll.Rows)
            {
                object ob = dtCfq.Compute("sum(XY_SE)", string.Format("XY_FYM='{0}'", dr["XY_FYM"]));
                string fybm = string.Empty;
                string ybbm = string.Empty;
                DataRow[] drb = dtFym.Select(string.Format("FYM='{0}'", dr["XY_FYM"]));
                if (drb.Length != 0)
                {
                    fybm = ZnGeneral.GetValueString(drb[0]["BM"]).Trim();
                    ybbm = ZnGeneral.GetValueString(drb[0]["CWLX"]).Trim();
                }
                else
                {
                    // An unmatched fee name only shows a notice. The row is still added with empty
                    // codes, and the GetValue checks in the upload loop below then reject it.
                    ZnGeneral.JbMess("费用名设置中未找到:" + dr["XY_FYM"]);
                }
                DataRow drr = dt.NewRow();
                drr["bm"] = fybm;
                drr["ybbm"] = ybbm;
                drr["mc"] = dr["XY_FYM"];
                drr["je"] = ZnGeneral.GetValueDecimal(ob);
                dt.Rows.Add(drr);
            }
            // The detail stage ended at 90, and grouping is marked as step 91.
            mpb.PtValue(91);
            bool okk = true;
            List<_dataIn> list = new List<_dataIn>();
            decimal rowsj = 0;
            decimal rowsz = dt.Rows.Count;
            // Existing server invoice rows for this admission number are removed first, so
            // re-uploading replaces them.
            _runsqlhis.RunDataDel("hzyl_bc_jsfy", string.Format("zyh='{0}'", ZnGeneral.GetValueString(drGrid["XX_ZYH"]).Replace("'", "''")));
            foreach (DataRow dr in dt.Rows)
            {
                string errMess = string.Empty;//错误提示
                list.Clear();
                list.Add(new _dataIn { para = "zyh", type = "s", len = 20, value = GetValue(drGrid["XX_ZYH"], "住院号", ref errMess) });
                // The admission number is also sent as the settlement invoice id.
                list.Add(new _dataIn { para = "jsid", type = "s", len = 20, value = GetValue(drGrid["XX_ZYH"], "结算发票号", ref errMess) });
                list.Add(new _dataIn { para = "fybm_yy", type = "s", len = 10, value = GetValue(dr["bm"], string.Format("【{0}】HIS费用名编码", dr["mc"]), ref errMess) });
                list.Add(new _dataIn { para = "fybm_zx", type = "s", len = 10, value = GetValue(dr["ybbm"], string.Format("【{0}】医保中心费用名编码", dr["mc"]), ref errMess) });
                list.Add(new _dataIn { para = "fymc", type = "s", len = 60, value = GetValue(dr["mc"], "费用名称", ref errMess) });
                list.Add(new _dataIn { para = "je", type = "n", len = 12, value = dr["je"] });
                if (!ShowError(errMess))
                {
                    okk = false;
                    mpb.PtValue(100);
                    break;
                }
                okk = (bool)RunProc("sp_jk_insert_zy_fpxx", list, false, "");
                if (!okk)
                {
                    mpb.PtValue(100);
                    break;
                }
                rowsj++;
                // Maps invoice progress onto 91–100. For example, 2 of 4 rows gives (2/4)*9 + 91 =
                // 95.5, which is truncated to 95.
                mpb.PtValue((int)(rowsj / rowsz * 9 + 91));
            }
            mpb.PtValue(100);
            if (okk)
            {
                ZnGeneral.JbMess("住院费用上传成功!");
            }
            else
            {
                ZnGeneral.JbMess("住院结算发票登记失败!");
            }
        }
        #endregion
        ///<summary>
        ///SfClass 病人查询窗口
        ///</summary>
        public ZnHisInterface.SfClass.GrxxModel QueryGrxx()
        {
            // Stays null when the lookup dialog is cancelled, so callers must handle a null
            // result.
            ZnHisInterface.SfClass.GrxxModel model = null;
            DataRow dr = GetCyxx();
            if (dr != null)
            {
                model = new ZnHisInterface.SfClass.GrxxModel();
                model.ylzh = dr["个人编号"].ToString();
                model.jykh = dr["区域编码"].ToString();
                model.xm = dr["姓名"].ToString();
                model.csrq = ZnGeneral.GetValueDateTime(dr["出生日期"]);
                model.xb = dr["性别"].ToString();
                model.sfzh = dr["身份证号"].ToString();
                model.dz = dr["家庭住址"].ToString();
                // The payer type is always set to 农合, whatever the selected row holds.
                model.fksf = "农合";
            }
            return model;
        }
    }
}
