/*
 * Lets users search, export, import, delete and reprint saved label records in the Data table.
 * Init reads the saved field titles of the current template from Target and builds both the grid
 * columns and the query column list. btSea_Click turns that list, up to six checkbox/textbox
 * filters and a date range into one SELECT, then fills the grid by position. Double-clicking a row
 * opens the password panel, and ButIn_Click then reprints that row on the printer matched to its
 * template and raises its reprint count. btIn_Click imports rows from the first sheet of an Excel
 * file, and btPri_Click reprints the selected rows through the shared print routine, with most
 * state kept in fields and in Common.PubFun.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using MySql.Data.MySqlClient;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SelfMarketMans;
using PaperSize = System.Drawing.Printing.PaperSize;
using System.Drawing.Printing;


namespace Template_Self_Print
{
    public partial class DataSearch : Form
    {
        AutoSizeFormClass asc = new AutoSizeFormClass();                   //自适应窗体大小

        /// <summary>
        /// Comma-separated query columns set by Init, with a bare ID qualified as Data.ID;
        /// btSea_Click splits it to pick filter columns and reads result cells by their position in
        /// it.
        /// </summary>
        private string StrColumnsList = "";         //数据查询列表查询列
        /// <summary>
        /// Header texts matching StrColumnsList one for one, without the leading No entry the grid
        /// has.
        /// </summary>
        private string StrHeTextList = "";          //数据查询列表表头

        private string PriA = "";                   //此电脑标签参数A打印机
        private string PriB = "";                   //此电脑标签参数B打印机
        private string PriC = "";                   //此电脑标签参数C打印机
        /// <summary>
        /// Password for the reprint panel; filled in the constructor only when CusType is 1,
        /// otherwise it stays an empty string.
        /// </summary>
        private string AdmPW = "";
        /// <summary>
        /// Number of checkbox/textbox filter pairs on the form; titles past the sixth still become
        /// grid columns but get no filter.
        /// </summary>
        private const int KJNum = 6;                //编码参数最大值

        public DataSearch()
        {
            InitializeComponent();

            // Init reads Common.PubFun.ModName, so it has to be set before Init runs below.
            if (Common.PubFun.CusType == 1) Common.PubFun.ModName = "标签";

            // The designer leaves this panel 27 pixels wide; widening it lets it cover the form
            // when shown.
            PanePass.Width = 744;
            // RowIndex is -1 for the header row, so only double-clicks on data rows open the
            // panel.
            dgwDataSource.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) PanePass.Visible = true; };//双击行补打

            // Delete, batch reprint and the preview box are shown only when AdmFlag is set.
            if (Common.PubFun.AdmFlag)
            {
                btDel.Visible = true;
                btPri.Visible = true;
                cbJYPri.Visible = true;
            }

            if (Common.PubFun.UserSty != "管理员")
            {
                btIn.Visible = false;
            }

            Init();

            if (Common.PubFun.CusType == 1)
            {
                // Convert.ToString turns a null result into an empty string, so AdmPW is never
                // null.
                AdmPW = Convert.ToString(Common.PubFun.ExecuteSqlReturnObject
                ("select top 1 UserPW from useradm WHERE UserSty='管理员'", Common.PubFun.CurDBType));
            }

            // Any failure here is swallowed, leaving the printer names empty.
            try
            {
                string strSql = "select  PriA,PriB,PriC from Pri ";

                // Reads the printer names from the Access database, whatever CurDBType is;
                // DataSearch_Load later rereads PriA from CurDBType.
                DataTable dt = Common.PubFun.GetData(strSql, Common.PubFun.DBType.ACCESS);
                if (dt.Rows.Count > 0)
                {
                    PriA = dt.Rows[0]["PriA"].ToString();
                    PriB = dt.Rows[0]["PriB"].ToString();
                    PriC = dt.Rows[0]["PriC"].ToString();
                }
            }
            catch (Exception)
            {
            }


        }

        private void Init()
        {
            string strsql = "";
            DataTable dt = new DataTable();

            // Quotes in ModName are doubled so the name stays one SQL literal.
            int ModID = Convert.ToInt32(Common.PubFun.ExecuteSqlReturnObject
            ("SELECT ID FROM ModInf where ModName='" + Common.PubFun.ModName.Replace("'", "''") + "'", Common.PubFun.CurDBType));
            // For CusType 0 the titles of module ID 0 are used whatever ModName holds.
            if (Common.PubFun.CusType == 0) ModID = 0;
            strsql = "select TarTitle from Target where SaveFlag=1 and ModID=" + ModID + " order by [Order]";
            dt = Common.PubFun.GetData(strsql, Common.PubFun.CurDBType);
            if (dt.Rows.Count > 0)
            {
                string HeTextList = "";
                string ColumnsList = "";
                int cnt = dt.Rows.Count;

                TextBox[] tb = new TextBox[KJNum];
                tb[0] = tb1;
                tb[1] = tb2;
                tb[2] = tb3;
                tb[3] = tb4;
                tb[4] = tb5;
                tb[5] = tb6;

                CheckBox[] cb = new CheckBox[KJNum];
                cb[0] = cb1;
                cb[1] = cb2;
                cb[2] = cb3;
                cb[3] = cb4;
                cb[4] = cb5;
                cb[5] = cb6;

                // Title i becomes column F(i+1): with titles A, B, C the lists become "A,B,C," and
                // "F1,F2,F3,"; only the first KJNum titles label and show a filter pair.
                for (int i = 0; i < cnt; i++)
                {
                    string TarTitle = dt.Rows[i]["TarTitle"].ToString();
                    HeTextList += TarTitle + ",";
                    ColumnsList += "F" + (i + 1) + ",";
                    if (i < KJNum)
                    {
                        cb[i].Text = TarTitle;
                        cb[i].Visible = true;
                        tb[i].Visible = true;
                    }
                }

                // The trailing comma is cut before the fixed columns are added; Access and other
                // databases get different fixed sets and orders, so names such as CusProModID,
                // ModName and pribdnum exist in the grid only outside Access.
                if(Common.PubFun.CurDBType == Common.PubFun.DBType.ACCESS) 
                {
                    HeTextList = HeTextList.Substring(0, HeTextList.Length - 1) + ",ID_序列号,打印时间,ID_ID";
                    ColumnsList = ColumnsList.Substring(0, ColumnsList.Length - 1) + ",Ser,DatTim,ID";
                }
                else
                 {
                    HeTextList = HeTextList.Substring(0, HeTextList.Length - 1) + ",打印时间,序列号,层级,CJID2,CJID3,模板名称,客户产品模板组ID,补打次数,扫码时间,ID";
                    ColumnsList = ColumnsList.Substring(0, ColumnsList.Length - 1) + ",DatTim,Ser,CengJi,CJID2,CJID3,ModName,CusProModID,pribdnum,F50,Data.ID";
                }
               

                // The query joins ModInf, which also has an ID column, so the column ID (not CJID2,
                // CusProModID or the already qualified Data.ID) is qualified with the Data table.
                StrColumnsList = System.Text.RegularExpressions.Regex.Replace(ColumnsList, @"(?<![\w.])ID\b", "Data.ID");
                StrHeTextList = HeTextList;


                // The grid gets an extra leading No column for the row number, so grid cell j+1
                // holds query column j; the stored lists keep no No because the query has no such
                // column.
                ColumnsList = "No," + ColumnsList;
                HeTextList = "No," + HeTextList;
                Common.PubFun.DGWHeadStr(dgwDataSource, ColumnsList, HeTextList, false);
            }
            else
            {
                // With no saved titles a fixed placeholder layout is shown and searching is
                // disabled.
                string ColumnsList = "No,Par1,Par2,Par3,ts";
                string HeTextList = "No,参数A,参数B,参数C,打印时间";
                Common.PubFun.DGWHeadStr(dgwDataSource, ColumnsList, HeTextList, false);
                btSea.Enabled = false;
                MessageBox.Show("无数据可查询!");
            }
        }

        private void btSea_Click(object sender, EventArgs e)
        {
            try
            {
                string strsql = "";
                DataTable dt = new DataTable();
                DataGridView dgw = dgwDataSource;
                // Old results are cleared before the query so a failed search leaves an empty
                // grid.
                dgw.Rows.Clear();

                // WHERE 1=1 lets every optional filter be appended the same way with " and ".
                strsql = "SELECT  " + StrColumnsList + "  from Data left join ModInf on ModInf.ID=Data.ModID WHERE 1=1";
                string[] arrStr = StrColumnsList.Split(',');  //数据查询列表查询列各字段显示值
                string[] HeArrStr = StrHeTextList.Split(',');//数据查询列表表头显示值

                int i;
                int Count = KJNum;
                TextBox[] tb = new TextBox[Count];
                tb[0] = tb1;
                tb[1] = tb2;
                tb[2] = tb3;
                tb[3] = tb4;
                tb[4] = tb5;
                tb[5] = tb6;

                CheckBox[] cb = new CheckBox[Count];
                cb[0] = cb1;
                cb[1] = cb2;
                cb[2] = cb3;
                cb[3] = cb4;
                cb[4] = cb5;
                cb[5] = cb6;
                // Count becomes the smaller of six and the number of query columns, so arrStr[i]
                // stays in range.
                if (arrStr.Length < Count) Count = arrStr.Length;

                for (i = 0; i < Count; i++)//参数查询列表查询条件
                {
                    if (cb[i].Checked)
                    {
                        // The sixth pair filters column F10 while the others filter their own
                        // column; text is wrapped in % so it matches anywhere, and a ticked box
                        // with empty text matches every non-null value.
                        if (i == KJNum - 1) strsql = strsql + " and F10 like '%" + tb[i].Text.Replace("'", "''") + "%'";
                        else strsql = strsql + " and " + arrStr[i] + " like '%" + tb[i].Text.Replace("'", "''") + "%'";
                    }
                }

                if (cbDT.Checked)
                {
                    // Whole-day bounds: the same day in both pickers covers 00:00:00 to 23:59:59
                    // of that day; if dtp1 is later than dtp2 the BETWEEN range is empty.
                    strsql = strsql + " AND DatTim BETWEEN '" + dtp1.Value.ToString("yyyy-MM-dd") 
                        + " 00:00:00' AND '" + dtp2.Value.ToString("yyyy-MM-dd") + " 23:59:59'";
                }

                strsql = strsql + " order by Data.ID";
                dt = Common.PubFun.GetData(strsql, Common.PubFun.CurDBType);

                // Values are copied by position, so result column j lands in grid column j+1 after
                // the row number.
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    ArrayList str = new ArrayList();
                    str.Add(i + 1);
                    for (int j = 0; j < arrStr.Length; j++)
                    {
                        str.Add(dt.Rows[i][j].ToString());
                    }
                    dgw.Rows.Add(str.ToArray());
                }
                // Switches from the designer's DisplayedCells sizing to AllCells once data is
                // loaded.
                dgw.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;            //自动列宽
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void DataSearch_SizeChanged(object sender, EventArgs e)
        {
            asc.controlAutoSize(this);//自适应窗体大小

        }

        private void btOutExcel_Click(object sender, EventArgs e)
        {
            // The export name is the local time as 14 digits from year to second, so exports in
            // different seconds get different names.
            string FileName = DateTime.Now.ToString("yyyyMMddHHmmss");
            Common.PubFun.NewExportExcel(FileName, dgwDataSource);
        }

        private void btDel_Click(object sender, EventArgs e)
        {
            DataGridView dg = dgwDataSource;

            if (dg.CurrentRow == null)
            {
                MessageBox.Show("请选择要删除的的记录!");
            }
            else
            {
                // Blank or whitespace input cancels without a message.
                string tmppwd = InputBox.ShowInputBox("请输入管理员(admin)的密码", true);
                if (tmppwd.Trim() == string.Empty)
                {
                    return;
                }
                // Checked against UserPWAdmin, not the AdmPW used by the reprint panel.
                if (tmppwd.Trim() == Common.PubFun.UserPWAdmin)
                {
                    // The key column is passed as "ID_ID" under Access and "ID" otherwise, the
                    // header texts Init gave the ID column in each case; the grid is searched
                    // again only when DelData returns a positive count.
                    int i = Common.PubFun.DelData(dg, "Data", Common.PubFun.CurDBType == Common.PubFun.DBType.ACCESS ? "ID_ID" : "ID", "ID", true, true);
                    if (i > 0)
                    {
                        btSea_Click(null, null);
                    }
                }
                else
                {
                    MessageBox.Show("密码错误!");
                }
            }
        }

        private void TxtPassPW_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the password box does the same as the confirm button.
            if (e.KeyCode == Keys.Enter)
            {
                ButIn_Click(null, null);
            }
        }

        /// <summary>
        /// Fills the shared PriTarTitle with the saved titles of the fixed template named in the
        /// query, in [Order]; when it has no titles the earlier array is left as it was.
        /// </summary>
        private void GetPriTarTitle()
        {   
            string strSql = "";
            DataTable dt = new DataTable();

            int ModID = Convert.ToInt32(Common.PubFun.ExecuteSqlReturnObject
            ("SELECT ID FROM ModInf where ModName='标准模板-勿删'", Common.PubFun.CurDBType));

            strSql = "select TarTitle from Target where SaveFlag=1 and ModID=" + ModID + " order by [Order]";
            dt = Common.PubFun.GetData(strSql, Common.PubFun.CurDBType);

            int cnt = dt.Rows.Count;
            if (cnt > 0)
            {
                Common.PubFun.PriTarTitle = new string[cnt];
                for (int i = 0; i < cnt; i++)
                {
                    string TarTitle = dt.Rows[i]["TarTitle"].ToString();
                    Common.PubFun.PriTarTitle[i] = TarTitle;
                }
            }
        }

        private void ButIn_Click(object sender, EventArgs e)
        {
            if (TxtPassPW.Text == AdmPW)
            {
                // PriTarTitle has to be loaded first because the Pri_Text loop below takes its
                // length from it.
                GetPriTarTitle();
                PanePass.Visible = false;

                DataGridView DGW = dgwDataSource;
                if (DGW.CurrentRow == null) return;
                // These cells are read by column name, and CusProModID, ModName, Data.ID and
                // pribdnum are in the non-Access column list from Init.
                int CusProModID = Convert.ToInt32(DGW.CurrentRow.Cells["CusProModID"].Value);
                string ModName = DGW.CurrentRow.Cells["ModName"].Value.ToString();

                string str = "select CengJi,Mod1,Mod2,Mod3,PriNumA,PriNumB,PriNumC,ID from ProModMan  where ID=" + CusProModID + "";
                DataTable dt = Common.PubFun.GetData(str, Common.PubFun.CurDBType);
                if (dt.Rows.Count > 0)
                {
                    string PriName = "";

                    // The printer follows which template slot of the product entry matches the
                    // row's template: Mod1 gives PriA, Mod2 PriB, Mod3 PriC; with no match PriName
                    // stays empty.
                    if (ModName == dt.Rows[0]["Mod1"].ToString()) PriName = PriA;
                    else if (ModName == dt.Rows[0]["Mod2"].ToString()) PriName = PriB;
                    else if (ModName == dt.Rows[0]["Mod3"].ToString()) PriName = PriC;

                    int[] arrSize = RetSize(ModName);

                    // One label whose values are grid cells 1 to PriTarTitle.Length, skipping the
                    // row number column.
                    Common.PubFun.Pri_Text = new string[1][];
                    Common.PubFun.Pri_Text[0] = new string[Common.PubFun.PriTarTitle.Length];
                    for (int j = 0; j < Common.PubFun.PriTarTitle.Length; j++)
                    {
                        Common.PubFun.Pri_Text[0][j] = DGW.CurrentRow.Cells[j + 1].Value.ToString();
                    }
                    // PriRepeatFlag is raised only around the PriLab call and lowered right after
                    // it.
                    Common.PubFun.PriRepeatFlag = true;
                    PriLab(true, arrSize[0], arrSize[1], 1, ModName, PriName);
                    Common.PubFun.PriRepeatFlag = false;
                    // The count is raised in the database first; the grid cell follows only when
                    // the update changed a row, keeping both in step.
                    int ID = Convert.ToInt32(DGW.CurrentRow.Cells["Data.ID"].Value);
                    string sql = "update data set pribdnum=pribdnum+1 where ID=" + ID + "";
                    if (Common.PubFun.ExecuteSql(sql, Common.PubFun.CurDBType) > 0)
                    {
                        DGW.CurrentRow.Cells["pribdnum"].Value = Convert.ToInt16(DGW.CurrentRow.Cells["pribdnum"].Value) + 1;
                    }
                }
                else
                {
                    MessageBox.Show("打印数据不是前端打印的，无法补打!");
                }
                // The password box is cleared after each attempt that gets past the row check.
                TxtPassPW.Text = "";
            }
            else
            { 
                MessageBox.Show("密码错误!");
            }
        }

        private void btExit_Click(object sender, EventArgs e)
        {
            PanePass.Visible = false;
        }

        private void btIn_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "xls文件(*.xls)|*.xls|xlsx文件(*.xlsx)|*.xlsx";
            if (op.ShowDialog() == DialogResult.OK)
            {
                // Only xls and xlsx are offered; the first sheet of the chosen workbook is
                // imported.
                string localFilePath = op.FileName;
                // Extension is the text after the last dot, in lower case:
                // "data.v2.XLSX" gives "xlsx".
                string fileExt = localFilePath.Substring(localFilePath.LastIndexOf('.') + 1, localFilePath.Length - localFilePath.LastIndexOf('.') - 1).ToLower();
                ISheet sheet = null;

                if (fileExt == "xlsx")
                {
                    try
                    {
                        using (FileStream fs = new FileStream(localFilePath, FileMode.Open, FileAccess.Read))
                        {
                            XSSFWorkbook xssfworkbook = new XSSFWorkbook(fs);
                            sheet = xssfworkbook.GetSheetAt(0);         //显示表
                        }
                    }
                    catch (Exception exp)
                    {
                        throw exp;
                    }
                }
                else if (fileExt == "xls")
                {
                    try
                    {
                        using (FileStream fs = new FileStream(localFilePath, FileMode.Open, FileAccess.Read))
                        {
                            HSSFWorkbook hssfworkbook = new HSSFWorkbook(fs);
                            sheet = hssfworkbook.GetSheetAt(0);         //显示表
                        }
                    }
                    catch (Exception exp)
                    {
                        throw exp;
                    }
                }

                // LastRowNum is the zero-based index of the last row: a header plus 100 data rows
                // gives 100, the number of data rows, used as the progress maximum.
                int LastRowNum = sheet.LastRowNum;      //行数（0开始）即行数
                System.Collections.IEnumerator rows = sheet.GetRowEnumerator();

                int jishi = 0;
                IRow row = null;

                btIn.Enabled = false;
                lbWait2.Text = "导入数据中，请稍候!";
                lbWait2.Visible = true;
                pbWait2.Visible = true;
                pbWait2.Value = 0;
                pbWait2.Maximum = LastRowNum;


                DataGridView dgw = dgwDataSource;
                // The first MoveNext skips the header row.
                rows.MoveNext();

                string str1;
                // One timestamp is taken for the whole import, so every imported row gets the same
                // DatTim.
                string ScanSaveModDatTim = Common.PubFun.RetDT();      //保存数据时间
                string F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, Ser;//参数
                string[] strCusParNo, strObj;

                int tmpcnt = 0;
                while (rows.MoveNext())
                {
                    jishi++;
                    row = (IRow)rows.Current;
                    // Sheet columns 1 to 11 map to F1 to F11 and column 13 to Ser; columns 0 and
                    // 12 are not read, and Convert.ToString turns a missing cell into an empty
                    // string.
                    F1 = Convert.ToString(row.GetCell(1));
                    F2 = Convert.ToString(row.GetCell(2));
                    F3 = Convert.ToString(row.GetCell(3));
                    F4 = Convert.ToString(row.GetCell(4));
                    F5 = Convert.ToString(row.GetCell(5));
                    F6 = Convert.ToString(row.GetCell(6));
                    F7 = Convert.ToString(row.GetCell(7));
                    F8 = Convert.ToString(row.GetCell(8));
                    F9 = Convert.ToString(row.GetCell(9));
                    F10 = Convert.ToString(row.GetCell(10));
                    F11 = Convert.ToString(row.GetCell(11));
                    Ser = Convert.ToString(row.GetCell(13));


                    // A row is inserted only when no Data row already has the same F11, so
                    // importing the same file again adds nothing for rows already there.
                    if (!Common.PubFun.ExecuteSqlReturnBool("select ID from data where F11='" + F11.Replace("'", "''") + "'", Common.PubFun.CurDBType))
                    {
                        str1 = "F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,DatTim,Ser,CengJi";
                        strCusParNo = str1.Split(',');
                        // Imported rows are stored with CengJi 0.
                        strObj = new string[] { F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, ScanSaveModDatTim, Ser, "0" };
                        Common.PubFun.SaveDataToDB("data", strCusParNo, strObj, false);
                        tmpcnt++;
                    }


                    pbWait2.Value = jishi;
                    Common.PubFun.Delay(1);
                }
                pbWait2.Visible = false;
                lbWait2.Visible = false;
                btIn.Enabled = true;
                // The message counts only inserted rows, not skipped ones.
                MessageBox.Show("成功导入" + tmpcnt + "条数据!");

            }
        }

        private void PriLab(bool flag, double PaperWid, double PaperHei, int PriNum, string PriModName, string PriName)
        {
            //标签打印设计
            PrintDocument pd = new PrintDocument();
            // PaperSize takes hundredths of an inch. For example, width 50, LabJGX 2, XSToMM 25.4,
            // LabColCnt 1: 52 / 25.4 * 100 ≈ 204.7, which Convert.ToInt32 rounds to 205. Height is
            // multiplied by the row count LabRowCnt, with the row gap LabJGY.
            PaperWid = (PaperWid + Common.PubFun.LabJGX) / Common.PubFun.XSToMM * 100 * Common.PubFun.LabColCnt;
            PaperHei = (PaperHei + Common.PubFun.LabJGY) / Common.PubFun.XSToMM * 100 * Common.PubFun.LabRowCnt;
            //如果打印份数指定为y，则确保循环y次，不受打印机张数限制
            if (Common.PubFun.LabType == 0)
            {
                // With LabType 0, direct printing uses PriNum copies and preview uses 1; any other
                // LabType always uses 1.
                if (!flag) Common.PubFun.PriCount = 1;
                else Common.PubFun.PriCount = PriNum;
            }
            else Common.PubFun.PriCount = 1;

            //指定纸张大小
            PaperSize ps = new PaperSize("CustomSize", Convert.ToInt32(PaperWid), Convert.ToInt32(PaperHei));
            // The copy count is also carried as the document name text.
            pd.DocumentName = Common.PubFun.PriCount.ToString();
            pd.PrinterSettings.PrinterName = PriName;//指定打印机名称
            pd.PrinterSettings.DefaultPageSettings.PaperSize = ps;
            pd.DefaultPageSettings.PaperSize = ps;
            // Pages are drawn by the shared PriPage handler.
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Common.PubFun.PriPage);

            Common.PubFun.ModName = PriModName;
            // The shared ModName and ModID are switched to the printed template before printing,
            // so they describe it while PriPage runs, and ModName stays changed after this call.
            Common.PubFun.ModID = Convert.ToInt32(Common.PubFun.ExecuteSqlReturnObject("select ID from ModInf where ModName='" + PriModName.Replace("'", "''") + "'", Common.PubFun.CurDBType));

            if (flag)
            {
                //直接调用打印
                pd.Print();
            }
            else
            {
                PrintPreviewDialog ppd = new PrintPreviewDialog { Document = pd };
                ppd.ShowDialog();
            }
        }

        /// <summary>
        /// Reprints every selected grid row as one label each through the shared PriLab, using
        /// printer PriA.
        /// </summary>
        private void btPri_Click(object sender, EventArgs e)
        {
            Common.PubFun.PriRepeatFlag=true;
            string[] arrParTitle = null;
            string[][] arrParContext = null;
            // Titles come from StrTarTitleList; null is reported as a title error and nothing
            // prints.
            arrParTitle = Common.PubFun.StrTarTitleList;
            if (arrParTitle != null)
            { 
                DataGridView dgw = dgwDataSource;
                int SelRowCnt = dgw.SelectedRows.Count;
                arrParContext = new string[SelRowCnt][];
                int FZCnt = arrParTitle.Length;

                int Num = 0;
                for (int i = 0; i < SelRowCnt; i++)
                {
                    // This loop runs once, so each selected row gives exactly one entry, filled
                    // from cells 1 to the title count.
                    for (int j = 0; j < 1; j++)
                    {
                        string[] TempPriContext = new string[FZCnt];
                        for (int n = 0; n < FZCnt; n++)
                        {
                            TempPriContext[n] =dgw.SelectedRows[i].Cells[n+1].Value.ToString();
                        }
                        arrParContext[Num++] = TempPriContext;
                    }
                }
                // The last argument is true when the preview box is unchecked.
                Common.PubFun.PriLab("", PriA, arrParTitle, arrParContext, !cbJYPri.Checked);
            }
            else
            {
                MessageBox.Show("标题参数异常!");
            
            }

            Common.PubFun.PriRepeatFlag = false;
        }

        //获取标签尺寸
        private int[] RetSize(string ModName)
        {
            // Both sizes stay 0 when the template or a size line is missing.
            int[] arrSize = new int[2];
            string sql = "select LabInf from ModInf where ModName='" + ModName.Replace("'", "''") + "'";
            DataTable dt = Common.PubFun.GetData(sql, Common.PubFun.CurDBType);
            string[] str = null;
            string strtmp = "";
            if (dt.Rows.Count > 0)
            {
                strtmp = dt.Rows[0]["LabInf"].ToString();
                // LabInf holds one setting per CRLF line; the first line whose first field is
                // "size" gives width and height, e.g. "size,60,40" returns {60, 40}.
                str =System.Text.RegularExpressions.Regex.Split(strtmp, "\r\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                for (int i = 0; i < str.Length; i++)
                {
                    string[] arr = str[i].Split(',');
                    if (arr[0] == "size")
                    {
                        arrSize[0] = Convert.ToInt32(arr[1]);
                        arrSize[1] = Convert.ToInt32(arr[2]);
                        break;
                    }
                }
            }
            return arrSize;
        }

        private void DataSearch_Load(object sender, EventArgs e)
        {
            try
            {
                string strSql = "select  PriA,PriB,PriC from Pri ";

                // Only PriA is reread, from the current database type; PriB and PriC keep the
                // values read from Access in the constructor, and on failure PriA keeps its
                // earlier value.
                DataTable dt = Common.PubFun.GetData(strSql, Common.PubFun.CurDBType);
                if (dt.Rows.Count > 0)
                {
                    PriA = dt.Rows[0]["PriA"].ToString();
                }
            }
            catch (Exception)
            {
            }
            // ModName is set again here because InitSaveDataA takes it as its argument.
            if (Common.PubFun.CusType == 1) Common.PubFun.ModName = "标签";
            Common.PubFun.InitSaveDataA(Common.PubFun.ModName);
        }

    }
}
