/*
 * Handles the events of the label settings form. Rows of the dgwQuYu grid are bound to a database
 * field or a date format and kept in the Target_List table: a row whose DataType cell is null gets
 * a new record inserted, and any other row is updated by its ID. btSave_Click checks the font and
 * barcode inputs and copies them onto the text or barcode object, depending on
 * Common.PubFun.CurDataSource. It then marks the row saved, carries the text on to referencing
 * targets through UpdTarFatherText, and disposes the form. btCancel_Click clears SaveFlag and
 * restores the barcode type from BTInit.
 */
using System;
using System.Drawing;
using System.Data;
using System.IO;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using FontFamily = System.Drawing.FontFamily;
using System.Globalization;

namespace Template_Self_Print
{
    public partial class TextLabelSetting : Form
    {
        private void cb4_ColumnName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Binds the current grid row to the column picked in cb4_ColumnName and stores "域S:"
            // followed by the field name as its text, so field Qty gives "域S:Qty". A row with no
            // DataType yet gets a new record. Otherwise the record named by the row's ID cell is
            // rewritten. Any exception is shown in a message box.
            try
            {
                string TableName = cb4_TableName.Text;
                string FieldName = cb4_ColumnName.Text;
                // Without a table name nothing is written and the handler stops here.
                if (TableName.Equals(""))
                {
                    MessageBox.Show("请选择数据库表名！");
                    return;
                }

                DataGridView dwg = dgwQuYu;
                string s0 = "域S:" + FieldName;
                string sql = "";

                if (dwg.CurrentRow.Cells["DataType"].Value == null)
                {
                    //获取记录当前最大的DrawOrder
                    string DrawOrder = Convert.ToString(Common.PubFun.ExecuteSqlReturnObject("select max(CurRow)+1 from Target_List where TarID=" + Common.PubFun.TarID, Common.PubFun.CurDBType));
                    if (DrawOrder == "") DrawOrder = "1";
                    // Single quotes are doubled so the text and the field name fit inside SQL
                    // string literals. DataType is stored as the byte value of
                    // DataSourceType.Database.
                    sql = "insert into Target_List(TarID,DataType,TextData,FiledName,CurRow) values (" + Common.PubFun.TarID + "," + (byte)Common.DataSourceType.Database + ",'" + s0.Replace("'", "''") + "','" + FieldName.Replace("'", "''") + "'," + DrawOrder + ")";
                    if (Common.PubFun.ExecuteSql(sql, Common.PubFun.CurDBType) > 0)
                    {
                        // After GetTextList reloads the list, the row at RowCount - 2 is scrolled
                        // to and made current. The code takes that row as the inserted record, one
                        // above the grid's last row. For example, with 6 rows the index used is 4.
                        GetTextList();
                        dwg.FirstDisplayedScrollingRowIndex = dwg.RowCount - 2;
                        dwg.Rows[dwg.Rows.Count - 2].Selected = true;
                        dwg.CurrentCell = dwg.Rows[dwg.Rows.Count - 2].Cells[0];
                    }
                }
                else
                {
                    int ID = Convert.ToInt32(dwg.CurrentRow.Cells["ID"].Value);
                    sql = "update Target_List set TextData='" + s0.Replace("'", "''") + "',DataType=" + (byte)Common.DataSourceType.Database + ",FiledName='" + FieldName.Replace("'", "''") + "' WHERE ID=" + ID;
                    // The grid cells change only when the update reports affected rows, so the
                    // grid matches what was written.
                    if (Common.PubFun.ExecuteSql(sql, Common.PubFun.CurDBType) > 0)
                    {
                        dwg.CurrentRow.Cells["TextData"].Value = s0;
                        dwg.CurrentRow.Cells["DataType"].Value = (byte)Common.DataSourceType.Database;
                    }
                }

                // Both paths end by rebuilding tbText from RetSumTextData.
                tbText.Text = RetSumTextData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void num2_RowIndex_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter (Keys.Return) in the row index box triggers updateDgv. Other keys pass
            // through.
            if (e.KeyCode == Keys.Return)
            {
                updateDgv();
            }
        }

        private void num2_ColumnIndex_KeyDown(object sender, KeyEventArgs e)
        {
            // Same as the row box: Enter in the column index box re-runs updateDgv.
            if (e.KeyCode == Keys.Return)
            {
                updateDgv();
            }

        }

