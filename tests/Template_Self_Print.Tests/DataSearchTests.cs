/*
 * Drives the DataSearch form over a saved template with a text field 名称 and a QR field 编码. Its
 * three Data rows were printed 40 days ago, 10 days ago and 30 seconds into today. Each test
 * resets the tables and PubFun statics the form reads, then exercises search filters, xlsx export,
 * xlsx and xls import, password-guarded delete, print and preview, and reprint from a
 * double-clicked row. Printed output is checked by decoding the QR field from preview bitmaps or
 * PDF pages. Dialogs are answered through a Dialogs queue, and a per-test mark makes each row's
 * code unique so that decoded pages can be matched to rows.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Template_Self_Print.Tests.Harness;
using Xunit;
using ZXing;

namespace Template_Self_Print.Tests
{
    /// <summary>
    /// 数据查询 (DataSearch) over the Data rows of the saved template's fields (名称 F1, 编码 F2):
    /// search, export, import, delete, print and reprint.
    /// </summary>
    public class DataSearchTests : IClassFixture<TestDatabase>, IDisposable
    {
        readonly TestDatabase db;
        /// <summary>
        /// Each test instance gets a fresh directory for its spreadsheets, which Dispose deletes.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "tsp_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Eight hex characters appended to each code tie the decoded pages to this test's rows;
        /// the mark is also passed to Template.PdfPages.
        /// </summary>
        readonly string mark = Guid.NewGuid().ToString("N").Substring(0, 8);

        public DataSearchTests(TestDatabase db)
        {
            this.db = db;
            db.Use();
            // All five tables are emptied so that the template and rows below are the only data,
            // whatever earlier tests saved.
            db.Execute("delete from ModInf; delete from Target; delete from Target_List; delete from Data; delete from ProModMan");
            // The form reads these statics, and other tests may leave them changed, so each is set
            // here: CusType 0 is label printing, and UserSty empty is a non-administrator, as the
            // import test shows.
            PubFun.CusType = 0;
            PubFun.ModID = 0;
            PubFun.ModName = "查询模板";
            PubFun.ExcelColumnsName = null;
            PubFun.UserSty = "";
            PubFun.PriRepeatFlag = false;
            PubFun.PrintIndex = 0; // no job under way (a test of PubFun may leave it on another row)
            var t = new Template(db, 60, 40);
            int name = t.Text("text1", "名称", 10, 10, "名称", true);
            t.Part(name, 0, "名称");
            int code = t.Barcode("barcode1", "QR", "x", 120, 20, 80, 80, "编码", true, true);
            t.Part(code, 0, "x");
            t.Save("查询模板");
            // The print times set up the date-filter checks, and F11 holds the K keys that the
            // import and delete checks match on.
            db.Execute("insert into Data(ModID,F1,F2,F11,DatTim,Ser) values (0,'苹果','A-" + mark + "','K1','" + Day(-40) + " 10:00:00','S1')," +
                "(0,'香蕉','B-" + mark + "','K2','" + Day(-10) + " 10:00:00','S2'),(0,'苹果干','C-" + mark + "','K3','" + Day(0) + " 00:00:30','S3')");
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The recursive delete removes the spreadsheets written during the test.
            Directory.Delete(dir, true);
            PubFun.UserSty = "";
        }

        static string Day(int days)
        {
            // The yyyy-MM-dd form lets the value be concatenated into the SQL literal with a time
            // appended.
            return DateTime.Today.AddDays(days).ToString("yyyy-MM-dd");
        }

        static DataSearch Open()
        {
            var f = new DataSearch();
            f.Show();
            return f;
        }

        static DataGridView Grid(DataSearch f)
        {
            return Ui.Get<DataGridView>(f, "dgwDataSource");
        }

        static string[] Column(DataSearch f, string name)
        {
            // Convert.ToString turns a null or DBNull cell into an empty string, so rows can be
            // compared as plain strings.
            return Grid(f).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();
        }

        /// <summary>Answers a file dialog (Mono's form of it) with that file.</summary>
        static Action<Form> FileAnswer(string path)
        {
            return form =>
            {
                // Reaches the file dialog object through the box's "owner" member, then fills its
                // file-name box and clicks its open/save button.
                object fd = Ui.Get(form, "owner");
                Ui.Get<ComboBox>(fd, "fileNameComboBox").Text = path;
                Ui.Click(fd, "openSaveButton");
            };
        }

        /// <summary>Answers the InputBox with that text.</summary>
        static Action<Form> Typed(string text)
        {
            return form =>
            {
                form.Controls.OfType<TextBox>().Single().Text = text;
                ((Button)form.AcceptButton).PerformClick();
            };
        }

        /// <summary>Searches every row (the form starts with today's prints ticked).</summary>
        static void SearchAll(DataSearch f)
        {
            // Unticking cbDT drops the date filter before the search.
            Ui.Get<CheckBox>(f, "cbDT").Checked = false;
            Ui.Click(f, "btSea");
        }

        static void Select(DataSearch f, params int[] rows)
        {
            DataGridView g = Grid(f);
            g.ClearSelection();
            // The current cell is set before the rows are selected, since setting it can change
            // the selection.
            g.CurrentCell = g.Rows[rows[0]].Cells[1];
            foreach (int r in rows) g.Rows[r].Selected = true;
        }

        [Fact]
        public void SavedFieldsAreTheColumnsAndTheSearchFiltersByATickedFieldAndByWholeDays()
        {
            using (DataSearch f = Open())
            {
                DataGridView g = Grid(f);
                // The two saved fields appear under their titles after No, followed by the fixed
                // columns.
                Assert.Equal(new[] { "No", "名称", "编码", "打印时间", "序列号", "层级", "CJID2", "CJID3", "模板名称", "客户产品模板组ID", "补打次数", "扫码时间", "ID" },
                    g.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                // cb1 and cb2 take the field titles, and with only two fields cb3 is hidden.
                Assert.Equal(new[] { "名称", "编码" }, new[] { Ui.Get<CheckBox>(f, "cb1").Text, Ui.Get<CheckBox>(f, "cb2").Text });
                Assert.True(Ui.Get<TextBox>(f, "tb2").Visible);
                Assert.False(Ui.Get<CheckBox>(f, "cb3").Visible);

                Ui.Click(f, "btSea"); // today's
                // Only the row printed in today's first minute falls within today.
                Assert.Equal(new[] { "苹果干" }, Column(f, "F1"));
                SearchAll(f);
                Assert.Equal(new[] { "苹果", "香蕉", "苹果干" }, Column(f, "F1"));
                // No is numbered from 1 in display order.
                Assert.Equal(new[] { "1", "2", "3" }, Column(f, "No"));
                Assert.Equal(new[] { "S1", "S2", "S3" }, Column(f, "Ser"));
                Assert.All(Column(f, "ModName"), n => Assert.Equal("查询模板", n));

                Ui.Get<CheckBox>(f, "cb1").Checked = true;
                Ui.Get<TextBox>(f, "tb1").Text = "苹果";
                Ui.Click(f, "btSea");
                // The 名称 filter keeps 苹果 and 苹果干 and drops 香蕉.
                Assert.Equal(new[] { "苹果", "苹果干" }, Column(f, "F1"));

                Ui.Get<CheckBox>(f, "cb1").Checked = false;
                Ui.Get<CheckBox>(f, "cbDT").Checked = true;
                // The start picker carries 23:00, yet the row printed at 10:00 that day is found,
                // so the range covers whole days.
                Ui.Get<DateTimePicker>(f, "dtp1").Value = DateTime.Today.AddDays(-10).AddHours(23);
                Ui.Get<DateTimePicker>(f, "dtp2").Value = DateTime.Today;
                Ui.Click(f, "btSea");
                Assert.Equal(new[] { "香蕉", "苹果干" }, Column(f, "F1"));

                Ui.Get<CheckBox>(f, "cb2").Checked = true;
                Ui.Get<TextBox>(f, "tb2").Text = "C-";
                Ui.Click(f, "btSea");
                // The 编码 filter and the date range apply together, leaving only the third row.
                Assert.Equal(new[] { "苹果干" }, Column(f, "F1"));
            }
        }

        [Fact]
        public void ExportWritesTheGridsVisibleColumnsToTheChosenXlsx()
        {
            string path = Path.Combine(dir, "out.xlsx");
            using (var dialogs = new Dialogs())
            using (DataSearch f = Open())
            {
                SearchAll(f);
                // A hidden column is left out of the export.
                Grid(f).Columns["CJID2"].Visible = false;
                // The file answer is queued before the click that opens the dialog.
                dialogs.Then(FileAnswer(path));
                Ui.Click(f, "btOutExcel");
            }
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                ISheet sheet = new XSSFWorkbook(fs).GetSheetAt(0);
                Func<int, string[]> row = r => sheet.GetRow(r).Cells.Select(c => c.StringCellValue).ToArray();
                // CJID2 is missing from the header, so the later columns shift left.
                Assert.Equal(new[] { "No", "名称", "编码", "打印时间", "序列号", "层级", "CJID3", "模板名称" }, row(0).Take(8));
                // Sheet row 2 is the second data row, since row 0 is the header.
                Assert.Equal(new[] { "2", "香蕉", "B-" + mark }, row(2).Take(3));
                Assert.Equal("S2", row(2)[4]);
                // LastRowNum is zero-based: a header plus three rows gives 3.
                Assert.Equal(3, sheet.LastRowNum);
            }
        }

        [Fact]
        public void ImportIsForAdministratorsAndReadsXlsxAndXlsSkippingRowsWhoseF11IsThere()
        {
            using (DataSearch f = Open())
                Assert.False(Ui.Get<Button>(f, "btIn").Visible);

            string xlsx = Path.Combine(dir, "in.xlsx"), xls = Path.Combine(dir, "IN.XLS"); // the extension in any case
            // K2 already exists in Data, so only K4 and K5 are new from the xlsx.
            Write(new XSSFWorkbook(), xlsx, "K2", "K4", "K5");
            // K5 arrives with the first file, so the xls adds only K6.
            Write(new HSSFWorkbook(), xls, "K5", "K6");
            PubFun.UserSty = "管理员";
            var dialogs = new Dialogs();
            using (dialogs)
            using (DataSearch f = Open())
            {
                Assert.True(Ui.Get<Button>(f, "btIn").Visible);
                dialogs.Then(FileAnswer(xlsx));
                Ui.Click(f, "btIn");
                dialogs.Then(FileAnswer(xls));
                Ui.Click(f, "btIn");
            }
            // The counts show that rows whose F11 already exists are skipped across both files.
            Assert.Equal(new[] { "成功导入2条数据!", "成功导入1条数据!" }, dialogs.Messages);
            // Six rows are the three seeded rows plus K4, K5 and K6.
            Assert.Equal(6L, Convert.ToInt64(db.Scalar("select count(*) from Data")));
            // The K2 row keeps its seeded 香蕉 rather than taking the sheet's values.
            Assert.Equal("香蕉", db.Scalar("select F1 from Data where F11='K2'"));
            // An imported row takes F1 to F10 from cells 1 to 10 and Ser from cell 13, gets CengJi
            // 0, and has a print time set.
            Assert.Equal("K4-1|K4-10|SER-K4|0|1", db.Scalar("select concat(F1,'|',F10,'|',Ser,'|',CengJi,'|',DatTim is not null) from Data where F11='K4'"));
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("select count(*) from Data where F11='K5'")));
            Assert.Equal("K6-3", db.Scalar("select F3 from Data where F11='K6'"));
        }

        /// <summary>A sheet as the import reads it: a header, then cell 1..10 F1..F10, 11 F11, 13 Ser.</summary>
        static void Write(IWorkbook wb, string path, params string[] keys)
        {
            ISheet sheet = wb.CreateSheet("Sheet1");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("序号");
            for (int r = 0; r < keys.Length; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                // Each value names its key and cell, such as K4-10 for cell 10, so the assertions
                // can tell which cell went into which field.
                for (int c = 1; c <= 10; c++) row.CreateCell(c).SetCellValue(keys[r] + "-" + c);
                row.CreateCell(11).SetCellValue(keys[r]);
                row.CreateCell(13).SetCellValue("SER-" + keys[r]);
            }
            using (var fs = new FileStream(path, FileMode.Create)) wb.Write(fs);
        }

        [Fact]
        public void DeleteAsksForTheAdminPasswordAndDeletesTheChosenRows()
        {
            // Every confirmation box is answered Yes, so the delete goes ahead once the password
            // is right.
            var dialogs = new Dialogs { MessageAnswer = DialogResult.Yes };
            using (dialogs)
            using (DataSearch f = Open())
            {
                Assert.True(Ui.Get<Button>(f, "btDel").Visible);
                Ui.Click(f, "btDel"); // nothing found yet
                SearchAll(f);
                Select(f, 0, 2);
                dialogs.Then(Typed("000"));
                Ui.Click(f, "btDel");
                // A wrong password stops the delete before any confirmation, so the count stays 3.
                Assert.Equal(3L, Convert.ToInt64(db.Scalar("select count(*) from Data")));

                dialogs.Then(Typed(PubFun.UserPWAdmin));
                // With the admin password, the confirmation names the two selected rows and both
                // are deleted, leaving 香蕉.
                Ui.Click(f, "btDel");
                Assert.Equal(new[] { "香蕉" }, Column(f, "F1"));
            }
            // No confirmation appeared for the empty grid or for the wrong password.
            Assert.Equal(new[] { "请选择要删除的的记录!", "密码错误!", "确定删除选中的2条记录?" }, dialogs.Messages);
            Assert.Equal("K2", db.Scalar("select group_concat(F11) from Data"));
        }

        [Fact]
        public void PrintPrintsOrPreviewsTheChosenRowsThroughPriLabWithoutSavingThemAgain()
        {
            using (var dialogs = new Dialogs())
            using (DataSearch f = Open())
            {
                SearchAll(f);
                Select(f, 0, 2);
                Ui.Get<CheckBox>(f, "cbJYPri").Checked = true; // 预览
                Bitmap[] pages = Template.Preview(dialogs, () => Ui.Click(f, "btPri"));
                // The pages need not come back in row order, so the decoded codes are sorted, and
                // the crop region encloses only the QR field.
                Assert.Equal(new[] { "A-" + mark, "C-" + mark },
                    pages.Select(p => Template.Decode(p, BarcodeFormat.QR_CODE, new Rectangle(110, 10, 120, 120))).OrderBy(s => s));

                Select(f, 1);
                Ui.Get<CheckBox>(f, "cbJYPri").Checked = false;
                // With the preview unticked, the click prints, and Template.PdfPages returns that
                // job's pages.
                pages = Template.PdfPages(mark, () => Ui.Click(f, "btPri"));
                Assert.Equal(new[] { "B-" + mark }, pages.Select(p => Template.Decode(p, BarcodeFormat.QR_CODE, new Rectangle(110, 10, 120, 120))));
                Assert.Empty(dialogs.Messages); // the unique 编码 does not stop a print of saved rows
            }
            // Printing saved rows adds no new Data rows.
            Assert.Equal(3L, Convert.ToInt64(db.Scalar("select count(*) from Data")));
            // The print leaves PriRepeatFlag false.
            Assert.False(PubFun.PriRepeatFlag);
        }

        [Fact]
        public void ReprintFromTheDoubleClickedRowNeedsThePasswordAndAFrontEndProductGroup()
        {
            // Only K1 and K2 get this ProModMan group, so K3 is the row without a front-end group.
            long group = Convert.ToInt64(db.Scalar("insert into ProModMan(CengJi,Mod1) values('0','查询模板'); select last_insert_id()"));
            db.Execute("update Data set CusProModID=" + group + " where F11 in ('K1','K2')");
            var dialogs = new Dialogs();
            using (dialogs)
            using (DataSearch f = Open())
            {
                Panel pane = Ui.Get<Panel>(f, "PanePass");
                TextBox pw = Ui.Get<TextBox>(f, "TxtPassPW");
                SearchAll(f);
                Select(f, 1);
                // The handler is called directly for row 1, the 香蕉 row, which opens the password
                // panel.
                Ui.Call(Grid(f), "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 1));
                Assert.True(pane.Visible);

                pw.Text = "x";
                // A wrong password keeps the panel open and gives the first message.
                Ui.Click(f, "ButIn");
                Assert.True(pane.Visible);

                pw.Text = ""; // the reprint password: none is read for label printing (CusType 0)
                // The accepted password hides the panel and reprints only that row.
                Bitmap[] pages = Template.PdfPages(mark, () => Ui.Click(f, "ButIn"));
                Assert.False(pane.Visible);
                Assert.Equal("B-" + mark, Template.Decode(pages.Single(), BarcodeFormat.QR_CODE, new Rectangle(110, 10, 120, 120)));
                // That row's reprint count rises to 1, while the others stay 0.
                Assert.Equal(new[] { "0", "1", "0" }, Column(f, "pribdnum"));

                Select(f, 2);
                Ui.Call(Grid(f), "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 2));
                // K3 has no product group, so its reprint is refused with the second message.
                Ui.Click(f, "ButIn");
            }
            Assert.Equal(new[] { "密码错误!", "打印数据不是前端打印的，无法补打!" }, dialogs.Messages);
            // Only the reprinted row stores a count of 1, and the reprint added no rows.
            Assert.Equal("0,1,0", db.Scalar("select group_concat(pribdnum order by ID) from Data"));
            Assert.Equal(3L, Convert.ToInt64(db.Scalar("select count(*) from Data")));
        }
    }
}
