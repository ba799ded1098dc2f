/*
 * These tests run PubFun's database calls and its template-data functions against a shared test
 * database. The constructor empties the tables and resets PubFun's static state before each test,
 * because that state carries over between calls. Tar and Part insert targets and their text parts,
 * and TextOf reads back what a GetText call wrote. Most tests trace one piece of data through the
 * helpers: from parts or an Excel print row into a label's text, into the saved-field lists, into
 * a grid, or from a sheet into PubFun's print data.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using NPOI.XSSF.UserModel;
using Template_Self_Print.Tests.Harness;
using Xunit;

namespace Template_Self_Print.Tests
{
    /// <summary>
    /// The database methods (PubFun.Database) and the PubFun calls that work on the template's data:
    /// an element's text from its parts, Excel data, the saved-field lists, grids and sheets.
    /// </summary>
    public class PubFunDataTests : IClassFixture<TestDatabase>
    {
        readonly TestDatabase db;
        /// <summary>
        /// Database type code passed to every PubFun database call below.
        /// </summary>
        const byte My = PubFun.DBType.MySqlServer;

        public PubFunDataTests(TestDatabase db)
        {
            this.db = db;
            db.Use();
            // Leftover rows would change the counts and maxima the tests assert, such as the two
            // rows updated by ModID=7 or the highest saved serial in Data.
            db.Execute("delete from ModInf; delete from Target; delete from Target_List; delete from SerList; delete from Data; delete from DateZDY");
            PubFun.CusType = 0;
            PubFun.ModID = 0;
            PubFun.UpdSerFlagLast = false;
            PubFun.No_UpdSerFlag = false;
            PubFun.LabExcelDataFG = "";
            PubFun.CtrlSoureName = "";
            // Default print data has two Excel rows, and PrintIndex 1 picks the second one, so
            // "品名" reads 螺母 and "客户" reads 乙 unless a test changes it.
            PubFun.ExcelColumnsName = new[] { "品名", "客户" };
            PubFun.PriTarTitle = new[] { "品名", "客户" };
            PubFun.Pri_Text = new[] { new[] { "螺丝", "甲" }, new[] { "螺母", "乙" } };
            PubFun.PrintIndex = 1;
            PubFun.PriLabNum = 1;
            // GetTextA appends to these lists, so they are emptied to make each test see only its
            // own entries.
            foreach (var al in new[] { PubFun.al_tarname, PubFun.al_qz, PubFun.al_hz, PubFun.al_ser_id }) al.Clear();
        }

        /// <summary>
        /// Returns the ID of the row just inserted by taking the table's largest ID, which holds
        /// only while inserts are sequential.
        /// </summary>
        int Id(string table)
        {
            return Convert.ToInt32(db.Scalar("select max(ID) from " + table));
        }

        /// <summary>
        /// Values are put into the SQL text directly, so names and titles must not contain quotes.
        /// The new target's ID is returned.
        /// </summary>
        int Tar(string name, string title = "", int save = 0, int order = 0, int mod = 0)
        {
            db.Execute($"insert into Target(ModID,TarName,TarTitle,SaveFlag,[Order]) values ({mod},'{name}','{title}',{save},{order})");
            return Id("Target");
        }

        /// <summary>A part of an element's text (Target_List row).</summary>
        int Part(int tar, int row, int type, string text, string field = "", int format = 0, string son = "NULL", string jinzhi = "NULL", int offset = 0)
        {
            db.Execute("insert into Target_List(TarID,CurRow,DataType,TextData,FiledName,DTType_SerLen,TarID_Son,jinzhi,ExcelColunmIndex) values " +
                $"({tar},{row},{type},'{text}','{field}',{format},{son},{jinzhi},{offset})");
            return Id("Target_List");
        }

        /// <summary>
        /// Reads back a part's stored text, which GetText updates for references, dates and
        /// serials.
        /// </summary>
        string TextOf(int partId)
        {
            return (string)db.Scalar("select TextData from Target_List where ID=" + partId);
        }

        [Fact]
        public void DatabaseMethodsReturnRowsCountsFirstValuesAndBindQuotedParameters()
        {
            // Arguments are bound to @p0, @p1, ... by position, so the quote in "it's" needs no
            // escaping and null is stored as NULL. The return value is the number of rows
            // affected.
            Assert.Equal(1, PubFun.ExecuteSqlPar("insert into Target(ModID,TarName,TarTitle) values(@p0,@p1,@p2)", My, 7, "it's", null));
            Assert.Equal(1, PubFun.ExecuteSql("insert into Target(ModID,TarName,TarTitle) values(7,'b','O''K')", My));
            // Both inserted rows have ModID 7, so the update counts 2, while ModID 8 matches none.
            Assert.Equal(2, PubFun.ExecuteSql("update Target set SaveFlag=1 where ModID=7", My));
            Assert.Equal(0, PubFun.ExecuteSql("update Target set SaveFlag=1 where ModID=8", My));

            DataTable dt = PubFun.GetData("select TarName,TarTitle from Target where ModID=7 order by TarName", My);
            Assert.Equal(new[] { "b", "it's" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["TarName"]));
            // Ordered by name, "b" comes before "it's", so row 1 is the parameter insert whose
            // null title reads as DBNull.
            Assert.Equal(DBNull.Value, dt.Rows[1]["TarTitle"]);
            // Matches "it's" by its name and "b" by its title, giving two rows.
            dt = PubFun.GetDataPar("select TarTitle from Target where TarName=@p0 or TarTitle=@p1", My, "it's", "O'K");
            Assert.Equal(2, dt.Rows.Count);

            Assert.Equal("O'K", PubFun.ExecuteSqlReturnObject("select TarTitle from Target where TarName='b'", My));
            Assert.Null(PubFun.ExecuteSqlReturnObject("select TarTitle from Target where TarName='it''s'", My)); // NULL
            Assert.Null(PubFun.ExecuteSqlReturnObject("select TarTitle from Target where TarName='none'", My)); // no row
            // A row whose value is NULL still counts as found, while ExecuteSqlReturnObject
            // returns null for both cases.
            Assert.True(PubFun.ExecuteSqlReturnBool("select TarTitle from Target where TarName='it''s'", My));
            Assert.False(PubFun.ExecuteSqlReturnBool("select TarTitle from Target where TarName='none'", My));

            // RetDT gives the server's time as text; a minute's tolerance covers clock drift
            // between the server and the test host.
            DateTime server = DateTime.ParseExact(PubFun.RetDT(My), "yyyy-MM-dd HH:mm:ss", null);
            Assert.True(Math.Abs((server - DateTime.Now).TotalMinutes) < 1);
        }

        [Fact]
        public void GetTextJoinsFixedReferenceExcelDateAndSerialPartsPerLabelColumn()
        {
            int t1 = Tar("text1"), t2 = Tar("text2");
            Part(t2, 0, 0, "A");
            Part(t2, 1, 0, "1");
            Part(t1, 0, 0, "批号:");
            int reference = Part(t1, 1, 1, "", son: t2.ToString());
            Part(t1, 2, 3, "域E:品名", "品名");
            int date = Part(t1, 3, 5, "", format: 1, offset: 1); // yyyyMMdd, tomorrow
            int serial = Part(t1, 4, 6, "0041", jinzhi: "16");
            string fixedPart = "批号:A1螺母" + DateTime.Now.AddDays(1).ToString("yyyyMMdd");

            // The reference part resolves to t2's text "A1", and the Excel part reads 螺母 from
            // print row 1. With the flag set, the serial is advanced before use: stored "0041"
            // becomes "0042", and 42 is printed in base 16 and padded to four digits as "002A".
            Assert.Equal(fixedPart + "002A", PubFun.GetText("text1", true, 1, "", 0));
            Assert.Equal("A1", TextOf(reference));
            Assert.Equal(DateTime.Now.AddDays(1).ToString("yyyyMMdd"), TextOf(date));
            Assert.Equal("0042", TextOf(serial));

            // one text per label column, joined by StrFG, as many as labels are left
            PubFun.PriLabNum = 2;
            // Two columns advance the serial twice, to 2B and 2C. The next call starts at column
            // 1, so only one label is left and it gets 2D, leaving "0045" stored.
            Assert.Equal(fixedPart + "002B" + PubFun.StrFG + fixedPart + "002C", PubFun.GetText("text1", true, 2, "", 0));
            Assert.Equal(fixedPart + "002D", PubFun.GetText("text1", true, 2, "", 1));
            // without flag the serial stays
            Assert.Equal(fixedPart + "002D", PubFun.GetText("text1", false, 1, "", 0));
            Assert.Equal("0045", TextOf(serial));
            // a "域F:" source names Excel columns: each label column gets the print row's value
            Assert.Equal("螺母" + PubFun.StrFG + "螺母", PubFun.GetText("text1", true, 2, "域F:品名", 0));
        }

        [Fact]
        public void GetTextSerialsWrapAtTheirWidthAndFollowTheSavedSerialsOfTheirPrefixAndSuffix()
        {
            // A serial one past its width wraps: "99" plus one becomes "00".
            int wrap = Part(Tar("text4"), 0, 6, "99");
            Assert.Equal("00", PubFun.GetText("text4", true, 1, "", 0));
            Assert.Equal("00", TextOf(wrap));

            int t2 = Tar("text2");
            Part(t2, 0, 0, "A");
            Part(t2, 1, 0, "1");
            int serial = Part(Tar("text3"), 0, 6, "0000");
            string year = DateTime.Now.ToString("yyyy");
            // The first SerList row uses t2's text "A1" as prefix (QianZhuiFlag 1), and the second
            // uses the year format as suffix.
            db.Execute($"insert into SerList(TarListID,TarID,QianZhuiFlag) values ({serial},{t2},1)");
            db.Execute($"insert into SerList(TarListID,TarID,TextData,QianZhuiFlag) values ({serial},0,'yyyy',0)");
            // Only Data rows of ModID 0 whose Ser is prefix, four digits and suffix count. The 9
            // belongs to ModID 5, A1007 has three digits and B1 has another prefix, so the highest
            // match is 0007 and the next serial is 0008 rather than 0001.
            db.Execute("insert into Data(ModID,Ser) values " +
                $"(0,'A10007{year}'),(0,'A10003{year}'),(5,'A10009{year}'),(0,'A1007{year}'),(0,'B10008{year}')");
            Assert.Equal("0008", PubFun.GetText("text3", true, 1, "", 0));
            Assert.Equal("0008", TextOf(serial));
            Assert.Equal("A10008" + year, PubFun.Data_Ser);
        }

        [Fact]
        public void GetTextAKeepsTheTextBeforeAndAfterTheSerial()
        {
            int t5 = Tar("text5"), t2 = Tar("text2"), t6 = Tar("text6", "客户");
            Part(t2, 0, 0, "A");
            Part(t2, 1, 0, "1");
            Part(t6, 0, 0, "旧");
            Part(t5, 0, 0, "P-");
            Part(t5, 1, 1, "", son: t2.ToString());
            int serial = Part(t5, 2, 6, "0041");
            Part(t5, 3, 0, "-");
            Part(t5, 4, 3, "域E:品名", "品名");
            Part(t5, 5, 1, "", son: t6.ToString()); // titled: the print row's 客户
            int date = Part(t5, 6, 5, "", format: 36); // yyyy
            string year = DateTime.Now.ToString("yyyy");

            // GetTextA leaves the serial at 0041 even with the flag set. The titled t6 prints the
            // print row's 客户 value 乙 in place of its own part "旧".
            Assert.Equal("P-A10041-螺母乙" + year, PubFun.GetTextA("text5", true, 1, "", 0));
            Assert.Equal("0041", TextOf(serial));
            Assert.Equal(year, TextOf(date));
            // Each serial found is recorded with its target name, the text before it, the text
            // after it and its part ID.
            Assert.Equal(new object[] { "text5" }, PubFun.al_tarname.ToArray());
            Assert.Equal(new object[] { "P-A1" }, PubFun.al_qz.ToArray());
            Assert.Equal(new object[] { "-螺母" + year }, PubFun.al_hz.ToArray());
            Assert.Equal(new object[] { serial }, PubFun.al_ser_id.ToArray());

            // two label columns through a reference whose own part refers on to a serial: each column
            // has the same text before and after it
            int t7 = Tar("text7"), t8 = Tar("text8"), t9 = Tar("text9");
            Part(t9, 0, 0, "Q");
            int serial9 = Part(t9, 1, 6, "0005");
            Part(t9, 2, 0, "Z");
            Part(t8, 0, 1, "", son: t9.ToString());
            Part(t7, 0, 0, "P-");
            Part(t7, 1, 1, "", son: t8.ToString());
            // These serial lists are static and the constructor does not reset them, so they are
            // cleared in finally. Seeded with serial9's ID, text and base, the serial reached
            // through two references prints as 0005 in both columns.
            PubFun.al_ser_id_list.Add(serial9);
            PubFun.al_ser_list.Add("0005");
            PubFun.al_jinzhi_list.Add("10");
            PubFun.PriLabNum = 2;
            try
            {
                Assert.Equal("P-Q0005Z" + PubFun.StrFG + "P-Q0005Z", PubFun.GetTextA("text7", true, 2, "", 0));
            }
            finally
            {
                foreach (var al in new[] { PubFun.al_ser_id_list, PubFun.al_ser_list, PubFun.al_jinzhi_list }) al.Clear();
            }
        }

        [Fact]
        public void StrExcelDataFillsColumnNamesFromThePrintRowAndKeepsTheRest()
        {
            PubFun.ExcelColumnsName = new[] { "品名", "重量(合金)" };
            PubFun.Pri_Text = new[] { new[] { "螺丝", "1.5" }, new[] { "螺母", "12.3" } };
            // A source naming an Excel column is replaced by that column's value from print row
            // PrintIndex.
            Assert.Equal("螺母", PubFun.StrExcelData("text1", "品名", 0));
            // "```" splits the source into pieces. Pieces that name a column are replaced, and the
            // rest, such as "规格:", stay as written.
            Assert.Equal("螺母规格:螺母", PubFun.StrExcelData("text1", "品名```规格:```品名", 0));
            Assert.Equal("12.3", PubFun.StrExcelData("text1", "重量(合金)", 0));
            Assert.Equal("0123", PubFun.StrExcelData("barcode1", "重量(合金)", 0)); // one decimal, 4 digits
            // LabExcelDataFG sets the separator to use in place of "```".
            PubFun.LabExcelDataFG = "&&";
            Assert.Equal("螺母-12.3", PubFun.StrExcelData("text1", "品名&&-&&重量(合金)", 0));
            PubFun.PrintIndex = 5; // no such row
            // A print index past the last row yields an empty string.
            Assert.Equal("", PubFun.StrExcelData("text1", "品名", 0));
        }

        [Fact]
        public void InitSaveDataListsTheSavedFieldsAndInitSaveDataATheTitledOnesWithTheirText()
        {
            db.Execute("insert into ModInf(ID,ModName) values (0,'标签A'),(5,'标签B')");
            int t1 = Tar("text1", "品名", 1, 2), b1 = Tar("barcode1", "批号", 1, 1), t2 = Tar("text2", "", 0, 3), t3 = Tar("text3", "客户", 0, 4);
            int t4 = Tar("text4", "备注", 0, 3); // titled, with an empty text
            int t9 = Tar("text9", "规格", 0, 1, 5);
            int pb = Part(b1, 0, 0, "B7"), p1 = Part(t1, 0, 0, "螺");
            Part(t1, 1, 0, "母");
            Part(t2, 0, 0, "X");
            Part(t3, 0, 1, "A", son: t2.ToString()); // a reference is left out
            int p3 = Part(t3, 1, 0, "甲");
            Part(t9, 0, 0, "9");
            int p4 = Part(t4, 0, 0, "");

            // InitSaveData lists the targets with SaveFlag 1 by Order: barcode1 (1) before text1
            // (2). The value list gets the same length with every entry left null.
            PubFun.InitSaveData();
            Assert.Equal(new[] { "barcode1", "text1" }, PubFun.StrSaveDataTarNameList);
            Assert.Equal(new string[2], PubFun.StrSaveDataList);

            // The module name selects ModInf ID 0, so text9 of module 5 is left out. Titled
            // targets are added, and the whole list is kept in Order, while untitled text2 is left
            // out.
            PubFun.InitSaveDataA("标签A");
            Assert.Equal(new[] { "barcode1", "text1", "text4", "text3" }, PubFun.StrSaveDataTarNameList);
            Assert.Equal(new[] { "批号", "品名", "备注", "客户" }, PubFun.StrTarTitleList);
            // Each value joins the target's non-reference parts, so text1 gives 螺母, text3 drops
            // its reference and gives 甲, and text4 keeps its empty text.
            Assert.Equal(new[] { "B7", "螺母", "", "甲" }, PubFun.StrSaveDataList);
            // Each target is listed with the ID of its first kept part.
            Assert.Equal(new[] { pb, p1, p4, p3 }, PubFun.TargetIDList);
        }

        [Fact]
        public void GetCtrlNameReadsTheControlSourceFromPar()
        {
            // GetCtrlName takes the control name from par10 and the Excel title from par11.
            db.Execute("update par set par10='text1', par11='品名'");
            PubFun.GetCtrlName();
            Assert.Equal("text1", PubFun.CtrlSoureName);
            Assert.Equal("品名", PubFun.ExcelTitleName);
        }

        [Fact]
        public void BDFlagARefusesWithoutTheLicenceDatabaseAndServer()
        {
            // sFingerPrint is static, so the original value is restored in finally.
            string kept = PubFun.sFingerPrint;
            try
            {
                PubFun.sFingerPrint = "";
                Assert.Equal("ERROR:S1003", PubFun.BDFlagA("公司", "", "", 0));
                // The date is checked even while the fingerprint is empty, so a bad date gives its
                // own error before S1003.
                Assert.Equal("ERROR:日期格式不正确!", PubFun.BDFlagA("公司", "明年", "PC-1", 0));
                PubFun.sFingerPrint = "FP-1";
                foreach (string r in new[] { PubFun.BDFlagA("公司", "", "", 0), PubFun.BDFlagA("公司", "2099-12-31", "PC-1", 0), PubFun.BDFlagA("公司", "", "PC-1", 3650) })
                    Assert.StartsWith("ERROR:S1004", r);
            }
            finally
            {
                PubFun.sFingerPrint = kept;
            }
        }

        [Fact]
        public void RetStrDTShiftsByTheDayOffsetAndWorksOutTheSpecialFormats()
        {
            DateTime now = DateTime.Now;
            int t = Tar("text1");
            // The parts' ExcelColunmIndex offsets shift the date by +3 and -1 days. Format 39 is
            // the custom format read from DateZDY.
            int plus3 = Part(t, 0, 5, "", offset: 3), minus1 = Part(t, 1, 5, "", offset: -1), zdy = Part(t, 2, 5, "", format: 39);
            Assert.Equal(now.AddDays(3).ToString("yyyy-MM-dd"), PubFun.RetStrDT(0, plus3));
            Assert.Equal(now.AddDays(-1).ToString("yyyy-M-d"), PubFun.RetStrDT(11, minus1));
            // Part ID 0 has no row, so no offset applies and the date is today's.
            Assert.Equal(now.ToString("yyyyMMdd"), PubFun.RetStrDT(1, 0)); // no row: today
            // Format 38 is the day of the year padded to three digits. Formats 41 and 42 are the
            // four- or two-digit year followed by WeekOfYear. Format 40 is a new GUID.
            Assert.Equal(now.DayOfYear.ToString("000"), PubFun.RetStrDT(38, plus3));
            Assert.Equal(now.ToString("yyyy") + PubFun.WeekOfYear(now), PubFun.RetStrDT(41, plus3));
            Assert.Equal(now.ToString("yy") + PubFun.WeekOfYear(now), PubFun.RetStrDT(42, plus3));
            Assert.True(Guid.TryParseExact(PubFun.RetStrDT(40, plus3), "D", out Guid g));
            // Each DateZDY column maps a value to its code with "value=code". Today's year, month
            // and day entries give "YMD", and a part with no DateZDY row gives "".
            db.Execute($"insert into DateZDY(TarListID,Year_ZDY,Mon_ZDY,Day_ZDY) values ({zdy},'{now.Year}=Y','{now.Month}=M','{now.Day}=D')");
            Assert.Equal("YMD", PubFun.RetStrDT(39, zdy));
            Assert.Equal("", PubFun.RetStrDT(39, plus3));
        }

        [Fact]
        public void DGWHeadStrHidesIDColumnsAndDelDataDeletesTheChosenRows()
        {
            db.Execute("insert into Data(ModID,F1) values (0,'a'),(0,'b'),(0,'c'),(0,'d')");
            using (var f = new Form())
            // Mono's Yes/No box gives its No button DialogResult.Cancel (a click still returns No)
            using (var dialogs = new Dialogs { MessageAnswer = DialogResult.Cancel })
            {
                var dgw = new DataGridView { Parent = f, Dock = DockStyle.Fill };
                f.Show();
                // Column names and headers are given as parallel comma lists. The column whose
                // header ends in ID_ID is hidden, every column is read-only, and the new-row line
                // is removed.
                PubFun.DGWHeadStr(dgw, "No,F1,ID", "序号,名称,ID_ID", false);
                Assert.Equal(new[] { true, true, false }, dgw.Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
                Assert.True(dgw.Columns.Cast<DataGridViewColumn>().All(c => c.ReadOnly));
                Assert.False(dgw.AllowUserToAddRows);
                DataTable dt = PubFun.GetData("select ID,F1 from Data order by ID", My);
                for (int i = 0; i < dt.Rows.Count; i++) dgw.Rows.Add(i + 1, dt.Rows[i]["F1"], dt.Rows[i]["ID"]);

                // Setting the current cell selects it, so the selection is cleared before rows 1
                // and 3 (b and d) are chosen.
                dgw.CurrentCell = dgw.Rows[0].Cells[0];
                dgw.ClearSelection();
                dgw.Rows[1].Selected = dgw.Rows[3].Selected = true;
                // DelData's fourth argument is the key column in the grid, the fifth the key field
                // in the table, the sixth whether to ask first, and the last whether to delete the
                // selection or the current row.
                Assert.Equal(0, PubFun.DelData(dgw, "Data", "ID_ID", "ID", true, true)); // answered No
                Assert.Equal(0, PubFun.DelData(dgw, "Data", "ID_X", "ID", false, true));  // no such key column
                Assert.Equal(2, PubFun.DelData(dgw, "Data", "ID_ID", "ID", false, true));
                Assert.Equal("a,c", db.Scalar("select group_concat(F1 order by ID) from Data"));
                Assert.Equal(1, PubFun.DelData(dgw, "Data", "ID_ID", "ID", false, false)); // the current row
                Assert.Equal("c", db.Scalar("select group_concat(F1 order by ID) from Data"));
                // Only the first call asked, so the one message counts the two selected rows.
                Assert.Equal(new[] { "确定删除选中的2条记录?" }, dialogs.Messages);
            }
        }

        [Fact]
        public void GetSheetDataTableReadsTheSheetUnderItsHeaderRowAndBindsIt()
        {
            var wb = new XSSFWorkbook();
            var sheet = wb.CreateSheet("产品");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("产品清单");
            var head = sheet.CreateRow(1);
            head.CreateCell(0).SetCellValue("品名");
            head.CreateCell(1).SetCellValue("数量");
            var row = sheet.CreateRow(2);
            row.CreateCell(0).SetCellValue("螺丝");
            row.CreateCell(1).SetCellValue(12);
            sheet.CreateRow(3).CreateCell(0).SetCellValue("");
            row = sheet.CreateRow(4);
            row.CreateCell(0).SetCellValue("螺母");
            row.CreateCell(1).SetCellFormula("B3*2");

            // Sheet 0 is read with row 1 as its header, so the title row above is skipped, and the
            // blank row 3 is left out.
            DataTable dt = PubFun.GetSheetDataTable(wb, "/tmp/产品.xlsx", 0, 1);
            Assert.Equal(new[] { "品名", "数量" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Cells come back as strings: the number 12 as "12", and the formula B3*2 is evaluated
            // to "24".
            Assert.Equal(new[] { "螺丝", "12", "螺母", "24" }, dt.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray.Cast<string>()));
            // The same call loads the sheet into PubFun's print data: column names, rows, row
            // count, sheet name and file path.
            Assert.Equal(new[] { "品名", "数量" }, PubFun.ExcelColumnsName);
            Assert.Equal(new[] { new[] { "螺丝", "12" }, new[] { "螺母", "24" } }, PubFun.Pri_Text);
            Assert.Equal(2, PubFun.DataMaxRow);
            Assert.Equal("产品", PubFun.sheetnamecur);
            Assert.Equal("/tmp/产品.xlsx", PubFun.ExcelFilePath);
            // A header row past the sheet's last row gives null.
            Assert.Null(PubFun.GetSheetDataTable(wb, "/tmp/产品.xlsx", 0, 7));
        }
    }
}