        /// <summary>
        /// 更新DataGirdView
        /// </summary>
        private void updateDgv()
        {
            // Looks up a cell in another form of this assembly. Each exported type whose direct
            // base is Form is instantiated, and its key "Name + fengefu + base type name + fengefu
            // + Text" is compared with cb2_FormName. In the matching form, each DataGridView gets
            // the same key test against cb2_ControlName, and then its headers are compared with
            // cb2_ColumnName. Every exception is swallowed by the empty catch.
            try
            {
                int rIndex = Convert.ToInt32(num2_RowIndex.Value);
                int cIndex = Convert.ToInt32(num2_ColumnIndex.Value);
                // Setting SelectedIndex first makes cb2_ColumnName.Text, which is compared with
                // headers below, the column at cIndex. An index out of range throws and ends the
                // method silently.
                cb2_ColumnName.SelectedIndex = cIndex;
                Type[] ts = System.Reflection.Assembly.GetExecutingAssembly().GetExportedTypes();
                foreach (Type t in ts)
                {
                    // Only types deriving directly from Form qualify. Activator.CreateInstance
                    // needs a public parameterless constructor; if one is missing it throws, and
                    // the whole scan stops.
                    if (t.BaseType == typeof(Form))
                    {
                        Form frm = System.Activator.CreateInstance(t) as Form;

                        string str = frm.Name + fengefu + t.BaseType.Name + fengefu + frm.Text;
                        if (str == cb2_FormName.Text)
                        {
                            // Only the form's top-level Controls are searched, so a grid nested in
                            // a panel or tab page is not reached.
                            foreach (Control ctrl in frm.Controls)
                            {
                                if (ctrl.GetType() == typeof(DataGridView))
                                {
                                    string strCtrl = ctrl.Name + fengefu + ctrl.GetType().Name + fengefu + ctrl.Text;
                                    if (strCtrl == cb2_ControlName.Text)
                                    {
                                        DataGridView dgv = ctrl as DataGridView;
                                        for (int i = 0; i < dgv.ColumnCount; i++)
                                        {
                                            if (dgv.Columns[i].HeaderText == cb2_ColumnName.Text)
                                            {
                                                // The row index is bounded by RowCount before the
                                                // cell at rIndex, cIndex is read.
                                                if (rIndex < dgv.RowCount)
                                                {
                                                    object value = dgv.Rows[rIndex].Cells[cIndex].Value;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // A form is disposed once its checks finish, whether it matched or not.
                        frm.Dispose();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void num3_RowIndex_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the Excel row index box triggers updateExcel.
            if (e.KeyCode == Keys.Return)
            {
                updateExcel();
            }
        }

        private void num3_ColumnIndex_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the Excel column index box also triggers updateExcel.
            if (e.KeyCode == Keys.Return)
            {
                updateExcel();
            }
        }

        private void updateExcel()
        {
            // Opens the workbook named in tb3_FilePath with NPOI. It then asks
            // Common.PubFun.GetSheetDataTable for a table built from the sheetIndex field and the
            // chosen row index. Errors such as a missing or locked file are shown in a message
            // box.
            try
            {
                int rIndex = Convert.ToInt32(num3_RowIndex.Value);
                int cIndex = Convert.ToInt32(num3_ColumnIndex.Value);

                // As in updateDgv, the column combo is moved to the entered column index first. An
                // out-of-range index throws into the catch.
                cb3_ColumnName.SelectedIndex = cIndex;
                string FilePath = tb3_FilePath.Text;
                IWorkbook workbook = null;
                // The extension is the file's own, after its last '.', in any case. Another
                // extension falls to default, leaves workbook null and returns.
                switch (Path.GetExtension(FilePath).TrimStart('.').ToLower())
                {
                    // XSSFWorkbook reads the OOXML format and HSSFWorkbook the older binary
                    // format. Each stream is closed as soon as the workbook has been constructed
                    // from it.
                    case "xlsx":
                        {
                            using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                            {
                                workbook = new XSSFWorkbook(fs);
                            }
                        }
                        break;
                    case "xls":
                        {
                            using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                            {
                                workbook = new HSSFWorkbook(fs);
                            }
                        }
                        break;
                    default:
                        {

                        }
                        break;
                }
                // For any other extension no workbook exists and nothing more is done.
                if (workbook == null)
                {
                    return;
                }
                DataTable dtb = Common.PubFun.GetSheetDataTable(workbook, FilePath, sheetIndex, rIndex);
                if (dtb != null && dtb.Rows.Count > 0)
                {

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cb5_DateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the date format changes, this handler builds the date text Date2 for the
            // current grid row and stores it. A new row is inserted with DataType Date, the
            // format's SelectedIndex in DTType_SerLen and the day offset in ExcelColunmIndex. An
            // existing row is passed to TextChange. Nothing is built or stored while ckb5_DateSelf
            // is checked.
            string DateFormat = cb5_DateFormat.Text;
            // The tabDateZDY panel is visible only for the exact entry "自定义".
            if(DateFormat ==  "自定义")
            {
                tabDateZDY.Visible=true;
            }
            else
            {
                tabDateZDY.Visible=false;
            }

            // Only formats that Common.PubFun.IsDatTim accepts are copied into the picker's
            // CustomFormat.
            if (Common.PubFun.IsDatTim(DateFormat))
            {
                dtp5_DateSelf.CustomFormat = DateFormat;
            }
            if (ckb5_DateSelf.Checked)
            {
                dtp5_DateSelf.Enabled = true;
            }
            else
            {
                int AddCount = 0;
                dtp5_DateSelf.Enabled = false;
                // The picker is reset to now, so any day offset below counts from the current
                // date.
                dtp5_DateSelf.Value = DateTime.Now;
                int CurDate = 0;
                if (cb5_DateAddCount.SelectedIndex > -1)
                {
                    CurDate = Convert.ToInt32(cb5_DateAddCount.Text);
                }
                string Date2 = "";
                string DateF = cb5_DateFormat.Text;
                if (DateF == "001-366")
                {
                    // Day of year padded to three digits, so day 36 becomes "036" and day 200
                    // stays "200".
                    Date2 = DateTime.Now.DayOfYear.ToString().PadLeft(3, '0');
                }
                else if(DateF=="自定义")
                {
                    // The "自定义" format assembles the date from year, month and day parts. If the
                    // row has an ID, values already saved in DateZDY for that ID are loaded into
                    // the three combos. If nothing is saved, btSaveYear_Click, btSaveMon_Click and
                    // btSaveDay_Click are called directly.
                    string year1 = "", mon1 = "", day1 = "";
                    int ID = 0;

                    if (dgwQuYu.CurrentRow.Cells["ID"].Value != null)
                    {
                        ID = Convert.ToInt32(dgwQuYu.CurrentRow.Cells["ID"].Value);
                        string sql_bar = "select TarListID,Year_ZDY,Mon_ZDY,Day_ZDY from DateZDY where TarListID=" + ID;
                        DataTable dtb_bar = Common.PubFun.GetData(sql_bar, Common.PubFun.CurDBType);

                        // TextChaFlag is true while the combos are filled, false while the three
                        // save handlers run, and false again at the end. Handlers that read the
                        // flag see those states.
                        TextChaFlag = true;
                        if(dtb_bar.Rows.Count>0)
                        {

                            // Year_ZDY is copied even when it is empty. An empty Mon_ZDY or
                            // Day_ZDY leaves the combo's current text as it is.
                            string str1 = dtb_bar.Rows[0]["Year_ZDY"].ToString();
                            comZDY_Year.Text = str1;

                            str1 = dtb_bar.Rows[0]["Mon_ZDY"].ToString();
                            if (str1 != "")
                                comZDY_Mon.Text = str1;

                            str1 = dtb_bar.Rows[0]["Day_ZDY"].ToString();
                            if (str1 != "")
                                comZDY_Day.Text = str1;
                        }
                        else
                        {
                            TextChaFlag = false;
                            btSaveYear_Click(null, null);
                            btSaveMon_Click(null, null);
                            btSaveDay_Click(null, null);
                            TextChaFlag = true;
                        }
                        // Any combo that has items but no selection falls back to its first item.
                        if (comZDY_Year.Items.Count>0 && comZDY_Year.SelectedIndex==-1)
                            comZDY_Year.SelectedIndex = 0;
                        if (comZDY_Mon.Items.Count > 0 && comZDY_Mon.SelectedIndex == -1)
                            comZDY_Mon.SelectedIndex = 0;
                        if (comZDY_Day.Items.Count > 0 && comZDY_Day.SelectedIndex == -1)
                            comZDY_Day.SelectedIndex = 0;

                        TextChaFlag = false;
                    }
                             

                  // This runs whether or not the row has an ID. The year, month and day parts from
                  // the tbZDY boxes are joined in that order.
                  year1 = Common.PubFun.RetYear(tbZDY_Year.Text);

                    mon1 = Common.PubFun.RetMon(tbZDY_Mon.Text);
                    day1 = Common.PubFun.RetDay(tbZDY_Day.Text);
                    Date2 = year1 + mon1 + day1;
                }
                else if (DateF == "UUID")
                {
                    // Format "D" gives 32 hex digits grouped 8-4-4-4-12 with hyphens, and a new
                    // value on every call.
                    Date2 = Guid.NewGuid().ToString("D");
                }
                else if (DateF == "yyyywk")
                {
                    // A four-digit year followed by whatever Common.PubFun.WeekOfYear returns for
                    // today. "yywk" below differs only in using a two-digit year.
                    Date2 = DateTime.Now.ToString("yyyy") + Common.PubFun.WeekOfYear(DateTime.Now);
                }
                else if (DateF == "yywk")
                {
                    Date2 = DateTime.Now.ToString("yy") + Common.PubFun.WeekOfYear(DateTime.Now);
                }
               
                else if (!DateF.Contains("自定义"))
                {
                    AddCount = Convert.ToInt16(NUCurDayPY.Value);
                    DateTime d1 = dtp5_DateSelf.Value;
                    d1 = d1.AddDays(AddCount);
                    Date2 = d1.ToString(DateF);
                }
                else
                    Date2 =  Common.PubFun.RetYMD(DateF,"");
                if (dgwQuYu.CurrentRow.Cells["DataType"].Value == null)
                {
                    //获取记录当前最大的DrawOrder
                    string DrawOrder = Convert.ToString(Common.PubFun.ExecuteSqlReturnObject("select max(CurRow)+1 from Target_List where TarID=" + Common.PubFun.TarID, Common.PubFun.CurDBType));
                    if (DrawOrder == "") DrawOrder = "1";
                    // The format's SelectedIndex goes into DTType_SerLen and the day offset into
                    // ExcelColunmIndex. The quotes in Date2 are doubled for the SQL literal.
                    string sql5 = "insert into Target_List(TarID,DataType,DTType_SerLen,TextData,CurRow,ExcelColunmIndex) values (" + Common.PubFun.TarID + "," + (byte)Common.DataSourceType.Date + "," + cb5_DateFormat.SelectedIndex + ",'" + Date2.Replace("'", "''") + "'," + DrawOrder + "," +AddCount+")" ;
                    if (Common.PubFun.ExecuteSql(sql5, Common.PubFun.CurDBType) > 0)
                    {
                        // After an insert, InitData reloads the form's data.
                        InitData();
                    }
                }
                else
                {
                    // An existing row is handed to TextChange with the Date type and the format
                    // index cast to byte.
                    TextChange(Date2, (byte)Common.DataSourceType.Date, (byte)cb5_DateFormat.SelectedIndex);
                }
            }
        }

        private void cb5_DateAddCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            string DateFormat = cb5_DateFormat.Text;
            // The offset combo is read only while the date is not self-chosen.
            if (!ckb5_DateSelf.Checked)
            {
                int CurDate = 0;
                if (cb5_DateAddCount.SelectedIndex > -1)
                {
                    CurDate = Convert.ToInt32(cb5_DateAddCount.Text);
                }
            }
        }

        private void ckb5_DateSelf_CheckedChanged(object sender, EventArgs e)
        {
            string DateFormat = cb5_DateFormat.Text;
            // Checking the box lets the user pick the date. Unchecking it disables the picker and,
            // for formats IsDatTim accepts, sets the picker text to now.
            if (ckb5_DateSelf.Checked)
            {
                dtp5_DateSelf.Enabled = true;
            }
            else
            {
                dtp5_DateSelf.Enabled = false;
                if (Common.PubFun.IsDatTim(DateFormat))
                {
                    // The invariant culture keeps month and day names in this text independent of
                    // the system culture.
                    dtp5_DateSelf.Text = DateTime.Now.ToString(DateFormat, DateTimeFormatInfo.InvariantInfo);
                    int CurDate = 0;
                    if (cb5_DateAddCount.SelectedIndex > -1)
                    {
                        CurDate = Convert.ToInt32(cb5_DateAddCount.Text);
                    }
                }
            }
        }

        private void dtp5_DateSelf_ValueChanged(object sender, EventArgs e)
        {
            if (ckb5_DateSelf.Checked)
            {
            }
        }

        private Common.DataSourceType RetDST()
        {
            // Scans every grid row except the last and returns the first Date, SerialNumber, Crtl
            // or Excel type it meets. Screen is returned when none is found, including for an
            // empty grid, and rows of other types such as Database are passed over. For example,
            // the types Screen, Database, Excel, Date give Excel.
            DataGridView dgw = dgwQuYu;
            Common.DataSourceType DST = Common.DataSourceType.Screen;
            for (int i = 0; i < dgw.Rows.Count - 1; i++)
            {
                // Convert.ToByte turns a null cell into 0.
                byte DType = Convert.ToByte(dgw.Rows[i].Cells["DataType"].Value);
                if (DType == (byte)Common.DataSourceType.Screen)
                {
                    DST = Common.DataSourceType.Screen;
                }
                else
                {
                    if (DType == (byte)Common.DataSourceType.Date)
                    {
                        DST = Common.DataSourceType.Date;
                        break;
                    }
                    else if (DType == (byte)Common.DataSourceType.SerialNumber)
                    {
                        DST = Common.DataSourceType.SerialNumber;
                        break;
                    }
                    else if (DType == (byte)Common.DataSourceType.Crtl)
                    {
                        DST = Common.DataSourceType.Crtl;
                        break;
                    }
                    else if (DType == (byte)Common.DataSourceType.Excel)
                    {
                        DST = Common.DataSourceType.Excel;
                        break;
                    }
                }
            }
            return DST;
        }

        private string PDBarData()
        {
            // Returns an error message for the barcode text, or an empty string when it passes.
            // Text containing "域E:" skips every check. Each barcode type reports only its first
            // failing rule, and types not listed here always pass.
            string err = "";
            string txt = tbText.Text;
            if (!txt.Contains("域E:"))
            {
                if (barcode.BT == Common.BarcodeType.CODE128)
                {
                    if (!Common.PubFun.IsNum_A_(txt))
                    {
                        err = "CODE128码数据必须为数字和字母组合!";
                    }
                }
                else if (barcode.BT == Common.BarcodeType.EAN13)
                {
                    // EAN-13 carries 13 digits, the last being a check digit, so 12 data
                    // characters are required here. The length is tested before the digits-only
                    // check.
                    if (txt.Length != 12)
                    {
                        err = "EAN13码数据长度必须输入12位!";
                    }
                    else if (!Common.PubFun.IsZNum(txt))
                    {
                        err = "EAN13码数据必须为数字!";
                    }
                }
                else if (barcode.BT == Common.BarcodeType.PDF417)
                {
                    if (!Common.PubFun.IsASCII(txt))
                    {
                        err = "PDF417码数据必须为数字、字母和特殊字符组合!";
                    }

                }
                else if (barcode.BT == Common.BarcodeType.QR)
                {
                    // For QR codes the entered size is checked, not the text: both width and
                    // height must be at least 22.
                    if (nudWidth.Value < 22 || nudHeight.Value < 22)
                    {
                        err = "QR码宽度和高度不能小于22!";
                    }
                }
            }
            return err;
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Saves the settings. The font size must parse as a number and a colour must be
            // chosen. The font built from them is copied onto the text object (TextFlag) or the
            // barcode object (QRBarFlag). Next the title is checked, the row is marked and its
            // text carried on through UpdTextToDB, and finally SaveFlag is set and the form is
            // disposed.
            string name = cbFontFamily.Text;
            string fontstyle = cbFontStyle.Text;
            string fontsize = cbFontSize.Text;
            string fontcolor = cbTextColor.Text;

            if (fontsize.Equals("") || !Common.PubFun.IsDouble(fontsize))
            {
                MessageBox.Show("请设置字体大小！");
            }
            else if (fontcolor.Equals(""))
            {
                MessageBox.Show("请选择字体颜色！");
            }
            else
            {
                // The entered size is scaled by TemplateSetting.WheelMultiple, so size 10 with a
                // multiple of 1.5 gives a 15-point font.
                float fontsizeNew = (float)(Convert.ToDouble(fontsize) * TemplateSetting.WheelMultiple);
                // FontFamily throws ArgumentException when no installed family has this name, and
                // nothing in this handler catches it.
                FontFamily fontFamily = new FontFamily(name);
                Font newFont = new Font(fontFamily, fontsizeNew, FontStyle.Regular);


                // Only these six style names are recognised. Any other value keeps the Regular
                // font built above.
                if (fontstyle.Equals("Regular"))
                {
                    newFont = new Font(fontFamily, fontsizeNew, FontStyle.Regular);
                }
                else if (fontstyle.Equals("Bold"))
                {
                    newFont = new Font(fontFamily, fontsizeNew, FontStyle.Bold);
                }
                else if (fontstyle.Equals("Italic"))
                {
                    newFont = new Font(fontFamily, fontsizeNew, FontStyle.Italic);
                }
                else if (fontstyle.Equals("Strikeout"))
                {
                    newFont = new Font(fontFamily, fontsizeNew, FontStyle.Strikeout);
                }
                else if (fontstyle.Equals("Underline"))
                {
                    newFont = new Font(fontFamily, fontsizeNew, FontStyle.Underline);
                }
                else if (fontstyle.Equals("Bold | Italic"))
                {
                    newFont = new Font(fontFamily, fontsizeNew, FontStyle.Bold | FontStyle.Italic);
                }
                if (text != null)
                    text.FontStyle = fontstyle;
                int X = Convert.ToInt32(numX.Value);
                int Y = Convert.ToInt32(numY.Value);

                if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.TextFlag)//标准型
                {                     
                    // A fixed-text source (index 0) must not be empty. This returns before
                    // anything else of the text object is changed.
                    if (cbDataSource.SelectedIndex == 0 && rtb0_Content.Text == "")
                    {
                        MessageBox.Show("固定文本内容不能为空数据!");
                        return;
                    }
                    text.DSType = RetDST();
                    text.Font = newFont;
                    text.ForeColor = Color.FromName(fontcolor);
                    text.FontColor = fontcolor;
                    text.Location = new Point(X, Y);
                    if (cbPri2.Checked)
                    {
                        text.PrintTwo = 1;
                    }
                    else
                    {
                        text.PrintTwo = 0;
                    }
                    text.XuanZhuanAng = Convert.ToSingle(comJiaoDu.Text);

                    // Each "&" is doubled, so a control that treats "&" as a mnemonic prefix shows
                    // it literally. The barcode path below stores tbText unchanged.
                    text.Text = tbText.Text.Replace("&", "&&"); ;
                    if (cbJuZhong.Checked)
                    {
                        //BianPY，默认值为3
                        text.JuZhongFlag = true;
                        text.NewLine_PY = Convert.ToSingle(NUNewLinePY.Value);
                        text.BianPY = Convert.ToSingle(NUBianPY.Value);
                        text.LabWidCha = Convert.ToSingle(NULabWidCha.Value);
                    }
                    else
                    {
                        // With centring off, the offsets go back to NewLine_PY 0, BianPY 3 and
                        // LabWidCha 0, whatever the number boxes hold.
                        text.JuZhongFlag = false;
                        text.NewLine_PY = 0;
                        text.BianPY = 3;
                        text.LabWidCha = 0;
                    }
                    if (cbFCF.Checked)
                        text.FangChongFuFlag = true;
                    else
                        text.FangChongFuFlag = false;

                    text.LabBeiLv_XLS = Convert.ToSingle(NUXBeiLv.Value);
                    text.LabBeiLv_YLS = Convert.ToSingle(NUYBeiLv.Value);
                    text.HuanHangFlag = rbHuanHang2.Checked;
                    text.LabHuanHangWid = Convert.ToSingle(numericUpDown2.Value);
                    text.HuanHangJuZhongFlag = cbTxtJuZhong.Checked;
                }
                else if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.QRBarFlag)//条码型
                {
                    // The barcode keeps the unscaled size for its own font fields. Only its
                    // caption control gets the scaled newFont further down.
                    barcode.FontName = name;
                    barcode.FontSize = Convert.ToSingle(fontsize);
                    barcode.FontStyle = fontstyle;
                    barcode.FontColor = fontcolor;
                    // The data is validated before any size or image is computed. On failure the
                    // handler returns after the font fields have already been set.
                    string ErrText = PDBarData();
                    if (ErrText != "")
                    {
                        MessageBox.Show(ErrText);
                        return;
                    }
                    barcode.DSType = RetDST();
                    barcode.Location = new Point(X, Y);
                    barcode.BarcodeText = tbText.Text;
                    barcode.SuoFBiLi = Convert.ToSingle(nuSuoFBiLi.Value);
                    barcode.SizeMode = PictureBoxSizeMode.StretchImage;

                    // Wid and Hig are the entered size plus QRWid on each side, and Width and
                    // Height are those values times WheelMultiple. For example, width 30 with
                    // QRWid 2 gives Wid 34, and with a multiple of 1.5, Width 51.
                    barcode.Wid = Convert.ToInt16(nudWidth.Value)+Common.PubFun.QRWid*2;
                    barcode.Width = Convert.ToInt16(barcode.Wid * TemplateSetting.WheelMultiple);
                    barcode.Hig = Convert.ToInt16(nudHeight.Value) + Common.PubFun.QRWid * 2;
                    barcode.Height = Convert.ToInt16(barcode.Hig * TemplateSetting.WheelMultiple);
                    if (barcode.BT == Common.BarcodeType.QR)
                    {
                        // The error level is SelectedIndex + 1, so the first list entry is level
                        // 1. After drawing, the size is scaled by SuoFBiLi, or by FBLSize when
                        // SuoFBiLi is exactly 1. With SuoFBiLi 0.5, Wid 34 and a multiple of 1.5
                        // the product is 25.5, which Convert.ToInt16 rounds to the even 26.
                        barcode.ErrorLevel = Convert.ToByte(comErrorLevel.SelectedIndex + 1);
                        barcode.Image = Common.PubFun.GetQRCJ(barcode);

                        if (barcode.SuoFBiLi != 1)
                        {
                            barcode.Width = Convert.ToInt16(barcode.SuoFBiLi * Convert.ToSingle(barcode.Wid) * TemplateSetting.WheelMultiple);
                            barcode.Height = Convert.ToInt16(barcode.SuoFBiLi * Convert.ToSingle(barcode.Hig) * TemplateSetting.WheelMultiple);
                        }
                        else
                        {
                            barcode.Width = Convert.ToInt16(barcode.FBLSize * Convert.ToSingle(barcode.Wid) * TemplateSetting.WheelMultiple);
                            barcode.Height = Convert.ToInt16(barcode.FBLSize * Convert.ToSingle(barcode.Hig) * TemplateSetting.WheelMultiple);
                        }
                    }
                    else if (barcode.BT == Common.BarcodeType.CODE128)
                    {
                        // CODE128 is drawn at the already scaled Width and Height, and no SuoFBiLi
                        // resize follows.
                        barcode.Image = Common.PubFun.CreateBarCode_128(barcode.Width, barcode.Height, barcode.BarcodeText);
                    }
                    else if (barcode.BT == Common.BarcodeType.EAN13)
                    {
                        // EAN13 gets a font at the unscaled size. GetEAN13Image receives the
                        // barcode object itself rather than returning an image here.
                        Font ean13f = Common.PubFun.CreateFont(name, Convert.ToSingle(fontsize), fontstyle);
                        Common.PubFun.GetEAN13Image(barcode, barcode.BarcodeText, ean13f);
                        if (barcode.SuoFBiLi != 1)
                        {
                            barcode.Width = Convert.ToInt16(barcode.SuoFBiLi * Convert.ToSingle(barcode.Wid) * TemplateSetting.WheelMultiple);
                            barcode.Height = Convert.ToInt16(barcode.SuoFBiLi * Convert.ToSingle(barcode.Hig) * TemplateSetting.WheelMultiple);
                        }
                    }
                    else if (barcode.BT == Common.BarcodeType.PDF417)
                    {
                        barcode.Image = Common.PubFun.CreatePDF417(barcode.BarcodeText, 1, 1);
                        if (barcode.SuoFBiLi != 1)
                        {
                            barcode.Width = Convert.ToInt16(barcode.SuoFBiLi * Convert.ToSingle(barcode.Wid) * TemplateSetting.WheelMultiple);
                            barcode.Height = Convert.ToInt16(barcode.SuoFBiLi * Convert.ToSingle(barcode.Hig) * TemplateSetting.WheelMultiple);
                        }
                    }
                    else if (barcode.BT == Common.BarcodeType.DataMatrix)
                    {
                        barcode.GS1Flag = cbGS1.Checked;
                        // The GS1 flag is set before CreateDataMatrix is called, because its value
                        // is passed in as an argument.
                        barcode.Image = Common.PubFun.CreateDataMatrix(barcode.Width, barcode.Height, barcode.BarcodeText, barcode.GS1Flag);
                        if (barcode.SuoFBiLi != 1)
                        {
                            barcode.Width = Convert.ToInt16(barcode.SuoFBiLi * Convert.ToSingle(barcode.Wid) * TemplateSetting.WheelMultiple);
                            barcode.Height = Convert.ToInt16(barcode.SuoFBiLi * Convert.ToSingle(barcode.Hig) * TemplateSetting.WheelMultiple);
                        }
                    }
                    barcode.HasText = ckbHasText.Checked;
                    if (cbFCF.Checked)
                        barcode.FangChongFuFlag = true;
                    else
                        barcode.FangChongFuFlag = false;

                    // The barcode's Ctrl is cast to MyControls.TextLabel, which throws
                    // InvalidCastException for any other control type.
                    MyControls.TextLabel CtrlText = (MyControls.TextLabel)barcode.Ctrl;
                    CtrlText.Font = newFont;

                        CtrlText.BlankSpace = comBlankSpace.SelectedIndex;
                    // Text containing "域E:" is shown as is. Other text is spaced by
                    // RetTextBlankSpace with the chosen BlankSpace index.
                    if (barcode.BarcodeText.Contains("域E:"))
                        CtrlText.Text = barcode.BarcodeText;
                    else
                        CtrlText.Text = Common.PubFun.RetTextBlankSpace(barcode.BarcodeText,CtrlText.BlankSpace);
                    
                    // The caption is centred under the barcode with integer division. For example,
                    // X 100, Width 51, caption width 31 and OffX 0 give Left 110.
                    CtrlText.Left = barcode.Location.X + (barcode.Width - CtrlText.Width) / 2 + barcode.OffX;
                    CtrlText.BarcodeLocationX = barcode.Location.X;
                    CtrlText.BarcodeWidth = barcode.Width;
                    CtrlText.BarcodeOffX = barcode.OffX;
                    CtrlText.Barcode_Text_OffX = Convert.ToSingle(nu_bar_text_XPY.Value);
                    // A QR caption sits at the bottom minus the 2 * QRWid margin, plus OffY and
                    // QRTextPY. A CODE128 caption sits directly below the barcode, and other types
                    // keep their current Top.
                    if (barcode.BT == Common.BarcodeType.QR)
                        CtrlText.Top = barcode.Location.Y + barcode.Height - (2 * Common.PubFun.QRWid) + barcode.OffY + Common.PubFun.QRTextPY;
                    else if (barcode.BT == Common.BarcodeType.CODE128)
                        CtrlText.Top = barcode.Location.Y + barcode.Height + barcode.OffY;
                    if (!barcode.HasText)
                    {
                        CtrlText.Visible = false;
                    }
                    else
                        CtrlText.Visible = true;
                    if (cbPri2.Checked)
                    {
                        barcode.PrintTwo = 1;
                    }
                    else
                    {
                        barcode.PrintTwo = 0;
                    }
                }
                // Commas and single quotes are stripped before the comparison, so "序列,号" also
                // becomes "序列号" and is rejected. The object's fields were already changed above,
                // but nothing is written to the database.
                string TitleName = tbTitle.Text.Replace(",", "").Replace("'", "");
                if (TitleName == "序列号")
                {
                    MessageBox.Show("标题名不能为序列号!");
                    return;
                }
                else
                {
                    if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.TextFlag)//标准型
                    {
                        text.TitleName = TitleName;
                    }
                    else if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.QRBarFlag)//条码型
                    {
                        barcode.TitleName = TitleName;
                    }                    
                }
                // A null ID cell converts to 0 here.
                int ID = Convert.ToInt32(dgwQuYu.CurrentRow.Cells["ID"].Value);
                UpdTextToDB(ID);
                if (Common.PubFun.ParExistFlag)
                {
                    // Only when Common.PubFun.ParExistFlag is set are the position values written
                    // into par4 and par9 over the HanCount connection type.
                    string sql="update par set par4='" + numX.Value + "',par9='" + numY.Value + "'";
                    Common.PubFun.ExecuteSql(sql, (byte)Common.SqlConType.HanCount);
                }
                // Saving sets SaveFlag to true and disposes the form, while cancelling sets it to
                // false and closes the form.
                Common.PubFun.SaveFlag = true;
                Dispose();
            }
        }

        private void SetSaveFlag(int ID)
        {
            // Marks the one Target_List row with this ID as saved. UpdTextToDB starts with the
            // same statement.
            string sql = "update Target_List set SaveFlag=1 where ID=" + ID;
            Common.PubFun.ExecuteSql(sql, Common.PubFun.CurDBType);
        }

        private void UpdTextToDB(int ID)
        {
            // After marking the row saved, this looks up the Target record by the object's name,
            // with a ModID filter added when CusType is 1. The text object is preferred over the
            // barcode. It takes text.Text, including the doubled ampersands, or the raw tbText for
            // a barcode, and passes it on to UpdTarFatherText.
            string sql = "update Target_List set SaveFlag=1 where ID=" + ID;
            Common.PubFun.ExecuteSql(sql, Common.PubFun.CurDBType);

            string name = "", StrText="";
            if (text != null)
            {
                name = text.Name;
                StrText = text.Text;
            }
            else if (barcode != null)
            {
                name = barcode.Name;
                StrText = tbText.Text;
            }
            sql = "select ID from Target where TarName='" + name.Replace("'", "''") + "'";
            if(Common.PubFun.CusType==1)
                sql = "select ID from Target where ModID=" + Common.PubFun.ModID+ " and TarName='" + name.Replace("'", "''") + "'";

            int TarID = Convert.ToInt32(Common.PubFun.ExecuteSqlReturnObject(sql, Common.PubFun.CurDBType));
            UpdTarFatherText(StrText, TarID);
        }

        private void UpdTarFatherText(string StrTextData, int TarID)
        {
            // Writes the text into every Target_List row whose TarID_Son is this target. Then, for
            // each such row's TarID, it concatenates all of that target's TextData in ID order and
            // recurses with the result. Suppose target 7's text "X" lands in a row of target 3
            // that also holds "A": then "AX" is carried on to the rows referencing target 3.
            // Recursion stops when no rows are updated or the concatenation is empty.
            string sql = "update Target_List set TextData='" + StrTextData.Replace("'", "''") + "' where TarID_Son=" + TarID;
            if (Common.PubFun.ExecuteSql(sql, Common.PubFun.CurDBType) > 0)
            {
                // OpeTemFlag is set only when at least one referencing row was updated.
                Common.PubFun.OpeTemFlag = true;
                sql = "select TarID from Target_List where TarID_Son=" + TarID;
                DataTable dtb = Common.PubFun.GetData(sql, Common.PubFun.CurDBType);
                for (int i = 0; i < dtb.Rows.Count; i++)
                {
                    int TarID_j = Convert.ToInt32(dtb.Rows[i]["TarID"]);
                    sql = "select TextData from Target_List where TarID=" + TarID_j+" order by ID";
                    DataTable dtb0 = Common.PubFun.GetData(sql, Common.PubFun.CurDBType);
                    if (dtb0.Rows.Count > 0)
                    {
                        string StrData = "";
                        for (int m = 0; m < dtb0.Rows.Count; m++)
                        {
                            StrData += dtb0.Rows[m]["TextData"].ToString();
                        }
                        if (StrData != "")
                        {
                            UpdTarFatherText(StrData, TarID_j);
                        }
                    }
                }
            }
        }
        

        private void DelZCData()
        {
            // Issues one delete per entry in ID_List, converting each entry to an int first.
            if (ID_List.Count > 0)
            {
                for (int i = 0; i < ID_List.Count; i++)
                {
                    string sql = "delete from  Target_List  where ID=" + Convert.ToInt32(ID_List[i]);
                    Common.PubFun.ExecuteSql(sql, Common.PubFun.CurDBType);
                }
            }
        }
        

        private void btCancel_Click(object sender, EventArgs e)
        {
            Common.PubFun.SaveFlag = false;
            // BTInit is nullable. When it holds a value, the barcode type it recorded is put back
            // before closing.
            if (BTInit != null) barcode.BT = BTInit.Value;
            Close();
        }

      

        private void dgwQuYu_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row without a DataType hides the data-source tab and clears cbDataSource. Any
            // other row loads its details through GetTarInf with the row index.
            if ((dgwQuYu.CurrentRow.Cells["DataType"].Value == null))
            {
                tabDataSource.Visible = false;
                cbDataSource.SelectedIndex = -1;
            }
            else
            {
                GetTarInf(dgwQuYu.CurrentRow.Index);
            }
        }
       
    }
}
