/*
 * Turns a stored label template and rows of data into printed labels, and records what was
 * printed. PriLab reads the template's size line and fills the shared static print state:
 * PriTarTitle, Pri_Text, PriLabNum, PriCount, PrintIndex and the save lists. It then starts a
 * PrintDocument whose pages go through PriPage to pd_PrintPage, either directly or through a
 * bitmap on Mono. The other methods read and write that same static state: they look up the
 * current row's value by title, spread list text over columns, and keep each object's value for
 * the page. SaveDataToMDB writes those values as one Data row and clears them, while
 * RetUniqueSequence, CFPD and UpdTarCrtl query the same tables.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Common
{
    public partial class PubFun
    {
        #region 打印数据

        /// <summary>
        /// 模板行整理：去掉每行首尾的空白(行间的"\r\n")，丢弃空行
        /// </summary>
        public static string[] RetPriLabInf(string[] StrLines)
        {
            // Keeps the input order. Whitespace-only lines are dropped too, because Trim turns
            // them into "". Example: {" size,60,40\r\n", "\r\n", "text,..."} gives {"size,60,40",
            // "text,..."}.
            System.Collections.Generic.List<string> my_List = new System.Collections.Generic.List<string>();
            foreach (string item in StrLines)
            {
                string line = item.Trim();
                if (line != "") my_List.Add(line);
            }
            return my_List.ToArray();
        }

        /// <summary>
        /// 对象的文本是否要由Target_List的数据行计算(GetText)：
        /// 非Screen来源，或Screen对象中有非固定文本(DataType不为0)的数据行，或Excel域文本("域F:")
        /// </summary>
        public static bool RetUpdFlag(string TarName, string DSType, string TextData)
        {
            // The Excel check runs first, so a field-bound text is recomputed whatever its DSType.
            // It only applies once ExcelColumnsName has been loaded.
            if (ExcelColumnsName != null && TextData != null && TextData.StartsWith("域F:")) return true;
            // Any source other than Screen always needs computing, so no query is run for it.
            if (DSType != DataSourceType.Screen.ToString()) return true;
            // A Screen object needs computing only when at least one of its Target_List rows has a
            // DataType other than 0.
            string s = "select Target_List.ID from Target_List left join Target on Target.ID=Target_List.TarID where Target.TarName=@p0 and Target_List.DataType<>0";
            DataTable dt;
            if (CusType == 1)
            {
                // 数据输入窗口中同名对象按当前模板区分
                dt = GetDataPar(s + " and Target.ModID=@p1", CurDBType, TarName, ModID);
            }
            else dt = GetDataPar(s, CurDBType, TarName);
            // True when at least one such row exists. An object name with no Target row gives
            // false.
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// 当前打印行(Pri_Text[PrintIndex])中标题TarTitle对应的值；
        /// 标题为空时取模板中该对象的标题；标题不在PriTarTitle中(未给出该数据)时返回"null"
        /// </summary>
        public static string GetPriTextData(string TarName, string TarTitle)
        {
            // The template lookup runs only when no title was given. A text line needs at least 19
            // fields so that field 18, the title, exists, and the first text line whose field 2
            // equals TarName wins.
            if (TarTitle == "" && TarName != "" && PriLines != null)
            {
                for (int i = 0; i < PriLines.Length; i++)
                {
                    string[] LabelContent = PriLines[i].Split(new string[] { LabParFG }, StringSplitOptions.None);
                    if (LabelContent.Length >= 19 && LabelContent[0] == "text" && LabelContent[2] == TarName)
                    {
                        TarTitle = LabelContent[18];
                        break;
                    }
                }
            }
            // The literal string "null", not a null reference, marks missing data, so a caller can
            // tell it apart from a blank cell, which comes back as "".
            if (PriTarTitle == null || TarTitle == "") return "null";
            int index = Array.IndexOf(PriTarTitle, TarTitle);
            if (index < 0) return "null";
            // Covers every way the current row can be short: no rows, PrintIndex past the last
            // row, a null row, or fewer cells than titles. Example: titles {"A","B","C"}, row
            // {"x","y"}, title "C" gives index 2, which is not below 2, so the result is "null".
            if (Pri_Text == null || PrintIndex >= Pri_Text.Length || Pri_Text[PrintIndex] == null || index >= Pri_Text[PrintIndex].Length) return "null";
            return Pri_Text[PrintIndex][index] ?? "";
        }

        /// <summary>
        /// 清单模式：一行ColNum列标签的文本，各列用StrFG分开。
        /// 文本用StrFG分成多项时为整个打印任务的清单，第LabNumIndex+k项给第k列；否则每列都用该文本。
        /// 超过打印标签数(PriLabNum)的列不再给出。
        /// </summary>
        public static string RetColumnsListData(int ColNum, string TextData, int LabNumIndex)
        {
            // StrFG is used here as a case-insensitive regular expression pattern for splitting,
            // but it is appended as plain text when the result is built.
            string[] StrList = System.Text.RegularExpressions.Regex.Split(TextData, StrFG, RegexOptions.IgnoreCase);
            string StrData = "";
            for (int k = 0; k < ColNum; k++)
            {
                // Stops at the job's last label, so the last row of a job may hold fewer than
                // ColNum entries.
                if (LabNumIndex + k >= PriLabNum) break;
                if (k > 0) StrData += StrFG;
                // Example: ColNum 3, LabNumIndex 3, five list items, PriLabNum 5. k=0 takes item 3
                // and k=1 takes item 4; k=2 stops because 3+2 reaches 5. The result is item 3,
                // StrFG, item 4. When the list runs out before PriLabNum, the column is left empty
                // but its separator is still written.
                if (StrList.Length > 1)
                {
                    if (LabNumIndex + k < StrList.Length) StrData += StrList[LabNumIndex + k];
                }
                else StrData += TextData;
            }
            return StrData;
        }

        /// <summary>
        /// 本页为该对象保存的值(SetSaveData)，没有时为""
        /// </summary>
        public static string RetPriData2(string TarName)
        {
            // PriLab sets both lists to null before calling InitSaveData. While they are null,
            // every lookup gives "".
            if (StrSaveDataTarNameList == null || StrSaveDataList == null) return "";
            int index = Array.IndexOf(StrSaveDataTarNameList, TarName);
            // The name's index is reused as the value's index, so the two arrays must stay in the
            // same order.
            if (index < 0 || index >= StrSaveDataList.Length) return "";
            return StrSaveDataList[index] ?? "";
        }

        /// <summary>
        /// 保存对象本页打印的值，位置按StrSaveDataTarNameList(InitSaveData)
        /// </summary>
        public static void SetSaveData(string TarName, string TextData)
        {
            if (StrSaveDataTarNameList == null || StrSaveDataList == null) return;
            int index = Array.IndexOf(StrSaveDataTarNameList, TarName);
            // Names not in the list, or past the end of the value array, are ignored without
            // notice. A repeated name only ever writes its first position, because IndexOf finds
            // the first match.
            if (index >= 0 && index < StrSaveDataList.Length) StrSaveDataList[index] = TextData;
        }

        /// <summary>
        /// 打印后保存数据：本页保存的值按StrSaveDataTarNameList的顺序写入Data表的F1..Fn，
        /// 并写Ser(Data_Ser)、DatTim、ModID、CusProModID；之后清空本页的值。
        /// 本页没有保存任何值时不写。返回是否写入了新行。
        /// </summary>
        public static bool SaveDataToMDB()
        {
            if (StrSaveDataTarNameList == null || StrSaveDataList == null) return false;
            System.Collections.Generic.List<string> ColList = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> ValList = new System.Collections.Generic.List<string>();
            bool SetFlag = false;
            // Column Fn is the n-th name, counted from 1 with null entries included in the count,
            // so columns stay fixed when names are skipped. Example: names {"a", null, "c"} give
            // columns F1 and F3.
            for (int i = 0; i < StrSaveDataTarNameList.Length && i < StrSaveDataList.Length; i++)
            {
                if (StrSaveDataTarNameList[i] == null) continue;
                ColList.Add("F" + (i + 1));
                ValList.Add(StrSaveDataList[i] ?? "");
                // Only a value actually set on this page makes the row worth writing. Once any
                // value is set, unset columns still go in as "".
                if (StrSaveDataList[i] != null) SetFlag = true;
            }
            // When nothing was saved on the page, no row is written and the values are left as
            // they are.
            if (!SetFlag) return false;
            ColList.Add("Ser");
            ValList.Add(Data_Ser);
            ColList.Add("DatTim");
            ValList.Add(RetDT());
            ColList.Add("ModID");
            ValList.Add(ModID.ToString());
            ColList.Add("CusProModID");
            ValList.Add(CusProModID.ToString());
            // MsgFlag is true, so a failed insert shows a message and gives 0. The method then
            // returns false, but the values are still cleared below.
            int Rows = SaveDataToDB("Data", ColList.ToArray(), ValList.ToArray(), true);
            // Only the values are cleared; the name list is kept for the next page.
            for (int i = 0; i < StrSaveDataList.Length; i++) StrSaveDataList[i] = null;
            return Rows > 0;
        }

        /// <summary>
        /// 插入一行：列名StrCols，值StrValues(以参数传入)。返回写入的行数。
        /// MsgFlag为true时，写入失败显示错误信息；失败返回0。
        /// </summary>
        public static int SaveDataToDB(string TableName, string[] StrCols, string[] StrValues, bool MsgFlag)
        {
            string StrPar = "";
            object[] Values = new object[StrCols.Length];
            // One placeholder per column, matched to StrValues by position: three columns give
            // "@p0,@p1,@p2". StrValues needs at least as many entries as StrCols, and any extra
            // values are ignored.
            for (int i = 0; i < StrCols.Length; i++)
            {
                if (i > 0) StrPar += ",";
                StrPar += "@p" + i;
                Values[i] = StrValues[i];
            }
            // Only the values are passed as parameters. The table and column names become part of
            // the SQL text, so they must be valid identifiers.
            string s = "insert into " + TableName + "(" + string.Join(",", StrCols) + ") values(" + StrPar + ")";
            try
            {
                return ExecuteSqlPar(s, CurDBType, Values);
            }
            catch (Exception ex)
            {
                // With MsgFlag false the failure is silent, and only the return value of 0 reports
                // it.
                if (MsgFlag) MessageBox.Show("数据保存失败:" + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 查重：该对象的值是否已经打印保存过(本模板Data表中该对象所在的F列)。
        /// 对象不在保存列表中时无法查，返回false。
        /// </summary>
        public static bool CFPD(string TarName, string TextData)
        {
            if (StrSaveDataTarNameList == null) return false;
            int index = Array.IndexOf(StrSaveDataTarNameList, TarName);
            if (index < 0) return false;
            // The column is chosen as index+1, the same numbering SaveDataToMDB uses. The check is
            // limited to the current ModID, so the same value saved under another template does
            // not count.
            DataTable dt = GetDataPar("select ID from Data where F" + (index + 1) + "=@p0 and ModID=@p1", CurDBType, TextData, ModID);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// 下一个可用的序列号：表TableName的ColName列中，形如 前缀+Len位数字+后缀 的值里最大的数字加1，
        /// 补零到Len位。ModFlag为true时只看本模板(ModID)的数据。
        /// </summary>
        public static string RetUniqueSequence(string TableName, string ColName, int Len, string StrQZ, string StrHZ, bool ModFlag)
        {
            // The LIKE pattern prefix%suffix is only a rough filter. The loop below checks the
            // exact length and the digits.
            string s = "select " + ColName + " from " + TableName + " where " + ColName + " like @p0";
            DataTable dt;
            if (ModFlag) dt = GetDataPar(s + " and ModID=@p1", CurDBType, StrQZ + "%" + StrHZ, ModID);
            else dt = GetDataPar(s, CurDBType, StrQZ + "%" + StrHZ);
            long MaxNum = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string StrSer = dt.Rows[i][0].ToString();
                // Rejects values whose middle part is not exactly Len characters long. Example:
                // prefix "A", Len 4, empty suffix accepts "A0012" but rejects "A12" and "A00123".
                if (StrSer.Length != StrQZ.Length + Len + StrHZ.Length) continue;
                if (!StrSer.StartsWith(StrQZ) || !StrSer.EndsWith(StrHZ)) continue;
                string StrNum = StrSer.Substring(StrQZ.Length, Len);
                if (StrNum == "" || !IsZNum(StrNum)) continue;
                long Num = Convert.ToInt64(StrNum);
                if (Num > MaxNum) MaxNum = Num;
            }
            // With no matching rows MaxNum stays 0, so the first number is 1, padded: Len 4 gives
            // "0001". After "A0012" comes "0013". PadLeft never shortens a value, so 9999 with Len
            // 4 gives "10000".
            return (MaxNum + 1).ToString().PadLeft(Len, '0');
        }

        /// <summary>
        /// 引用对象的序列：遍历对象TarID的Target_List行，序列(6)之前的文本进QZ_Ctrl，之后的进HZ_Ctrl，
        /// 序列行ID进SerID_Ctrl，找到序列时SerID_Flag为true；引用(1)的行递归进入被引用对象。
        /// TarListID为引用它的那一行(该行不再递归进入)；SonFlag为false时(最外层)先清空这四个值。
        /// </summary>
        public static void UpdTarCrtl(int TarID, int TarListID, bool SonFlag)
        {
            // Only the outermost call resets. Recursive calls keep adding to the same static
            // values.
            if (!SonFlag)
            {
                QZ_Ctrl = "";
                HZ_Ctrl = "";
                SerID_Ctrl = 0;
                SerID_Flag = false;
            }
            // Rows are taken in CurRow order, then ID order, and that order decides how the text
            // is joined.
            DataTable dt = GetDataPar("select DataType,TextData,TarID_Son,ID from Target_List where TarID=@p0 order by CurRow,ID", CurDBType, TarID);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int ID = Convert.ToInt32(dt.Rows[i]["ID"]);
                byte DataType = Convert.ToByte(dt.Rows[i]["DataType"]);
                if (DataType == PubFun.DataType.SerialNumber)
                {
                    // Only the first serial found, at any depth, is recorded. Later serial rows
                    // add nothing to the prefix or the suffix.
                    if (!SerID_Flag)
                    {
                        SerID_Ctrl = ID;
                        SerID_Flag = true;
                    }
                }
                else if (DataType == PubFun.DataType.Crtl && ID != TarListID)
                {
                    // Recurses into the referenced object, passing this row's ID. Its text joins
                    // the prefix or the suffix depending on whether a serial has been seen by that
                    // point.
                    UpdTarCrtl(Convert.ToInt32(dt.Rows[i]["TarID_Son"]), ID, true);
                }
                else
                {
                    string Str_T = dt.Rows[i]["TextData"].ToString();
                    // Example: rows "AB", then a serial, then "-X" give QZ_Ctrl "AB" and HZ_Ctrl
                    // "-X".
                    if (!SerID_Flag) QZ_Ctrl += Str_T;
                    else HZ_Ctrl += Str_T;
                }
            }
        }

        #endregion

        #region 标签打印任务
        /// <summary>
        /// 打印标签：每个数据行一张标签，由pd_PrintPage画在打印机PrinterName上。
        /// StrTitles为数据的标题(PriTarTitle)，StrRows为数据行(Pri_Text)；纸张取模板的size行。
        /// PriFlag为true时直接打印，为false时预览。
        /// </summary>
        public static void PriLab(string PriModName, string PrinterName, string[] StrTitles, string[][] StrRows, bool PriFlag)
        {
            // 没有数据行时按模板打印一张；数据行为空数组时没有可打印的
            int LabNum = StrRows == null ? 1 : StrRows.Length;
            if (LabNum == 0) return;
            // A blank PriModName keeps the ModName already set.
            if (PriModName != "") ModName = PriModName;

            // 与pd_PrintPage读同一个模板(CusType 0为ModInf中的模板，否则按模板名)
            DataTable dt;
            if (CusType == 1) dt = GetDataPar("select LabInf from ModInf where ModName=@p0", CurDBType, ModName);
            else dt = GetData("select LabInf from ModInf", CurDBType);
            if (dt.Rows.Count > 0)
            {
                // Only the first line whose first comma-separated field is "size" is used, and its
                // next two fields must be whole numbers or Convert.ToInt32 throws. Without such a
                // line, LabWid and LabHei keep their current values.
                string[] StrLines = System.Text.RegularExpressions.Regex.Split(dt.Rows[0]["LabInf"].ToString(), "\r\n", RegexOptions.IgnoreCase);
                for (int i = 0; i < StrLines.Length; i++)
                {
                    string[] arr = StrLines[i].Trim().Split(',');
                    if (arr[0] == "size")
                    {
                        LabWid = Convert.ToInt32(arr[1]);
                        LabHei = Convert.ToInt32(arr[2]);
                        break;
                    }
                }
            }

            // 每页的标签行数与pd_PrintPage一致：LabType 1时为LabRowCnt行
            int RowCnt = 1;
            if (LabType == 1) RowCnt = LabRowCnt;
            // Page size in hundredths of an inch: LabColCnt labels across and RowCnt labels down,
            // each including its gap. Example: if (LabWid+LabJGX)/XSToMM is 2.0 and there are 3
            // columns, the width is 600.
            int PaperWid = Convert.ToInt32((LabWid + LabJGX) / XSToMM * 100 * LabColCnt);
            int PaperHei = Convert.ToInt32((LabHei + LabJGY) / XSToMM * 100 * RowCnt);

            PriTarTitle = StrTitles;
            if (StrRows != null) Pri_Text = StrRows;
            PriLabNum = LabNum;
            // Number of pages, rounded up: 7 labels with 3 columns and 1 row per page give
            // (7+3-1)/3 = 3.
            PriCount = (LabNum + LabColCnt * RowCnt - 1) / (LabColCnt * RowCnt);
            PrintIndex = 0;
            PriSerIndex = 0;
            // 第一页是新的一页：序列前进(同一页的副本不前进)
            UpdSerFlag = true;
            // 保存列表：本次打印的值从空开始
            StrSaveDataTarNameList = null;
            StrSaveDataList = null;
            InitSaveData();

            PrintDocument pd = new PrintDocument();
            PaperSize ps = new PaperSize("CustomSize", PaperWid, PaperHei);
            pd.DocumentName = PriCount.ToString();
            if (PrinterName != "") pd.PrinterSettings.PrinterName = PrinterName;
            pd.PrinterSettings.DefaultPageSettings.PaperSize = ps;
            pd.DefaultPageSettings.PaperSize = ps;
            // PriPage and pd_PrintPage read the static state set above, so all of it must be in
            // place before Print or the preview starts.
            pd.PrintPage += new PrintPageEventHandler(PriPage);
            if (PriFlag)
            {
                pd.Print();
            }
            else
            {
                PrintPreviewDialog ppd = new PrintPreviewDialog { Document = pd };
                // ShowDialog blocks until the preview window is closed.
                ppd.ShowDialog();
            }
        }

        /// <summary>
        /// 打印一页标签(pd_PrintPage)。
        /// Mono(libgdiplus)在打印机上画文字时不换算单位，文字的位置和字号与图形、条码错位；
        /// 所以在Mono下先画在100dpi的位图上(1像素为1个打印单位，同设计界面)，再按1:1画到纸上
        /// </summary>
        public static void PriPage(object sender, PrintPageEventArgs e)
        {
            // When there is no Mono.Runtime type, the page is drawn straight onto the printer
            // graphics.
            if (Type.GetType("Mono.Runtime") == null)
            {
                pd_PrintPage(sender, e);
                return;
            }
            Rectangle rc = e.PageBounds;
            // The bitmap matches PageBounds, which is in hundredths of an inch. At 100 dpi each
            // pixel is one such unit, so drawing it back at the same size is 1:1.
            using (Bitmap bmp = new Bitmap(rc.Width, rc.Height))
            {
                bmp.SetResolution(100, 100);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    // pd_PrintPage sets HasMorePages on this copy of the event data. It is copied
                    // back below; without that, printing would stop after the first page.
                    PrintPageEventArgs e1 = new PrintPageEventArgs(g, e.MarginBounds, e.PageBounds, e.PageSettings);
                    pd_PrintPage(sender, e1);
                    e.HasMorePages = e1.HasMorePages;
                }
                // Drawn after the bitmap's Graphics has been disposed, so all drawing is already
                // in the bitmap.
                e.Graphics.DrawImage(bmp, 0, 0, rc.Width, rc.Height);
            }
        }
        #endregion
    }
}
