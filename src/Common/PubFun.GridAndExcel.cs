/*
 * Provides grid and spreadsheet helpers: building DataGridView columns from comma-separated lists,
 * deleting the records behind selected rows, exporting visible columns to xlsx with NPOI, and
 * reading a worksheet into a DataTable. Columns link them: DGWHeadStr sets the header texts,
 * DelData finds its key column by header text, and NewExportExcel writes columns in display order.
 * GetSheetDataTable also fills the shared Excel fields ExcelColumnsName, Pri_Text, DataMaxRow,
 * ExcelFilePath and sheetnamecur, so reading a sheet replaces the Excel source that was current.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Common
{
    public partial class PubFun
    {
        #region 表格列头设置
        /// <summary>
        /// 按逗号分隔的列名与列标题依次建列，各列只读；标题以"ID_"开头的为隐藏的键列
        /// </summary>
        /// <param name="AddRowFlag">是否允许用户添加新行</param>
        public static void DGWHeadStr(DataGridView dgw, string ColNames, string HeadTexts, bool AddRowFlag)
        {
            // EditFlag false makes every column read-only, with no set widths and no extra hidden
            // columns.
            DGWHeadStr(dgw, ColNames, HeadTexts, AddRowFlag, false, null, null, null);
        }

        /// <summary>
        /// 按逗号分隔的列名与列标题依次建列。列名以"Che"开头的为复选框列，以"Button"开头的为删除按钮列；
        /// 标题以"ID_"开头的列隐藏
        /// </summary>
        /// <param name="AddRowFlag">是否允许用户添加新行</param>
        /// <param name="EditFlag">按ReadOnlyFlags逐列设定只读，否则各列只读</param>
        /// <param name="HideCols">另外需要隐藏的列名</param>
        /// <param name="ReadOnlyFlags">各列是否只读，未给出的列只读</param>
        /// <param name="Widths">各列宽度，未给出的列按表格的自动列宽</param>
        public static void DGWHeadStr(DataGridView dgw, string ColNames, string HeadTexts, bool AddRowFlag, bool EditFlag, string[] HideCols, bool[] ReadOnlyFlags, int[] Widths)
        {
            // HeadTexts needs at least as many items as ColNames or heads[i] throws; extra
            // headings are ignored.
            string[] names = ColNames.Split(',');
            string[] heads = HeadTexts.Split(',');
            dgw.Columns.Clear();
            dgw.AllowUserToAddRows = AddRowFlag;
            //只读按列设定(表格只读时各列的只读设定不起作用)
            dgw.ReadOnly = false;
            for (int i = 0; i < names.Length; i++)
            {
                DataGridViewColumn col;
                // The prefix tests are case-sensitive, so "CheckFlag" becomes a check box column
                // but "check" does not.
                if (names[i].StartsWith("Che"))
                    col = new DataGridViewCheckBoxColumn();
                else if (names[i].StartsWith("Button"))
                    col = new DataGridViewButtonColumn { Text = "删除", UseColumnTextForButtonValue = true };
                else
                    col = new DataGridViewTextBoxColumn();
                col.Name = names[i];
                col.HeaderText = heads[i];
                dgw.Columns.Add(col);
                // Example: EditFlag true with ReadOnlyFlags {false,true} makes column 0 editable,
                // column 1 read-only, and any later column read-only.
                col.ReadOnly = (EditFlag && ReadOnlyFlags != null && i < ReadOnlyFlags.Length) ? ReadOnlyFlags[i] : true;
                if (Widths != null && i < Widths.Length)
                {
                    // AutoSizeMode must be None or a fill or auto-size mode would override the set
                    // Width.
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    col.Width = Widths[i];
                }
                if (heads[i].StartsWith("ID_") || (HideCols != null && Array.IndexOf(HideCols, names[i]) >= 0))
                    col.Visible = false;
            }
        }
        #endregion

        #region 删除表格选中行对应的记录
        /// <summary>
        /// 删除表格选中行在表TabName中的记录，键值取自标题为KeyHeader的列，对应字段KeyField
        /// </summary>
        /// <param name="MsgFlag">删除前询问确认</param>
        /// <param name="AllSelFlag">删除所有选中行，否则只删除当前行</param>
        /// <returns>删除的记录数</returns>
        public static int DelData(DataGridView dgw, string TabName, string KeyHeader, string KeyField, bool MsgFlag, bool AllSelFlag)
        {
            // The first column whose HeaderText equals KeyHeader holds the key; if none matches,
            // nothing is deleted.
            int KeyIndex = -1;
            for (int i = 0; i < dgw.Columns.Count; i++)
            {
                if (dgw.Columns[i].HeaderText == KeyHeader)
                {
                    KeyIndex = i;
                    break;
                }
            }
            if (KeyIndex < 0) return 0;

            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            if (AllSelFlag)
            {
                foreach (DataGridViewRow row in dgw.SelectedRows)
                    if (!row.IsNewRow) rows.Add(row);
            }
            // When AllSelFlag is false or no whole row is selected, the current row is used
            // instead; the new-row placeholder is never included.
            if (rows.Count == 0 && dgw.CurrentRow != null && !dgw.CurrentRow.IsNewRow) rows.Add(dgw.CurrentRow);
            if (rows.Count == 0) return 0;

            if (MsgFlag && MessageBox.Show("确定删除选中的" + rows.Count + "条记录?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return 0;

            int DelCnt = 0;
            // One parameterized delete runs per row, with the key cell bound to @p0. DelCnt adds
            // up the affected counts, so it can differ from rows.Count when keys are missing or
            // repeated.
            string sql = "delete from " + TabName + " where " + KeyField + "=@p0";
            foreach (DataGridViewRow row in rows)
            {
                // The grid rows themselves are not removed here, only the database records.
                DelCnt += ExecuteSqlPar(sql, CurDBType, row.Cells[KeyIndex].Value);
            }
            return DelCnt;
        }
        #endregion

        #region 表格导出Excel
        /// <summary>
        /// 表格的可见列(按显示顺序)导出为用户选择保存的xlsx文件，FileName为建议文件名
        /// </summary>
        public static void NewExportExcel(string FileName, DataGridView dgw)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "xlsx文件(*.xlsx)|*.xlsx";
            sfd.DefaultExt = "xlsx";
            sfd.AddExtension = true;
            sfd.FileName = FileName;
            if (sfd.ShowDialog() != DialogResult.OK) return;

            List<DataGridViewColumn> cols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn col in dgw.Columns)
                if (col.Visible) cols.Add(col);
            // Sorting by DisplayIndex writes columns in the order shown, even after the user drags
            // them; Index is still used below to read each cell.
            cols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));

            IWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("Sheet1");
            IRow head = sheet.CreateRow(0);
            for (int j = 0; j < cols.Count; j++)
                head.CreateCell(j).SetCellValue(cols[j].HeaderText);
            int r = 1;
            foreach (DataGridViewRow row in dgw.Rows)
            {
                if (row.IsNewRow) continue;
                IRow xrow = sheet.CreateRow(r++);
                for (int j = 0; j < cols.Count; j++)
                    xrow.CreateCell(j).SetCellValue(Convert.ToString(row.Cells[cols[j].Index].Value));
            }
            // FileMode.Create replaces an existing file of the chosen name.
            using (FileStream fs = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
        }
        #endregion

        #region 读取Excel工作表
        /// <summary>
        /// 读取工作表：第HeadRow行(从0开始)为列名，其后各行为数据(全空的行跳过)。
        /// 同时作为当前Excel数据源：ExcelColumnsName为列名，Pri_Text[i]为第i条数据(与列名同序)，
        /// DataMaxRow为数据条数，ExcelFilePath、sheetnamecur为文件与工作表名。
        /// 列名行不存在时返回null
        /// </summary>
        public static DataTable GetSheetDataTable(IWorkbook workbook, string FilePath, int SheetIndex, int HeadRow)
        {
            ISheet sheet = workbook.GetSheetAt(SheetIndex);
            IRow head = sheet.GetRow(HeadRow);
            if (head == null) return null;
            DataFormatter formatter = new DataFormatter();
            // The evaluator makes FormatCellValue show formula results instead of formula text.
            IFormulaEvaluator evaluator = workbook.GetCreationHelper().CreateFormulaEvaluator();

            // LastCellNum is one past the last cell index and -1 for a row with no cells, hence
            // the Max with 0; headings in A to D give 4 columns.
            int ColCnt = Math.Max(0, (int)head.LastCellNum);
            string[] ColNames = new string[ColCnt];
            DataTable dt = new DataTable(sheet.SheetName);
            for (int j = 0; j < ColCnt; j++)
            {
                // A missing header cell formats as an empty string, so gaps in the header give
                // empty names.
                ColNames[j] = formatter.FormatCellValue(head.GetCell(j), evaluator);
                //列名为空或重复时，DataTable列自动命名
                if (ColNames[j] != "" && !dt.Columns.Contains(ColNames[j])) dt.Columns.Add(ColNames[j]);
                else dt.Columns.Add();
            }

            List<string[]> DataRows = new List<string[]>();
            // LastRowNum is the index of the last row, so <= includes it; GetRow returns null for
            // rows that hold nothing.
            for (int i = HeadRow + 1; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row == null) continue;
                // Each data row gets exactly ColCnt values: cells beyond the header width are
                // ignored, and short rows are padded with empty strings.
                string[] values = new string[ColCnt];
                bool EmptyFlag = true;
                for (int j = 0; j < ColCnt; j++)
                {
                    values[j] = formatter.FormatCellValue(row.GetCell(j), evaluator);
                    if (values[j] != "") EmptyFlag = false;
                }
                // Rows whose values all format as empty are left out of both dt and Pri_Text, so
                // Pri_Text positions need not match sheet row numbers.
                if (EmptyFlag) continue;
                DataRows.Add(values);
                dt.Rows.Add(values);
            }

            // ColNames keeps the raw header text, including empty or repeated names, while dt uses
            // generated names for those columns.
            ExcelColumnsName = ColNames;
            Pri_Text = DataRows.ToArray();
            DataMaxRow = DataRows.Count;
            ExcelFilePath = FilePath;
            sheetnamecur = sheet.SheetName;
            return dt;
        }
        #endregion
    }
}
