/*
 * Edits the data items of one label object, stored as rows of Target_List and listed in the
 * dgwQuYu grid, where each item takes its text from fixed text, another object, an Excel column,
 * an Access field, a SQL Server column, a date or a serial number. Handlers write each change with
 * Common.PubFun.ExecuteSqlPar, then update the touched grid cells and rebuild the joined text in
 * tbText. GetTarInf loads a saved item into the page for its type while TextChaFlag is set, so the
 * change handlers fired by filling controls do not write back. Binding an Excel, Access or SQL
 * Server source records its type in shared PubFun state and in the DataType table. The rest
 * handles custom date definitions, serial prefixes and suffixes, number base, title and barcode
 * type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Template_Self_Print
{
    public partial class TextLabelSetting : Form
    {
        //窗体名、类型名、标题之间的分割符
        private string fengefu = "|";
        //Excel文件中作为数据源的工作表序号
        private int sheetIndex = 0;
        //第一次改条码类型前的类型，取消时还原
        private Common.BarcodeType? BTInit = null;

        #region 数据项
        /// <summary>
        /// 各数据项的TextData按LabExcelDataFG连起来，同GetTextList
        /// </summary>
        private string RetSumTextData()
        {
            // The placeholder new row is skipped. An empty or null cell yields an empty string but
            // still gets a separator, so the items "A", "" and "C" give A, separator, separator,
            // C.
            List<string> list = new List<string>();
            for (int i = 0; i < dgwQuYu.Rows.Count; i++)
            {
                if (!dgwQuYu.Rows[i].IsNewRow) list.Add(Convert.ToString(dgwQuYu.Rows[i].Cells["TextData"].Value));
            }
            return string.Join(Common.PubFun.LabExcelDataFG, list.ToArray());
        }

        /// <summary>
        /// 改写当前行及其Target_List记录：文本、类型、子类型(日期格式序号或序列位数)；日期另存偏移天数
        /// </summary>
        private void TextChange(string text, int dataType, byte subType)
        {
            // Returns without writing when nothing is selected or the row has no ID yet, so edits
            // made on the unsaved placeholder row are not stored here.
            if (dgwQuYu.CurrentRow == null || dgwQuYu.CurrentRow.Cells["ID"].Value == null) return;
            int ID = Convert.ToInt32(dgwQuYu.CurrentRow.Cells["ID"].Value);
            int n;
            // Date items reuse the ExcelColunmIndex column to hold the day offset from NUCurDayPY,
            // and GetTarInf reads it back from that same column; other types leave that column
            // untouched.
            if (dataType == (byte)Common.DataSourceType.Date)
                n = Common.PubFun.ExecuteSqlPar("update Target_List set TextData=@p0,DataType=@p1,DTType_SerLen=@p2,ExcelColunmIndex=@p3 where ID=@p4", Common.PubFun.CurDBType, text, dataType, subType, Convert.ToInt32(NUCurDayPY.Value), ID);
            else
                n = Common.PubFun.ExecuteSqlPar("update Target_List set TextData=@p0,DataType=@p1,DTType_SerLen=@p2 where ID=@p3", Common.PubFun.CurDBType, text, dataType, subType, ID);
            // Grid cells change only when the update reports affected rows, which keeps them in
            // step with the database; tbText is rebuilt either way.
            if (n > 0)
            {
                dgwQuYu.CurrentRow.Cells["TextData"].Value = text;
                dgwQuYu.CurrentRow.Cells["DataType"].Value = dataType.ToString();
                dgwQuYu.CurrentRow.Cells["DTType_SerLen"].Value = subType.ToString();
            }
            tbText.Text = RetSumTextData();
        }

        //本对象下一个数据项的顺序号
        private int NextCurRow()
        {
            // Example: items with CurRow 1, 2 and 5 give 6, so a new item always goes after the
            // highest position even when there are gaps.
            DataTable dt = Common.PubFun.GetDataPar("select max(CurRow)+1 from Target_List where TarID=@p0", Common.PubFun.CurDBType, Common.PubFun.TarID);
            // With no items, max() returns NULL, so the first item gets position 1.
            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value) return 1;
            return Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// 当前行为新行时添加数据项，否则改写当前行
        /// </summary>
        private void SetPart(string text, byte dataType, string filedName, object tarIDSon)
        {
            // A null DataType cell marks the grid's placeholder row, which has never been saved,
            // so it takes the insert path; a saved item is rewritten in place by its ID.
            if (dgwQuYu.CurrentRow.Cells["DataType"].Value == null)
            {
                string sql = "insert into Target_List(TarID,DataType,TextData,FiledName,TarID_Son,CurRow) values (@p0,@p1,@p2,@p3,@p4,@p5)";
                // NextCurRow puts the new item last; on success InitData is called so the grid
                // picks up the new row and its database ID.
                if (Common.PubFun.ExecuteSqlPar(sql, Common.PubFun.CurDBType, Common.PubFun.TarID, dataType, text, filedName, tarIDSon, NextCurRow()) > 0)
                    InitData();
            }
            else
            {
                int ID = Convert.ToInt32(dgwQuYu.CurrentRow.Cells["ID"].Value);
                string sql = "update Target_List set TextData=@p0,DataType=@p1,FiledName=@p2,TarID_Son=@p3 where ID=@p4";
                // Unlike the insert path, CurRow is kept and only the edited cells and the joined
                // text are refreshed.
                if (Common.PubFun.ExecuteSqlPar(sql, Common.PubFun.CurDBType, text, dataType, filedName, tarIDSon, ID) > 0)
                {
                    dgwQuYu.CurrentRow.Cells["TextData"].Value = text;
                    dgwQuYu.CurrentRow.Cells["DataType"].Value = dataType.ToString();
                    dgwQuYu.CurrentRow.Cells["FiledName"].Value = filedName;
                }
                tbText.Text = RetSumTextData();
            }
        }

        /// <summary>
        /// 把第rowIndex行数据项的设定装入对应的数据源页；新行不装入
        /// </summary>
        private void GetTarInf(int rowIndex)
        {
            // Indices outside the grid are ignored.
            if (rowIndex < 0 || rowIndex >= dgwQuYu.Rows.Count) return;
            DataGridViewRow row = dgwQuYu.Rows[rowIndex];
            // The placeholder row has no stored settings, so nothing is loaded for it.
            if (row.Cells["DataType"].Value == null) return;
            // The row is made current when it is not already, because the change handlers and
            // TextChange act on CurrentRow.
            if (dgwQuYu.CurrentRow == null || dgwQuYu.CurrentRow.Index != rowIndex) dgwQuYu.CurrentCell = row.Cells[0];
            int ID = Convert.ToInt32(row.Cells["ID"].Value);
            byte DType = Convert.ToByte(row.Cells["DataType"].Value);
            string TextData = Convert.ToString(row.Cells["TextData"].Value);
            string FiledName = Convert.ToString(row.Cells["FiledName"].Value);
            // Reads the columns the grid does not show: child object, date offset, number base and
            // date format or serial length.
            DataTable dt = Common.PubFun.GetDataPar("select TarID_Son,ExcelColunmIndex,jinzhi,DTType_SerLen from Target_List where ID=@p0", Common.PubFun.CurDBType, ID);
            if (dt.Rows.Count == 0) return;
            DataRow dr = dt.Rows[0];
            //DataType对应cbDataSource的项：0固定文本 1标签对象 3Excel 7ACCESS(域S:为SQLSERVER) 4SQLSERVER 5日期 6序列
            int Index = -1;
            // The SQL test, including the "域S:" text prefix, comes before the Access test, so
            // Access-typed items whose text starts with "域S:" open on the SQL Server page. An
            // unknown type leaves Index at -1, which clears the source selection.
            if (DType == Common.PubFun.DataType.Screen) Index = 0;
            else if (DType == Common.PubFun.DataType.Crtl) Index = 1;
            else if (DType == Common.PubFun.DataType.Excel) Index = 2;
            else if (DType == Common.PubFun.DataType.SQL || TextData.StartsWith("域S:")) Index = 4;
            else if (DType == Common.PubFun.DataType.ACCESS) Index = 3;
            else if (DType == Common.PubFun.DataType.Date) Index = 5;
            else if (DType == Common.PubFun.DataType.SerialNumber) Index = 6;
            // Held true until the end so that the TextChanged and SelectedIndexChanged handlers
            // set off by filling the controls return early instead of rewriting Target_List.
            TextChaFlag = true;
            cbDataSource.SelectedIndex = Index;
            if (Index == 0) rtb0_Content.Text = TextData;
            else if (Index == 1 && dr["TarID_Son"] != DBNull.Value)
            {
                DataTable dtSon = Common.PubFun.GetDataPar("select TarName from Target where ID=@p0", Common.PubFun.CurDBType, dr["TarID_Son"]);
                if (dtSon.Rows.Count > 0) cb1_FormName.Text = dtSon.Rows[0]["TarName"].ToString();
            }
            else if (Index == 2) cb3_ColumnName.Text = FiledName;
            else if (Index == 3) comAccessFiled.Text = FiledName;
            else if (Index == 4) cb4_ColumnName.Text = FiledName;
            else if (Index == 5)
            {
                // The day offset is stored in ExcelColunmIndex; see TextChange.
                if (dr["ExcelColunmIndex"] != DBNull.Value) NUCurDayPY.Value = Convert.ToDecimal(dr["ExcelColunmIndex"]);
                // A missing format counts as 0; a stored index beyond the list leaves the current
                // selection as it is.
                int DTType = dr["DTType_SerLen"] == DBNull.Value ? 0 : Convert.ToInt32(dr["DTType_SerLen"]);
                //改选格式时由cb5_DateFormat_SelectedIndexChanged按当前日期重算该项
                if (DTType < cb5_DateFormat.Items.Count) cb5_DateFormat.SelectedIndex = DTType;
            }
            else if (Index == 6)
            {
                tbSer.Text = TextData;
                // The length is applied only inside nuSer's range, since a NumericUpDown throws on
                // an out-of-range Value.
                if (TextData.Length >= nuSer.Minimum && TextData.Length <= nuSer.Maximum) nuSer.Value = TextData.Length;
                // JinZhiSaveFlag stops comJinZhi_SelectedIndexChanged from writing the base back
                // while loading. An empty or "0" base shows as "10进制", and "16" shows as "16进制".
                JinZhiSaveFlag = true;
                string jz = Convert.ToString(dr["jinzhi"]);
                comJinZhi.Text = (jz == "" || jz == "0" ? "10" : jz) + "进制";
                JinZhiSaveFlag = false;
                ShowSerJinZhi();
                GetSerList(ID);
            }
            TextChaFlag = false;
        }

        /// <summary>
        /// Swaps the current item with its neighbour (step -1 up, +1 down) and renumbers every
        /// item's CurRow as 1..n in grid order. Example: items A, B, C with B moved up give B=1,
        /// A=2, C=3, and any earlier gaps or duplicates disappear.
        /// </summary>
        private void dgwQuYu_Move(int step)
        {
            if (dgwQuYu.CurrentRow == null || dgwQuYu.CurrentRow.IsNewRow) return;
            int cur = dgwQuYu.CurrentRow.Index;
            int other = cur + step;
            // Moves past either end, or onto the placeholder row, are ignored.
            if (other < 0 || other >= dgwQuYu.Rows.Count || dgwQuYu.Rows[other].IsNewRow) return;
            //按列表顺序重排CurRow，并交换两行
            List<object> ids = new List<object>();
            for (int i = 0; i < dgwQuYu.Rows.Count; i++)
            {
                if (!dgwQuYu.Rows[i].IsNewRow) ids.Add(dgwQuYu.Rows[i].Cells["ID"].Value);
            }
            // Grid indices match list indices because the placeholder row is always last in a
            // DataGridView.
            object t = ids[cur]; ids[cur] = ids[other]; ids[other] = t;
            for (int i = 0; i < ids.Count; i++)
            {
                Common.PubFun.ExecuteSqlPar("update Target_List set CurRow=@p0 where ID=@p1", Common.PubFun.CurDBType, i + 1, ids[i]);
            }
            // The list is reloaded first, then the moved item at its new index is selected again.
            GetTextList();
            dgwQuYu.CurrentCell = dgwQuYu.Rows[other].Cells[0];
        }

        private void tsmUp_Click(object sender, EventArgs e)
        {
            dgwQuYu_Move(-1);
        }

        private void tsmDown_Click(object sender, EventArgs e)
        {
            dgwQuYu_Move(1);
        }

        private void tsmDele_Click(object sender, EventArgs e)
        {
            if (dgwQuYu.CurrentRow == null || dgwQuYu.CurrentRow.IsNewRow) return;
            // Only this row is deleted, and the other items keep their CurRow values and the gap
            // until the next move renumbers them.
            Common.PubFun.ExecuteSqlPar("delete from Target_List where ID=@p0", Common.PubFun.CurDBType, dgwQuYu.CurrentRow.Cells["ID"].Value);
            GetTextList();
        }

        private void tsmDelAll_Click(object sender, EventArgs e)
        {
            // Removes every item whose TarID is the current object.
            Common.PubFun.ExecuteSqlPar("delete from Target_List where TarID=@p0", Common.PubFun.CurDBType, Common.PubFun.TarID);
            GetTextList();
        }
        #endregion

        #region 固定文本、标签对象
        private void rtb0_Content_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, and each run stores the whole text as fixed text with
            // subtype 0.
            if (TextChaFlag || dgwQuYu.CurrentRow == null || dgwQuYu.CurrentRow.Cells["ID"].Value == null) return;
            TextChange(rtb0_Content.Text, (byte)Common.DataSource.GuDingData, 0);
        }

        /// <summary>
        /// 引用另一个对象：TarID_Son为该对象，文本为其数据项连起来的文本
        /// </summary>
        private void cb1_FormName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TextChaFlag || cb1_FormName.SelectedIndex < 0 || dgwQuYu.CurrentRow == null) return;
            DataTable dt = Common.PubFun.GetDataPar("select ID from Target where TarName=@p0", Common.PubFun.CurDBType, cb1_FormName.Text);
            // With CusType 1 the lookup is limited to the current module; otherwise it matches by
            // name alone. In both cases the first match is used.
            if (Common.PubFun.CusType == 1)
                dt = Common.PubFun.GetDataPar("select ID from Target where ModID=@p0 and TarName=@p1", Common.PubFun.CurDBType, Common.PubFun.ModID, cb1_FormName.Text);
            if (dt.Rows.Count == 0) return;
            int SonID = Convert.ToInt32(dt.Rows[0]["ID"]);
            dt = Common.PubFun.GetDataPar("select TextData from Target_List where TarID=@p0 order by ID", Common.PubFun.CurDBType, SonID);
            string StrData = "";
            // Concatenates the child's items in ID order with no separator, unlike RetSumTextData.
            // The text is a snapshot taken at selection time.
            for (int i = 0; i < dt.Rows.Count; i++) StrData += dt.Rows[i]["TextData"].ToString();
            // SonID goes into TarID_Son, which GetTarInf uses to show the object's name again.
            SetPart(StrData, (byte)Common.DataSourceType.Crtl, "", SonID);
        }
        #endregion

        #region Excel、ACCESS、SQLSERVER
        /// <summary>
        /// 读入Excel文件的工作表作为数据源：列出列名，并记为当前数据源类型
        /// </summary>
        private void AddExcel(string path)
        {
            try
            {
                IWorkbook workbook;
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    // Only ".xls", in any letter case, is read with HSSF; every other extension is
                    // read as XSSF. The workbook is built inside the using block, so the file is
                    // closed once it has been read.
                    if (Path.GetExtension(path).ToLower() == ".xls") workbook = new HSSFWorkbook(fs);
                    else workbook = new XSSFWorkbook(fs);
                }
                //同时设定ExcelFilePath、sheetnamecur、ExcelColumnsName、Pri_Text、DataMaxRow
                DataTable dt = Common.PubFun.GetSheetDataTable(workbook, path, sheetIndex, Convert.ToInt32(num3_RowIndex.Value));
                // When no sheet table comes back, the column list and the source type stay
                // unchanged.
                if (dt == null) return;
                cb3_ColumnName.Items.Clear();
                cb3_ColumnName.Items.AddRange(Common.PubFun.ExcelColumnsName);
                tbSheetName.Text = Common.PubFun.sheetnamecur;
                tbMaxExcelRow.Text = Common.PubFun.DataMaxRow.ToString();
                Common.PubFun.CurDataType = (byte)Common.DataSource.Excel;
                // The update has no where clause, so every row of the DataType table gets the new
                // type.
                Common.PubFun.ExecuteSqlPar("update DataType set DataType=@p0", Common.PubFun.CurDBType, Common.PubFun.CurDataType);
            }
            catch (Exception ex)
            {
                // Open or parse errors are shown as a message, and the source type is not changed.
                MessageBox.Show(ex.Message);
            }
        }

        private void cb3_ColumnName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TextChaFlag || cb3_ColumnName.SelectedIndex < 0 || dgwQuYu.CurrentRow == null) return;
            // Stores "域E:" plus the column name as the item text, with the column itself in
            // FiledName and no child object.
            SetPart("域E:" + cb3_ColumnName.Text, (byte)Common.DataSource.Excel, cb3_ColumnName.Text, null);
        }

        /// <summary>
        /// 打开ACCESS文件(密码SQL_PW)，列出其中的表
        /// </summary>
        private void AddAccess(string path)
        {
            try
            {
                comAccessTab.Items.Clear();
                // The path is recorded before any check, so it is kept even when opening fails.
                Common.PubFun.AccFilePath0 = path;
                //Mono未实现OleDb，构造OleDbConnection失败会使进程崩溃(见PubFun.NewOleDbConnection)
                if (Type.GetType("Mono.Runtime") != null) throw new NotSupportedException("OleDb(ACCESS)在Mono下不可用");
                using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Jet OLEDB:Database Password=" + Common.PubFun.SQL_PW))
                {
                    conn.Open();
                    // The fourth restriction filters on TABLE_TYPE, so views and system tables are
                    // not listed.
                    DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    for (int i = 0; i < dt.Rows.Count; i++) comAccessTab.Items.Add(dt.Rows[i]["TABLE_NAME"].ToString());
                }
                // Reached only after the file has opened and its tables have been listed.
                Common.PubFun.CurDataType = (byte)Common.DataSource.Access;
                Common.PubFun.ExecuteSqlPar("update DataType set DataType=@p0", Common.PubFun.CurDBType, Common.PubFun.CurDataType);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btAccess_Click(object sender, EventArgs e)
        {
            OpenFileDialog o = new OpenFileDialog();
            o.Filter = "ACCESS文件(*.mdb;*.accdb)|*.mdb;*.accdb";
            if (o.ShowDialog() != DialogResult.OK) return;
            tbAccessFilePath.Text = o.FileName;
            // The password box is copied into SQL_PW, the same field that btERPSave_Click uses for
            // the SQL Server password, so a later save of either overwrites the other.
            Common.PubFun.SQL_PW = tbAccMM.Text;
            AddAccess(o.FileName);
        }

        private void comAccessTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                comAccessFiled.Items.Clear();
                // CurTableName is set before the query, so it stays set even if the query fails.
                Common.PubFun.CurTableName = comAccessTab.Text;
                //表名不能作为参数，方括号内的]写两次
                DataTable dt = Common.PubFun.RetDT("select * from [" + comAccessTab.Text.Replace("]", "]]") + "]");
                // The whole table is loaded: its columns give the field list and its row count
                // gives the maximum row.
                for (int i = 0; i < dt.Columns.Count; i++) comAccessFiled.Items.Add(dt.Columns[i].ColumnName);
                Common.PubFun.DataMaxRow = dt.Rows.Count;
                nud_Access_MaxRow.Text = dt.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void comAccessFiled_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TextChaFlag || comAccessFiled.SelectedIndex < 0 || dgwQuYu.CurrentRow == null) return;
            // Stores "域A:" plus the field name, with the field in FiledName.
            SetPart("域A:" + comAccessFiled.Text, (byte)Common.DataSource.Access, comAccessFiled.Text, null);
        }

        /// <summary>
        /// 列出绑定的SQL Server数据库中的表，并选中当前表(随之列出其列)
        /// </summary>
        private void GetSqlTab()
        {
            btFresh_Click(null, null);
            cb4_TableName.Text = Common.PubFun.CurTableName;
        }

        /// <summary>
        /// 保存SQL Server的连接设置并重新列出其中的表
        /// </summary>
        private void btERPSave_Click(object sender, EventArgs e)
        {
            Common.PubFun.SQL_IP = txtBoxSQLIP.Text;
            Common.PubFun.SQL_DB = txtBoxSQLDB.Text;
            Common.PubFun.SQL_User = txtBoxSQLUserName.Text;
            Common.PubFun.SQL_PW = txtBoxSQLPW.Text;
            // sqlserverConn is rebuilt from the four saved fields on every save.
            Common.PubFun.sqlserverConn = "server = " + Common.PubFun.SQL_IP + ";database = " + Common.PubFun.SQL_DB + ";user = " + Common.PubFun.SQL_User + ";pwd = " + Common.PubFun.SQL_PW;
            Common.PubFun.CurDataType = (byte)Common.DataSource.SQLSER;
            Common.PubFun.ExecuteSqlPar("update DataType set DataType=@p0", Common.PubFun.CurDBType, Common.PubFun.CurDataType);
            GetSqlTab();
        }

        /// <summary>
        /// 按绑定的数据源类型显示其最大行与当前行
        /// </summary>
        private void InitDataType()
        {
            // Source types other than these three leave the controls as they are.
            if (Common.PubFun.CurDataType == (byte)Common.DataSource.Excel)
                tbMaxExcelRow.Text = Common.PubFun.DataMaxRow.ToString();
            else if (Common.PubFun.CurDataType == (byte)Common.DataSource.Access)
            {
                nud_Access_MaxRow.Text = Common.PubFun.DataMaxRow.ToString();
                nud_Access_CurRow.Value = Common.PubFun.DataCurRow;
            }
            else if (Common.PubFun.CurDataType == (byte)Common.DataSource.SQLSER)
            {
                tbSQLMax.Text = Common.PubFun.DataMaxRow.ToString();
                numericUpDown1.Value = Common.PubFun.DataCurRow;
            }
        }
        #endregion

        #region 日期
        private void NUCurDayPY_ValueChanged(object sender, EventArgs e)
        {
            // The date is recomputed only when not loading, FontSetFlag is set, a format is chosen
            // and the current item is a Date item; changing the offset while another type is
            // selected stores nothing.
            if (TextChaFlag || !FontSetFlag || cb5_DateFormat.SelectedIndex < 0 || dgwQuYu.CurrentRow == null) return;
            if (Convert.ToString(dgwQuYu.CurrentRow.Cells["DataType"].Value) == ((byte)Common.DataSourceType.Date).ToString())
                cb5_DateFormat_SelectedIndexChanged(sender, e);
        }

        //选中已存的定义时放入定义框
        private void comZDY_TextChanged(object sender, EventArgs e)
        {
            // Shared by the three combos; the sender decides which definition box receives the
            // text.
            if (sender == comZDY_Year) tbZDY_Year.Text = comZDY_Year.Text;
            else if (sender == comZDY_Mon) tbZDY_Mon.Text = comZDY_Mon.Text;
            else if (sender == comZDY_Day) tbZDY_Day.Text = comZDY_Day.Text;
        }

        /// <summary>
        /// 自定义日期的年(1)、月(2)、日(3)定义：存入当前数据项的DateZDY，新的定义另存入DateZDYMod；
        /// 用户按下保存时(sender不为null)重算该项日期
        /// </summary>
        private void SaveZDY(byte ZDYType, TextBox tb, ComboBox com, object sender)
        {
            if (TextChaFlag || dgwQuYu.CurrentRow == null || dgwQuYu.CurrentRow.Cells["ID"].Value == null) return;
            int ID = Convert.ToInt32(dgwQuYu.CurrentRow.Cells["ID"].Value);
            //首次由cb5_DateFormat自动保存(sender为null)且定义框为空时，存入随后默认选中的第一个已存定义
            if (sender == null && tb.Text == "" && com.Items.Count > 0) tb.Text = com.Items[0].ToString();
            // The column name comes from three fixed names only, and any type other than 1 or 2
            // writes Day_ZDY.
            string col = ZDYType == 1 ? "Year_ZDY" : (ZDYType == 2 ? "Mon_ZDY" : "Day_ZDY");
            // Keeps one DateZDY row per item, keyed by TarListID: the first save inserts a row
            // holding just this column, and later saves update it.
            if (Common.PubFun.GetDataPar("select TarListID from DateZDY where TarListID=@p0", Common.PubFun.CurDBType, ID).Rows.Count > 0)
                Common.PubFun.ExecuteSqlPar("update DateZDY set " + col + "=@p0 where TarListID=@p1", Common.PubFun.CurDBType, tb.Text, ID);
            else
                Common.PubFun.ExecuteSqlPar("insert into DateZDY(TarListID," + col + ") values (@p0,@p1)", Common.PubFun.CurDBType, ID, tb.Text);
            // An empty definition is stored on the item but never added to the saved list.
            // Duplicates are checked against the combo's items rather than the database.
            if (tb.Text != "" && !com.Items.Contains(tb.Text))
            {
                Common.PubFun.ExecuteSqlPar("insert into DateZDYMod(ZDY_YMD,ZDYType) values (@p0,@p1)", Common.PubFun.CurDBType, tb.Text, ZDYType);
                com.Items.Add(tb.Text);
            }
            // Recomputes only on a button press while the format is 自定义; the automatic save from
            // cb5_DateFormat passes a null sender and so does not recurse.
            if (sender != null && cb5_DateFormat.Text == "自定义") cb5_DateFormat_SelectedIndexChanged(sender, EventArgs.Empty);
        }

        private void btSaveYear_Click(object sender, EventArgs e)
        {
            SaveZDY(1, tbZDY_Year, comZDY_Year, sender);
        }

        private void btSaveMon_Click(object sender, EventArgs e)
        {
            SaveZDY(2, tbZDY_Mon, comZDY_Mon, sender);
        }

        private void btSaveDay_Click(object sender, EventArgs e)
        {
            SaveZDY(3, tbZDY_Day, comZDY_Day, sender);
        }

        //删除选中的已存定义
        private void btDel_ZDY_Click(object sender, EventArgs e)
        {
            // Any button other than the year or month delete button is treated as the day one.
            ComboBox com = sender == btDel_Year ? comZDY_Year : (sender == btDel_Mon ? comZDY_Mon : comZDY_Day);
            byte ZDYType = (byte)(sender == btDel_Year ? 1 : (sender == btDel_Mon ? 2 : 3));
            // With nothing selected, nothing is deleted.
            if (com.SelectedIndex < 0) return;
            Common.PubFun.ExecuteSqlPar("delete from DateZDYMod where ZDY_YMD=@p0 and ZDYType=@p1", Common.PubFun.CurDBType, com.Text, ZDYType);
            // Removes the definition only from the saved list; values already stored on items in
            // DateZDY stay.
            com.Items.RemoveAt(com.SelectedIndex);
        }
        #endregion

        #region 序列
        //comJinZhi所选的进制，如"16进制"为16
        private int RetJinZhi()
        {
            // No selection means base 10. Text set by GetTarInf selects the matching item when one
            // exists.
            if (comJinZhi.SelectedIndex < 0) return 10;
            return Convert.ToInt32(comJinZhi.Text.Replace("进制", ""));
        }

        //按所选进制显示起始值
        private void ShowSerJinZhi()
        {
            string s = tbSer.Text.Trim();
            // The limit of 9 digits keeps Convert.ToInt32 in range (999999999 fits in an int). The
            // original length is passed on so the width is kept, as with "0042", which has length
            // 4.
            if (Common.PubFun.IsZNum(s) && s.Length < 10) tbDataJinZhi.Text = Common.PubFun.RetSerJinZhi(Convert.ToInt32(s), RetJinZhi(), s.Length);
            else tbDataJinZhi.Text = "";
        }

        /// <summary>
        /// 序列项：TextData为起始值左补0到所设位数，DTType_SerLen为位数，jinzhi为进制
        /// </summary>
        private void btSerOK_Click(object sender, EventArgs e)
        {
            string s = tbSer.Text.Trim();
            int len = Convert.ToInt32(nuSer.Value);
            // Example: "123" with 2 digits set is rejected, as is any non-numeric text.
            if (!Common.PubFun.IsZNum(s) || s.Length > len)
            {
                MessageBox.Show("起始值必须为不超过" + len + "位的数字!");
                return;
            }
            if (dgwQuYu.CurrentRow == null) return;
            // Example: "42" with 5 digits becomes "00042", and that padded value is shown back in
            // tbSer.
            s = s.PadLeft(len, '0');
            tbSer.Text = s;
            // The placeholder row gets a new serial item holding the padded value, the digit
            // count, the base and the last position.
            if (dgwQuYu.CurrentRow.Cells["DataType"].Value == null)
            {
                string sql = "insert into Target_List(TarID,DataType,TextData,DTType_SerLen,jinzhi,CurRow) values (@p0,@p1,@p2,@p3,@p4,@p5)";
                if (Common.PubFun.ExecuteSqlPar(sql, Common.PubFun.CurDBType, Common.PubFun.TarID, (byte)Common.DataSourceType.SerialNumber, s, len, RetJinZhi(), NextCurRow()) > 0)
                {
                    InitData();
                    // After the reload, the prefix and suffix list is shown for whichever row is
                    // current.
                    GetSerList(Convert.ToInt32(dgwQuYu.CurrentRow.Cells["ID"].Value));
                }
            }
            else
            {
                // For a saved item, TextChange writes the text, type and digit count (as a byte),
                // then the base is written separately.
                TextChange(s, (byte)Common.DataSourceType.SerialNumber, (byte)len);
                Common.PubFun.ExecuteSqlPar("update Target_List set jinzhi=@p0 where ID=@p1", Common.PubFun.CurDBType, RetJinZhi(), dgwQuYu.CurrentRow.Cells["ID"].Value);
            }
            ShowSerJinZhi();
        }

        private void comJinZhi_SelectedIndexChanged(object sender, EventArgs e)
        {
            // JinZhiSaveFlag is set while GetTarInf fills the combo, so loading does not write
            // back.
            if (JinZhiSaveFlag || dgwQuYu.CurrentRow == null) return;
            ShowSerJinZhi();
            // The display updates for any item, but the base is stored only for serial items.
            if (Convert.ToString(dgwQuYu.CurrentRow.Cells["DataType"].Value) != ((byte)Common.DataSourceType.SerialNumber).ToString()) return;
            Common.PubFun.ExecuteSqlPar("update Target_List set jinzhi=@p0 where ID=@p1", Common.PubFun.CurDBType, RetJinZhi(), dgwQuYu.CurrentRow.Cells["ID"].Value);
        }

        /// <summary>
        /// 列出序列项(Target_List.ID为SerID)的前缀/后缀对象，行的Tag为SerList.ID
        /// </summary>
        private void GetSerList(int SerID)
        {
            dgwSerList.Rows.Clear();
            DataTable dt = Common.PubFun.GetDataPar("select ID,QianZhuiFlag,TarName,TextData from SerList where TarListID=@p0 order by ID", Common.PubFun.CurDBType, SerID);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The checkbox is ticked only when QianZhuiFlag reads "1"; the first column is
                // just the 1-based position and is not stored.
                int r = dgwSerList.Rows.Add(i + 1, Convert.ToString(dt.Rows[i]["QianZhuiFlag"]) == "1", dt.Rows[i]["TarName"].ToString(), dt.Rows[i]["TextData"].ToString());
                // The Tag keeps SerList.ID for the delete button and the prefix toggle.
                dgwSerList.Rows[r].Tag = dt.Rows[i]["ID"];
            }
        }

        /// <summary>
        /// 把所选对象加为当前序列项的前缀(可在列表中改为后缀)
        /// </summary>
        private void btAddSer_Click(object sender, EventArgs e)
        {
            if (comSerPDTar.SelectedIndex < 0) return;
            if (dgwQuYu.CurrentRow == null || Convert.ToString(dgwQuYu.CurrentRow.Cells["DataType"].Value) != ((byte)Common.DataSourceType.SerialNumber).ToString())
            {
                MessageBox.Show("请先选择序列数据项!");
                return;
            }
            int SerID = Convert.ToInt32(dgwQuYu.CurrentRow.Cells["ID"].Value);
            //项为"对象名   \r\n文本"，见GetTarSerList
            string[] s = comSerPDTar.Text.Split(new string[] { "   \r\n" }, StringSplitOptions.None);
            // This lookup is always limited to the current module, unlike cb1_FormName, which
            // limits it only when CusType is 1.
            DataTable dt = Common.PubFun.GetDataPar("select ID from Target where ModID=@p0 and TarName=@p1", Common.PubFun.CurDBType, Common.PubFun.ModID, s[0]);
            if (dt.Rows.Count == 0) return;
            // New entries always start as a prefix (flag 1).
            Common.PubFun.ExecuteSqlPar("insert into SerList(TarListID,TarID,TarName,TextData,QianZhuiFlag) values (@p0,@p1,@p2,@p3,@p4)", Common.PubFun.CurDBType, SerID, dt.Rows[0]["ID"], s[0], s.Length > 1 ? s[1] : "", 1);
            GetSerList(SerID);
        }

        //删除按钮删除该项；勾选框为前缀，不勾为后缀
        private void dgwSerList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) are ignored.
            if (e.RowIndex < 0 || dgwQuYu.CurrentRow == null) return;
            DataGridViewRow row = dgwSerList.Rows[e.RowIndex];
            string col = dgwSerList.Columns[e.ColumnIndex].Name;
            if (col == "ButtonDel")
            {
                Common.PubFun.ExecuteSqlPar("delete from SerList where ID=@p0", Common.PubFun.CurDBType, row.Tag);
                GetSerList(Convert.ToInt32(dgwQuYu.CurrentRow.Cells["ID"].Value));
            }
            else if (col == "CheBoxQianZhuiFlag")
            {
                // The content click fires before the checkbox's new value is committed, so without
                // CommitEdit the old state would be written.
                dgwSerList.CommitEdit(DataGridViewDataErrorContexts.Commit);
                // Ticked is stored as 1, unticked as 0.
                Common.PubFun.ExecuteSqlPar("update SerList set QianZhuiFlag=@p0 where ID=@p1", Common.PubFun.CurDBType, Convert.ToBoolean(row.Cells[col].Value) ? 1 : 0, row.Tag);
            }
        }
        #endregion

        #region 字体、标题、条码
        //按偏移换行(rbHuanHang1)或按宽度换行(rbHuanHang2)，只启用所选方式的设定
        private void rbHuanHang2_Click(object sender, EventArgs e)
        {
            // Only the panel of the chosen wrapping mode stays editable.
            PaneHH1.Enabled = !rbHuanHang2.Checked;
            PaneHH2.Enabled = rbHuanHang2.Checked;
        }

        //标题可选时，所选标题即为保存用的标题
        private void comTitleList_TextChanged(object sender, EventArgs e)
        {
            tbTitle.Text = comTitleList.Text;
        }

        /// <summary>
        /// 把标题与保存标志写入对象的Target记录(打印保存配置与数据查询按此取数据项)
        /// </summary>
        private void btSaveTitle_Click(object sender, EventArgs e)
        {
            // Commas and single quotes are removed from the title before it is saved.
            string TitleName = tbTitle.Text.Replace(",", "").Replace("'", "");
            // This title is reserved, so it is refused.
            if (TitleName == "序列号")
            {
                MessageBox.Show("标题名不能为序列号!");
                return;
            }
            byte SaveFlag = (byte)(cbSaveFlag.Checked ? 1 : 0);
            // With CusType 1 only this module's object of that name is updated; otherwise every
            // Target row with that name is.
            if (Common.PubFun.CusType == 1)
                Common.PubFun.ExecuteSqlPar("update Target set TarTitle=@p0,SaveFlag=@p1 where ModID=@p2 and TarName=@p3", Common.PubFun.CurDBType, TitleName, SaveFlag, Common.PubFun.ModID, tbName.Text);
            else
                Common.PubFun.ExecuteSqlPar("update Target set TarTitle=@p0,SaveFlag=@p1 where TarName=@p2", Common.PubFun.CurDBType, TitleName, SaveFlag, tbName.Text);
            // The in-memory text or barcode object also gets the title, chosen by CurDataSource;
            // other sources are updated only in the database.
            if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.TextFlag) text.TitleName = TitleName;
            else if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.QRBarFlag) barcode.TitleName = TitleName;
        }

        private void cbBarcodeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (BarSelFlag || barcode == null || cbBarcodeType.SelectedIndex < 0) return;
            // Only the type before the first change is captured, so later changes do not overwrite
            // the value that a cancel restores.
            if (BTInit == null) BTInit = barcode.BT;
            // SelectedIndex is cast straight to the enum, so the list order must match the
            // BarcodeType values.
            barcode.BT = (Common.BarcodeType)cbBarcodeType.SelectedIndex;
        }
        #endregion
    }
}
