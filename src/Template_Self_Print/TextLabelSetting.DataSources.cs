/*
 * Edits one label of a print template, either a text label or a barcode, and the list of data
 * sources that feed its content. The constructor and InitZDY set up controls from global flags in
 * Common.PubFun. TextLabelSetting_Load copies the label's fields into the controls, calls
 * GetTextList to load the label's Target_List rows into dgwQuYu, and restores the bound Excel,
 * Access or SQL Server source. GetTextList must run first, because it stores the label's Target ID
 * in Common.PubFun.TarID, and GetTarList, GetTarSerList and the data-source handler all read that
 * value. The fields BarSelFlag, UnSetTitFlag, TextChaFlag and JinZhiSaveFlag are set true only
 * while this code changes a control itself, and are reset right after.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Data;

namespace Template_Self_Print
{
    public partial class TextLabelSetting : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set true only while TextLabelSetting_Load writes cbBarcodeType.Text from the barcode's
        /// type.
        /// </summary>
        bool BarSelFlag = false;
        //是否设置了文本框
        bool FontSetFlag = false;
        //是否不需要设置第一个下拉框
        bool UnSetTitFlag = false;
        /// <summary>
        /// Set true only while the data-source handler puts the sample text into rtb0_Content.
        /// </summary>
        bool TextChaFlag = false;
        private string StrTarListIDLast = "0";
        private int RowIndexLastQuYu = -1;
        /// <summary>
        /// Filled once in TextLabelSetting_Load with the ID cell of every filled dgwQuYu row, so it
        /// holds the Target_List row IDs that existed when the form opened.
        /// </summary>
        ArrayList ID_List_Init = new System.Collections.ArrayList();
        ArrayList ID_List = new System.Collections.ArrayList();
        /// <summary>
        /// Set true only while GetTarSerList forces comJinZhi onto its first item.
        /// </summary>
        bool JinZhiSaveFlag = false;
        public TextLabelSetting()
        {
            this.InitializeComponent();

            // Users who are not administrators cannot change the save flag, save the title or
            // toggle the edit checkbox.
            if (!Common.PubFun.AdmFlag)
            {
                cbSaveFlag.Enabled = false;
                btSaveTitle.Enabled = false;
                cbBianJi.Enabled = false;
            }
            string strHead = "序号,前缀/后缀,对象名,内容,操作";
            string strHeadID = "No,CheBoxQianZhuiFlag,TarName,TextData,ButtonDel";
            // The display headers and column IDs are comma lists of five entries in the same
            // order. The bool and width arrays also have five entries, matched to the columns by
            // position, so adding a column means extending all four.
            Common.PubFun.DGWHeadStr(dgwSerList, strHeadID, strHead, false, true, new string[] { }, new bool[] { true, false, true, true, true }, new int[] { 10, 35, 80, 80, 50 });

            // If any of these flags is set, or the database type is 2, the full DateFormatList is
            // offered. Otherwise the shorter DateFormatListXZ is offered, comJinZhi keeps a single
            // base-10 entry, and the scaling panel and NUCurDayPY are disabled.
            if (Common.PubFun.JiaMi || Common.PubFun.CusBDTest || Common.PubFun.CusBDPCSer || Common.PubFun.RenSuFlag || Common.PubFun.CurDBType == 2)
            {
                for (int i = 0; i < Common.PubFun.DateFormatList.Length; i++)
                {
                    cb5_DateFormat.Items.Add(Common.PubFun.DateFormatList[i]);
                }
                // PaneLaShen is enabled only under JiaMi or RenSuFlag, not under the other flags
                // of the outer test.
                if (Common.PubFun.JiaMi || Common.PubFun.RenSuFlag)
                {
                    PaneLaShen.Enabled = true;
                }
            }
            else
            {
                for (int i = 0; i < Common.PubFun.DateFormatListXZ.Length; i++)
                {
                    cb5_DateFormat.Items.Add(Common.PubFun.DateFormatListXZ[i]);
                }
                comJinZhi.Items.Clear();
                comJinZhi.Items.Add("10进制");
                PaneSuoFBiLi.Enabled = false;
                NUCurDayPY.Enabled = false;
            }

            // InitZDY clears the date-format list before it refills it, so calling it here adds no
            // duplicate entries.
            InitZDY();
        }

        /// <summary>
        /// Fills the date-format combo and the three ZDY combos. Any exception, such as a missing
        /// table or a null ZDYType, is swallowed silently. Items added before the failure stay in
        /// the combos, and the rest are skipped.
        /// </summary>
        private void InitZDY()
        {
            try
            {
                
                string SqlState = "select top 1 * from DateZDY";
                bool ret = Common.PubFun.ExecuteSqlReturnBool(SqlState, Common.PubFun.CurDBType);


                // The date-format list is cleared and refilled here by the constructor's rule,
                // replacing the items the constructor added.
                cb5_DateFormat.Items.Clear();
                if (Common.PubFun.JiaMi || Common.PubFun.CusBDTest || Common.PubFun.CusBDPCSer || Common.PubFun.RenSuFlag || Common.PubFun.CurDBType == 2)
                {
                    for (int i = 0; i < Common.PubFun.DateFormatList.Length; i++)
                    {
                        cb5_DateFormat.Items.Add(Common.PubFun.DateFormatList[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < Common.PubFun.DateFormatListXZ.Length; i++)
                    {
                        cb5_DateFormat.Items.Add(Common.PubFun.DateFormatListXZ[i]);
                    }
                }

                SqlState = "select * from DateZDYMod";
                DataTable dt = Common.PubFun.GetData(SqlState, Common.PubFun.CurDBType, Common.PubFun.AccSqlPath);
                // Each DateZDYMod row goes into one combo chosen by ZDYType: 1 for year, 2 for
                // month, 3 for day. A row with any other type value is ignored. For example, a row
                // with ZDYType 2 adds its ZDY_YMD text to comZDY_Mon.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string ZDYDefinition = dt.Rows[i]["ZDY_YMD"].ToString();
                    int Type = Convert.ToInt16(dt.Rows[i]["ZDYType"]);
                    if (Type == 1)
                        comZDY_Year.Items.Add(ZDYDefinition);
                    else if (Type == 2)
                        comZDY_Mon.Items.Add(ZDYDefinition);
                    else if (Type == 3)
                        comZDY_Day.Items.Add(ZDYDefinition);

                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Fills comSerPDTar with the other labels in the current ModID that are not already linked
        /// to this one, whose DataType is neither 1 nor 6 and whose title is not empty. Each item
        /// is the label name and its TextData joined by spaces and a line break. The query is
        /// distinct over name, ID and TextData, so a label with several Target_List rows can appear
        /// once per distinct TextData.
        /// </summary>
        private void GetTarSerList()
        {
            comSerPDTar.Items.Clear();
            string strSql = "";
            DataTable dt = null;
            // Collects the TarIDs of Target_List rows whose TarID_Son is this label. For example,
            // with TarID 7 and a row (TarID 3, TarID_Son 7), label 3 is left out of the list
            // below.
            strSql = "select TarID from Target_List  where Target_List.TarID_Son=" + Common.PubFun.TarID;
            dt = Common.PubFun.GetData(strSql, Common.PubFun.CurDBType);
            int[] tarIDList = new int[dt.Rows.Count];
            for (int k = 0; k < dt.Rows.Count; k++)
            {
                tarIDList[k] = Convert.ToInt32(dt.Rows[k]["TarID"]);

            }

            strSql = "select distinct TarName,Target.ID as TargetID,Target_List.TextData as TextData from Target left join Target_List on Target.ID=Target_List.TarID where (DataType<>1 AND DataType<>6) and Target.TarTitle<>'' and ModID="+Common.PubFun.ModID+" and   TarName <>'" + tbName.Text.Replace("'", "''") + "'";
            dt = Common.PubFun.GetData(strSql, Common.PubFun.CurDBType);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                bool FindFlag = false;
                for (int j = 0; j < tarIDList.Length; j++)
                {
                    if (Convert.ToInt32(dt.Rows[i]["TargetID"]) == tarIDList[j])
                    {
                        FindFlag = true;
                        break;
                    }
                }
                if (FindFlag == false)
                {
                    comSerPDTar.Items.Add(dt.Rows[i]["TarName"].ToString() + "   \r\n" + dt.Rows[i]["TextData"].ToString());
                }
            }
            // The serial-condition panel is usable only when at least one candidate label was
            // found.
            if (comSerPDTar.Items.Count > 0)
            {
                PaneSerTiaoJian.Enabled = true;
            }
            else
            {
                PaneSerTiaoJian.Enabled = false;
            }

            // If no number base is selected, the first item is selected, with JinZhiSaveFlag
            // raised for the duration of that change.
            if (comJinZhi.SelectedIndex == -1)
            {
                JinZhiSaveFlag = true;
                comJinZhi.SelectedIndex = 0;
                JinZhiSaveFlag = false;
            }


        }

        /// <summary>
        /// Loads the current label's settings into the controls. CurDataSource must be TextFlag or
        /// QRBarFlag: for any other value font stays null and reading its FontFamily throws. The
        /// order matters: GetTextList must run before ID_List_Init is recorded and before
        /// GetTarList, and FontSetFlag becomes true only after every control is filled.
        /// </summary>
        private void TextLabelSetting_Load(object sender, EventArgs e)
        {
            if (!Common.PubFun.AdmFlag)
            {
                GBTar.Enabled = false;
                PaneLaShen.Visible = false;
            }
            // Setting Parent to null removes these tab pages from their tab control, so they are
            // shown only in DeBug mode.
            if (!Common.PubFun.DeBug)
            {
                this.tpLocation.Parent = null;
                this.tabPage1.Parent = null;
                tpQRBar.Parent = null;
            }

            UnSetTitFlag = true;
            // When a title list exists, a combo box replaces the free-text title box. The title
            // shown comes from the text label or the barcode, depending on CurDataSource.
            if (Common.PubFun.LahTxtTitle != null && Common.PubFun.LahTxtTitle.Length > 0)
            {

                comTitleList.Items.AddRange(Common.PubFun.LahTxtTitle);
                comTitleList.Visible = true;
                tbTitle.Visible = false;

                if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.TextFlag) comTitleList.Text = this.text.TitleName;
                else if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.QRBarFlag) comTitleList.Text = this.barcode.TitleName;

            }
            else
            {
                if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.TextFlag) tbTitle.Text = this.text.TitleName;
                else if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.QRBarFlag) tbTitle.Text = this.barcode.TitleName;
            }
            UnSetTitFlag = false;

            PaneDS.Height = 48;

            Common.PubFun.loadAllFont_Color(cbFontFamily, cbTextColor);
            System.Drawing.Font font = null;
            // label keeps this new instance in text mode. In barcode mode it is replaced by the
            // barcode's control, which supplies the font, color and text offsets.
            MyControls.TextLabel label = new MyControls.TextLabel();
            Point lo = new Point();
            if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.TextFlag)
            {
                tpQRBar.Parent = null;
                tbName.Text = this.text.Name;
                font = text.Font;
                lo = text.Location;
                if (text.PrintTwo == 1)
                {
                    cbPri2.Checked = true;
                }
                else
                {
                    cbPri2.Checked = false;
                }
                PaneAng.Visible = true;
                comJiaoDu.Text = this.text.XuanZhuanAng.ToString();
                if (text.JuZhongFlag) cbJuZhong.Checked = true; else cbJuZhong.Checked = false;
                if (text.FangChongFuFlag) cbFCF.Checked = true; else cbFCF.Checked = false;
                // Assigning a NumericUpDown value outside its Minimum to Maximum range throws, so
                // stored zoom and offset values must fit the controls' ranges.
                NUXBeiLv.Value = Convert.ToDecimal(text.LabBeiLv_XLS); NUYBeiLv.Value = Convert.ToDecimal(text.LabBeiLv_YLS);
                // In wrap mode the wrap controls are set, and rbHuanHang2_Click is called directly
                // to apply the same changes a click would. The line and border offsets are loaded
                // only when wrapping is off.
                if (this.text.HuanHangFlag)
                {
                    this.rbHuanHang2.Checked = true;
                    this.cbTxtJuZhong.Checked = this.text.HuanHangJuZhongFlag;
                    this.numericUpDown2.Value = Convert.ToDecimal(this.text.LabHuanHangWid);
                    rbHuanHang2_Click(null, null);
                }
                else
                {
                    NUNewLinePY.Value = Convert.ToDecimal(text.NewLine_PY);
                    NUBianPY.Value = Convert.ToDecimal(text.BianPY);
                    NULabWidCha.Value = Convert.ToDecimal(text.LabWidCha);
                }
                cbJuZhong.Visible = true;
 
            }
            else if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.QRBarFlag)
            {
                nuSuoFBiLi.Value = Convert.ToDecimal(barcode.SuoFBiLi);
                if (barcode.PrintTwo == 1)
                {
                    cbPri2.Checked = true;
                }
                else
                {
                    cbPri2.Checked = false;
                }
                BarSelFlag = true;
                if (barcode.BT == Common.BarcodeType.QR)
                {
                    cbBarcodeType.Text = "QR";
                    // ErrorLevel is stored starting at 1 while the combo index starts at 0; for
                    // example, ErrorLevel 2 selects item 1.
                    comErrorLevel.SelectedIndex = barcode.ErrorLevel - 1;
                    // The extra button is shown only for the QR and DataMatrix types.
                    btZiFuTS.Visible = true;
                }
                else if (barcode.BT == Common.BarcodeType.CODE128) cbBarcodeType.Text = "CODE128";
                else if (barcode.BT == Common.BarcodeType.EAN13) cbBarcodeType.Text = "EAN13";
                else if (barcode.BT == Common.BarcodeType.PDF417) cbBarcodeType.Text = "PDF417";
                else if (barcode.BT == Common.BarcodeType.DataMatrix)
                {
                    cbBarcodeType.Text = "DataMatrix";
                    btZiFuTS.Visible = true;
                }
                BarSelFlag = false;

                if (barcode.BT == Common.BarcodeType.EAN13)
                {
                    // This raises the barcode object's own width to at least 210 for EAN13, not
                    // just the displayed value.
                    if (barcode.Wid < 210) barcode.Wid = 210;
                }
                // The displayed size leaves out the QRWid margin on both sides. For example, if
                // QRWid were 5, a Wid of 210 would show as 200.
                nudWidth.Value = Convert.ToDecimal(barcode.Wid - Common.PubFun.QRWid * 2);
                nudHeight.Value = Convert.ToDecimal(barcode.Hig - Common.PubFun.QRWid * 2);
                ckbHasText.Checked = barcode.HasText;
                tbName.Text = this.barcode.Name;
                if (barcode.FangChongFuFlag) cbFCF.Checked = true; else cbFCF.Checked = false;
                // The cast throws if the barcode's control is not a TextLabel. BlankSpace is used
                // directly as the combo index.
                label = (MyControls.TextLabel)this.barcode.Ctrl;
                comBlankSpace.SelectedIndex = label.BlankSpace;
                nu_bar_text_XPY.Value = Convert.ToDecimal(label.Barcode_Text_OffX);
                font = label.Font;
                lo = barcode.Location;
            }
            this.numX.Value = lo.X;
            this.numY.Value = lo.Y;
            this.cbFontFamily.Text = font.FontFamily.Name;
            // Only the four single styles and exactly Bold plus Italic map to an entry; for
            // example, Bold with Underline leaves no style selected. The last test compares the
            // flags enum's text form, which lists combined flags separated by a comma and a space.
            if (font.Style == FontStyle.Regular)
            {
                cbFontStyle.SelectedIndex = 0;
            }
            else if (font.Style == FontStyle.Bold)
            {
                cbFontStyle.SelectedIndex = 1;
            }
            else if (font.Style == FontStyle.Italic)
            {
                cbFontStyle.SelectedIndex = 2;
            }
            else if (font.Style == FontStyle.Strikeout)
            {
                cbFontStyle.SelectedIndex = 3;
            }
            else if (font.Style == FontStyle.Underline)
            {
                cbFontStyle.SelectedIndex = 4;
            }
            else if (font.Style.ToString() == "Bold, Italic")
            {
                cbFontStyle.SelectedIndex = 5;
            }
            else
            {
                cbFontStyle.SelectedIndex = -1;
            }
            // The stored font size is divided by the template's wheel scale; for example, 24 with
            // a WheelMultiple of 2 shows 12.
            float size = (float)(font.Size / TemplateSetting.WheelMultiple);
            cbFontSize.Text = size.ToString();
            if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.TextFlag) cbTextColor.Text = this.text.FontColor;
            else if (Common.PubFun.CurDataSource == Common.PubFun.DataSource.QRBarFlag) cbTextColor.Text = label.ForeColor.Name;

            string sqlStr = "select DataType from DataType";
            DataTable dttemp = Common.PubFun.GetData(sqlStr, Common.PubFun.CurDBType);
            // Only the first DataType row is read. An empty table leaves CurDataType unchanged.
            if (dttemp.Rows.Count > 0)
            {
                Common.PubFun.CurDataType = Convert.ToByte(dttemp.Rows[0]["DataType"]);
            }

            // The label is found by name, and also by ModID when CusType is 1. Single quotes are
            // doubled so they stay inside the SQL string literal.
            sqlStr = "select TarTitle,SaveFlag,DataBJFlag from Target where  TarName='" + this.tbName.Text.Replace("'", "''") + "'";
            if (Common.PubFun.CusType == 1)
            {
                sqlStr = "select TarTitle,SaveFlag,DataBJFlag from Target where ModID=" + Common.PubFun.ModID + " and  TarName='" + this.tbName.Text.Replace("'", "''") + "'";
            }
            try
            {
                dttemp = Common.PubFun.GetData(sqlStr, Common.PubFun.CurDBType);
                if (dttemp.Rows.Count > 0)
                {
                    byte TarSaveFlag = Convert.ToByte(dttemp.Rows[0]["SaveFlag"]);
                    if (TarSaveFlag == 1) cbSaveFlag.Checked = true;
                    else cbSaveFlag.Checked = false;
                    // The edit checkbox is only ever checked here, never cleared, so it keeps its
                    // designer value when DataBJFlag is false.
                    bool DaBJFlag = Convert.ToBoolean(dttemp.Rows[0]["DataBJFlag"]);
                    if (DaBJFlag)
                    {
                        cbBianJi.Checked = true;
                    }
                }
            }
            catch (System.Exception)
            {
                // If the first query or its conversions throw, the query is retried without
                // DataBJFlag, so only the save flag is restored.
                sqlStr = "select TarTitle,SaveFlag from Target where  TarName='" + this.tbName.Text.Replace("'", "''") + "'";
                if (Common.PubFun.CusType == 1)
                {
                    sqlStr = "select TarTitle,SaveFlag from Target where ModID=" + Common.PubFun.ModID + " and  TarName='" + this.tbName.Text.Replace("'", "''") + "'";
                }
                dttemp = Common.PubFun.GetData(sqlStr, Common.PubFun.CurDBType);
                if (dttemp.Rows.Count > 0)
                {
                    byte TarSaveFlag = Convert.ToByte(dttemp.Rows[0]["SaveFlag"]);
                    if (TarSaveFlag == 1) cbSaveFlag.Checked = true;
                    else cbSaveFlag.Checked = false;
                }
            }

            GetTextList();
            //记录初始值
            if (dgwQuYu.Rows.Count > 0)
            {
                for (int i = 0; i < dgwQuYu.Rows.Count; i++)
                {
                    string ID = Convert.ToString(dgwQuYu.Rows[i].Cells["ID"].Value);
                    // Rows whose ID cell is empty are skipped, such as the grid's trailing new
                    // row, whose null value converts to an empty string.
                    if (ID != "") ID_List_Init.Add(dgwQuYu.Rows[i].Cells["ID"].Value);
                }
            }

            GetTarList();
            
            if (Common.PubFun.CurDataType ==(byte)Common.DataSource.Excel)
            {
                // A missing Excel file only produces a message; no sheet is loaded and the path
                // box stays empty.
                if (File.Exists(Common.PubFun.ExcelFilePath))
                {
                    tb3_FilePath.Text = Common.PubFun.ExcelFilePath;
                    this.tbSheetName.Text = Common.PubFun.sheetnamecur;
                    AddExcel(Common.PubFun.ExcelFilePath);
                    num3_RowIndex.Value = Common.PubFun.DataCurRow;
                }
                else
                {
                    MessageBox.Show("绑定的数据源不存在(" + Common.PubFun.ExcelFilePath + ")，请确认!");
                }
            }
            else if (Common.PubFun.CurDataType == (byte)Common.DataSource.Access)
            {
                AddAccess(Common.PubFun.AccFilePath0);
                this.tbAccessFilePath.Text = Common.PubFun.AccFilePath0;
                this.tbAccMM.Text = Common.PubFun.SQL_PW;
                comAccessTab.Text = Common.PubFun.CurTableName;
            }
            else if (Common.PubFun.CurDataType == (byte)Common.DataSource.SQLSER)
            {
                this.txtBoxSQLIP.Text = Common.PubFun.SQL_IP;
                this.txtBoxSQLDB.Text = Common.PubFun.SQL_DB;
                this.txtBoxSQLUserName.Text = Common.PubFun.SQL_User;
                this.txtBoxSQLPW.Text = Common.PubFun.SQL_PW;
                GetSqlTab();
            }
            InitDataType();
            GetTarInf(0);
            // FontSetFlag turns true only after every control above has been filled.
            FontSetFlag = true;
            //判断是否有设定 
            if (Common.PubFun.USBFlag || Common.PubFun.COMFlag)
            {
                cbJianTing.Visible = true;
                Common.PubFun.GetCtrlName();
                if (Common.PubFun.CtrlSoureName == tbName.Text)
                {
                    cbJianTing.Checked = true;
                }
                else cbJianTing.Checked = false;
            }
        }

        /// <summary>
        /// Refills cb1_FormName with the names of the other labels, leaving out any label whose
        /// Target_List row has this label as TarID_Son. The query is scoped to ModID only when
        /// CusType is 1. Distinct over name and ID gives one entry per label. It relies on
        /// Common.PubFun.TarID, which GetTextList sets.
        /// </summary>
        private void GetTarList()
        {
            cb1_FormName.Items.Clear();
            string strSql = "";
            DataTable dt = null;
            strSql = "select TarID from Target_List  where Target_List.TarID_Son=" + Common.PubFun.TarID;
            dt = Common.PubFun.GetData(strSql, Common.PubFun.CurDBType);
            int[] tarIDList = new int[dt.Rows.Count];
            for(int k=0;k<dt.Rows.Count;k++)
            {
                tarIDList[k] = Convert.ToInt32(dt.Rows[k]["TarID"]);
                
            }

            strSql = "select distinct TarName,Target.ID as TargetID from Target left join Target_List on Target.ID=Target_List.TarID where TarName <>'" + tbName.Text.Replace("'", "''") + "'";
            if (Common.PubFun.CusType == 1)
            {
                strSql = "select distinct TarName,Target.ID as TargetID from Target left join Target_List on Target.ID=Target_List.TarID where ModID="+Common.PubFun.ModID+" and  TarName <>'" + tbName.Text.Replace("'", "''") + "'";
            }
             dt = Common.PubFun.GetData(strSql, Common.PubFun.CurDBType);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                bool FindFlag = false;
                for (int j = 0; j < tarIDList.Length; j++)
                {
                    if (Convert.ToInt32(dt.Rows[i]["TargetID"]) == tarIDList[j])
                    {
                        FindFlag = true;
                        break;
                    }
                }
                if (FindFlag == false) cb1_FormName.Items.Add(dt.Rows[i]["TarName"].ToString());
            }
        }

        private void GetTextList()
        {
            // Looks up the label's Target ID by its current name, scoped to ModID when CusType is
            // 1, and stores it as the shared TarID.
            string strSql = "select ID from Target where TarName='" + tbName.Text.Replace("'", "''") + "'";
            if (Common.PubFun.CusType == 1)
            {
                strSql = "select ID from Target where ModID="+Common.PubFun.ModID+" and  TarName='" + tbName.Text.Replace("'", "''") + "'";
            }
            Common.PubFun.TarID = Convert.ToInt32(Common.PubFun.ExecuteSqlReturnObject(strSql, Common.PubFun.CurDBType));
            // When the lookup converts to 0 or less, dgwQuYu and tbText keep their previous
            // contents.
            if (Common.PubFun.TarID > 0)
            {
                dgwQuYu.Rows.Clear();

                strSql = "select DataType,TextData,FiledName,CurRow,ID,DTType_SerLen from Target_List where TarID=" + Common.PubFun.TarID + " order by CurRow,ID";
                DataTable DTTarList = Common.PubFun.GetData(strSql, Common.PubFun.CurDBType);
                string TextData = "";
                for (int i = 0; i < DTTarList.Rows.Count; i++)
                {
                    // Cells are added by position in the order TextData, DataType, FiledName,
                    // CurRow, ID, DTType_SerLen, which must match the grid's column order.
                    dgwQuYu.Rows.Add(DTTarList.Rows[i]["TextData"].ToString(), DTTarList.Rows[i]["DataType"].ToString(), DTTarList.Rows[i]["FiledName"].ToString(),
                                    DTTarList.Rows[i]["CurRow"].ToString(), DTTarList.Rows[i]["ID"].ToString(), DTTarList.Rows[i]["DTType_SerLen"].ToString());
                    TextData += DTTarList.Rows[i]["TextData"].ToString();
                    // The separator goes only between rows; for example, rows A, B and C give "A"
                    // + separator + "B" + separator + "C".
                    if (i < DTTarList.Rows.Count - 1) TextData += Common.PubFun.LabExcelDataFG;
                }
                tbText.Text = TextData;
            }

        }

        /// <summary>
        /// Reloads the rows, then scrolls to and selects the second-to-last grid row, which is the
        /// last data row before the trailing new row. At least one data row must exist, or the
        /// index becomes -1 and the calls throw. tbText is then overwritten with RetSumTextData's
        /// result.
        /// </summary>
        private void InitData()
        {
            GetTextList();
            dgwQuYu.FirstDisplayedScrollingRowIndex = dgwQuYu.RowCount - 2;
            dgwQuYu.Rows[dgwQuYu.Rows.Count - 2].Selected = true;
            dgwQuYu.CurrentCell = dgwQuYu.Rows[dgwQuYu.Rows.Count - 2].Cells[0];
            tbText.Text = RetSumTextData();
        }

        /// <summary>
        /// Switches the settings tab to match the chosen source type. A grid row must be current,
        /// because its DataType cell decides whether a new row is created.
        /// </summary>
        private void cbDataSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbDataSource.SelectedIndex < 0) return;
            if (dgwQuYu.CurrentRow == null)
            {
                MessageBox.Show("请先在左侧选择行!");
                return;
            }
            // Only items 0 and 5 allow the edit checkbox, and only for an administrator; every other
            // source disables it.
            if ((cbDataSource.SelectedIndex == 0 || cbDataSource.SelectedIndex == 5) && Common.PubFun.AdmFlag) cbBianJi.Enabled = true;
            else cbBianJi.Enabled = false;

            string DSText = cbDataSource.Text;
            string SqlStr = "";
            if (DSText == "固定文本")
            {
                tabDataSource.SelectedIndex = 0;
                {
                    // A null DataType marks the empty new row. Only then is a fixed-text row
                    // inserted with the sample text. Its CurRow is one past the current maximum;
                    // for example, a maximum of 3 gives 4. When the label has no rows, max returns
                    // NULL, which reads as empty, so CurRow becomes 1.
                    if (dgwQuYu.CurrentRow.Cells["DataType"].Value == null)
                    {
                        string CurRow = Convert.ToString(Common.PubFun.ExecuteSqlReturnObject("select max(CurRow)+1 from Target_List where TarID=" + Common.PubFun.TarID, Common.PubFun.CurDBType));
                        if (CurRow == "") CurRow = "1";
                        SqlStr = "insert into Target_List(TarID,DataType,TextData,CurRow) values (" + Common.PubFun.TarID + "," + (byte)Common.DataSource.GuDingData + ",'样本文本'," + CurRow + ")";
                        if (DSText == "固定文本")
                        {
                            TextChaFlag = true;
                            rtb0_Content.Text = "样本文本";
                            TextChaFlag = false;
                        }
                        // The grid reloads and selects the new row only if the insert reports at
                        // least one affected row.
                        if (Common.PubFun.ExecuteSql(SqlStr, Common.PubFun.CurDBType) > 0)
                        {
                            InitData();
                        }
                    }
                }
            }
            else if (DSText == "标签对象字符串")
            {
                tabDataSource.SelectedIndex = 1;
            }
            else if (DSText == "Excel" )
            {
                tabDataSource.SelectedIndex = 2;
            }
            else if (DSText == "ACCESS" )
            {
                tabDataSource.SelectedIndex = 3;
            }
            else if (DSText == "SQLSERVER" )
            {
                tabDataSource.SelectedIndex = 4;
            }
            else if (DSText == "日期")
            {
                tabDataSource.SelectedIndex = 5;
            }
            else if (DSText == "序列")
            {
                // The serial tab also refreshes the candidate label list and the number-base
                // selection.
                tabDataSource.SelectedIndex = 6;
                GetTarSerList();
            }

            if (cbDataSource.SelectedIndex < 0) return;
            tabDataSource.Visible = true;
        }

        /// <summary>
        /// Creates an instance of every exported type whose direct base is Form, leaving out the
        /// listed settings forms. Each one adds "Name, separator, base type name, separator, Text"
        /// to both form combos and is then disposed. Creating an instance runs that form's
        /// constructor.
        /// </summary>
        private void loadAllForm()
        {
            System.Type[] types = System.Reflection.Assembly.GetExecutingAssembly().GetExportedTypes();  //定位到当前的解决方案.GetExportedTypes()获取一个当前加载程序集的导出类型的数组。
            foreach (System.Type type in types)
            {
                if (type.BaseType == typeof(Form))   //匹配到程序集的FORM模块
                {
                    if (type != typeof(TemplateSetting) && type != typeof(TextLabelSetting) && type != typeof(LineSetting) && type != typeof(BarcodePBSetting) && type != typeof(RecSetting) && type != typeof(ImagePBSetting) && type != typeof(PaperSetting))
                    {
                        Form frm = System.Activator.CreateInstance(type) as Form;                //这个是创建实例化FORM模块
                        string ControlNameAll = frm.Name + fengefu + type.BaseType.Name + fengefu + frm.Text;
                        cb1_FormName.Items.Add(ControlNameAll);
                        cb2_FormName.Items.Add(ControlNameAll);
                        frm.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Finds the form and the grid whose descriptor strings, built the same way as in
        /// loadAllForm, equal the selected texts, and lists that grid's column headers. No type is
        /// left out here, so every direct Form subclass is constructed and disposed each time. Only
        /// top-level controls whose type is exactly DataGridView are checked.
        /// </summary>
        private void cb2_ControlName_SelectedIndexChanged(object sender, EventArgs e)
        {
            cb2_ColumnName.Items.Clear();
            num2_RowIndex.Value = 0;
            num2_ColumnIndex.Value = 0;
            System.Type[] types = System.Reflection.Assembly.GetExecutingAssembly().GetExportedTypes();  //定位到当前的解决方案.GetExportedTypes()获取一个当前加载程序集的导出类型的数组。
            foreach (System.Type type in types)
            {
                if (type.BaseType == typeof(Form))   //匹配到程序集的FORM模块
                {
                    Form frm = System.Activator.CreateInstance(type) as Form;                //这个是创建实例化FORM模块
                    string strFormName = frm.Name + fengefu + type.BaseType.Name + fengefu + frm.Text;
                    if (strFormName == cb2_FormName.Text)
                    {
                        foreach (Control ctrl in frm.Controls)    //显示模块里的控件枚举
                        {
                            if (ctrl.GetType() == typeof(DataGridView))
                            {
                                string strC = ctrl.Name + fengefu + ctrl.GetType().Name + fengefu + ctrl.Text;
                                if (strC == cb2_ControlName.Text)
                                {
                                    DataGridView dgw = ctrl as DataGridView;
                                    for (int j = 0; j < dgw.ColumnCount; j++)
                                    {
                                        cb2_ColumnName.Items.Add(dgw.Columns[j].HeaderText);
                                    }
                                }
                            }
                        }
                    }
                    frm.Dispose();
                }
            }
        }

        /// <summary>
        /// Uses the same form and grid lookup, and stores the index of the column whose header
        /// equals the selected text. If headers repeat, the last match wins.
        /// </summary>
        private void cb2_ColumnName_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Type[] types = System.Reflection.Assembly.GetExecutingAssembly().GetExportedTypes();  //定位到当前的解决方案.GetExportedTypes()获取一个当前加载程序集的导出类型的数组。
            foreach (System.Type type in types)
            {
                if (type.BaseType == typeof(Form))   //匹配到程序集的FORM模块
                {
                    Form frm = System.Activator.CreateInstance(type) as Form;                //这个是创建实例化FORM模块
                    string strFormName = frm.Name + fengefu + type.BaseType.Name + fengefu + frm.Text;
                    if (strFormName == cb2_FormName.Text)
                    {
                        foreach (Control ctrl in frm.Controls)    //显示模块里的控件枚举
                        {
                            if (ctrl.GetType() == typeof(DataGridView))
                            {
                                string strC = ctrl.Name + fengefu + ctrl.GetType().Name + fengefu + ctrl.Text;
                                if (strC == cb2_ControlName.Text)
                                {
                                    DataGridView dgw = ctrl as DataGridView;
                                    for (int j = 0; j < dgw.ColumnCount; j++)
                                    {
                                        if (dgw.Columns[j].HeaderText == cb2_ColumnName.SelectedItem.ToString())
                                        {
                                            num2_ColumnIndex.Value = j;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    frm.Dispose();
                }
            }
        }

        private void bt3_FilePath_Click(object sender, EventArgs e)
        {

            try
            {
                {
                    // The chosen path is shown and both indexes reset to 0, so the header row
                    // passed below is always 0.
                    OpenFileDialog o = new OpenFileDialog();
                    o.Filter = "xls文件(*.xls)|*.xls"+"|xlsx文件(*.xlsx)|*.xlsx";
                    if (o.ShowDialog() == DialogResult.OK)
                    {
                        string excelFileName = o.FileName;
                        tb3_FilePath.Text = excelFileName;
                        num3_RowIndex.Value = 0;
                        num3_ColumnIndex.Value = 0;
                        NPOI.SS.UserModel.IWorkbook workbook = null;
                        // The extension check ignores case, so ".XLSX" is read as ".xlsx".
                        if (Path.GetExtension(excelFileName).ToLower() == ".xlsx")
                        {
                            // The stream is closed once the workbook object is built from it. Any
                            // other extension leaves workbook null and shows the format message.
                            using (FileStream fs = new FileStream(excelFileName, FileMode.Open, FileAccess.Read))
                            {
                                workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(fs);
                            }
                        }
                        else if (Path.GetExtension(excelFileName).ToLower() == ".xls")
                        {
                            using (FileStream fs = new FileStream(excelFileName, FileMode.Open, FileAccess.Read))
                            {
                                workbook = new NPOI.HSSF.UserModel.HSSFWorkbook(fs);
                            }
                        }
                        if (workbook == null)
                        {
                            MessageBox.Show("文件格式选择有误");
                            return;
                        }
                        int headRow = Convert.ToInt32(num3_RowIndex.Value);
                        DataTable dtSheetName = Common.PubFun.GetSheetDataTable(workbook, excelFileName, sheetIndex, headRow);
                        // AddExcel runs only when the sheet at sheetIndex yields at least one data
                        // row. Every exception in this handler is shown as a message box.
                        if (dtSheetName != null && dtSheetName.Rows.Count > 0)
                        {
                            AddExcel(excelFileName);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btFresh_Click(object sender, EventArgs e)
        {
            try
            {
                cb4_TableName.Items.Clear();
                cb4_ColumnName.Items.Clear();
                // Lists the user tables (XType 'U') of SQL_DB in name order. Any ']' is doubled so
                // the database name stays inside its bracket quoting.
                DataTable dt = Common.PubFun.GetData("SELECT Name FROM [" + Common.PubFun.SQL_DB.Replace("]", "]]") + "]..SysObjects Where XType='U' ORDER BY Name");
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        cb4_TableName.Items.Add(dt.Rows[i]["Name"].ToString());
                    }
                }
            }
            catch (System.Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }

        /// <summary>
        /// Lists the selected table's columns. Only when at least one column is found is SQL Server
        /// saved as the data type, the table name saved with Row reset to 1, and its row count
        /// stored in DataMaxRow and tbSQLMax. A name that matches no table changes nothing.
        /// </summary>
        private void cb4_TableName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cb4_ColumnName.Items.Clear();
                string TableName = cb4_TableName.Text;
                DataTable dt = Common.PubFun.GetData("SELECT Name FROM SysColumns WHERE id=Object_Id('" + TableName.Replace("'", "''") + "')");
                cb4_ColumnName.Items.Clear();
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        cb4_ColumnName.Items.Add(dt.Rows[i]["Name"].ToString());
                    }

                    string strState = "update DataType set DataType=" + (byte)Common.DataSource.SQLSER;
                    Common.PubFun.ExecuteSql(strState, Common.PubFun.CurDBType);
                    Common.PubFun.CurTableName = TableName;
                    strState = "update SQL_SERVER set Row=1,TableName='" + Common.PubFun.CurTableName.Replace("'", "''") + "'";
                    Common.PubFun.ExecuteSql(strState, Common.PubFun.CurDBType);

                    strState = "select count(*) from [" + TableName.Replace("]", "]]") + "]";
                    dt = Common.PubFun.GetData(strState);
                    Common.PubFun.DataMaxRow = Convert.ToInt32(dt.Rows[0][0]);
                    tbSQLMax.Text = Common.PubFun.DataMaxRow.ToString();
                }
            }
            catch (System.Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }
    }
}
