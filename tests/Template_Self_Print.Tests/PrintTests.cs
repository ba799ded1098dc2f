/*
 * Prints templates built by the Template harness through PubFun.PriLab, on the class's own MariaDB
 * database. Pages come back either from the PDF the CUPS queue writes or from the preview's page
 * bitmaps, both at 1 pixel per print unit (100 units an inch, so 60 mm is about 236). The tests
 * assert barcode contents and dark-pixel counts inside rectangles of those pages, and the rows
 * PriLab stored in Data. The tests run one after another and share the static PubFun settings, so
 * each one starts from the reset the constructor does.
 */
using System;
using System.Drawing;
using System.Linq;
using Common;
using Template_Self_Print.Tests.Harness;
using Xunit;
using ZXing;

namespace Template_Self_Print.Tests
{
    /// <summary>
    /// Printing a saved template with PubFun.PriLab (one label per data row through pd_PrintPage):
    /// to the PDF printer, and in preview, whose pages are drawn on bitmaps (1 pixel per print unit).
    /// </summary>
    public class PrintTests : IClassFixture<TestDatabase>
    {
        readonly TestDatabase db;

        /// <summary>
        /// xUnit builds a new instance for each test with the one shared fixture; Use points PubFun
        /// back at this database, then the tables and static print settings are cleared so no test
        /// sees another's template, rows or Excel titles.
        /// </summary>
        public PrintTests(TestDatabase db)
        {
            this.db = db;
            db.Use();
            db.Execute("delete from ModInf; delete from Target; delete from Target_List; delete from Data");
            PubFun.CusType = 0;
            PubFun.ModID = 0;
            PubFun.ModName = "";
            PubFun.ExcelColumnsName = null;
            PubFun.Pri_Text = null;
            PubFun.PriRepeatFlag = false;
        }

        /// <summary>
        /// Reads the given comma-separated columns of every Data row in ID order, joining one row's
        /// values with '|': columns F1,F2 holding 苹果 and A-001 give "苹果|A-001". col is spliced into
        /// the SQL, so it must be column names.
        /// </summary>
        string[] Saved(string col)
        {
            var list = new System.Collections.Generic.List<string>();
            using (var con = new MySql.Data.MySqlClient.MySqlConnection(db.ConnectionString))
            {
                con.Open();
                var rd = new MySql.Data.MySqlClient.MySqlCommand("select " + col + " from Data order by ID", con).ExecuteReader();
                while (rd.Read()) list.Add(string.Join("|", Enumerable.Range(0, rd.FieldCount).Select(i => Convert.ToString(rd[i]))));
            }
            return list.ToArray();
        }

        [Fact]
        public void PriLabToThePdfPrinterWritesOnePagePerRowWithItsBarcode()
        {
            var t = new Template(db, 60, 40);
            t.Text("text1", "标签", 10, 10);
            t.Barcode("barcode1", "QR", "x", 120, 20, 80, 80, "编码", true);
            t.Save("PDF测试");
            // A random marker in each QR content lets PdfPages tell this job's PDF from any other
            // in ~/PDF.
            string mark = Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] codes = { mark + "-1", mark + "-2" };

            // Each code becomes a one-column row under 编码, the QR's title, so the QR shows the
            // row's value instead of its fixed text x; the last argument true prints where Preview
            // passes false.
            Bitmap[] pages = Template.PdfPages(mark, () =>
                PubFun.PriLab("PDF测试", "PDF", new[] { "编码" }, codes.Select(c => new[] { c }).ToArray(), true));

            Assert.Equal(2, pages.Length);
            for (int i = 0; i < 2; i++)
            {
                Assert.InRange(pages[i].Width, 235, 236); // 60 mm at 100 dpi
                // The QR is at 120,20 and 80 units wide; the decode area adds a 10-unit margin on
                // each side.
                Assert.Equal(codes[i], Template.Decode(pages[i], BarcodeFormat.QR_CODE, new Rectangle(110, 10, 120, 120)));
                Assert.True(Template.Ink(pages[i], new Rectangle(8, 8, 60, 25)) > 30);
            }
            // The QR is the only element saved, so each printed label stores its code in F1.
            Assert.Equal(codes, Saved("F1"));
        }

        [Fact]
        public void PreviewDrawsEachRowsLabelWithBoundSerialDateAndExcelValuesAndSavesIt()
        {
            string today = DateTime.Now.ToString("yyyyMMdd");
            var t = new Template(db, 100, 80); // 394 x 315 print units
            t.Text("text1", "名称", 10, 5, "名称", true);
            t.Barcode("barcode1", "QR", "x", 10, 40, 100, 100, "编码", true);
            // The serial part starts at 0007 and each label advances it, so the two labels show
            // 0008 and 0009 and Target_List keeps 0009 afterwards.
            int ser = t.Barcode("barcode2", "CODE128", "0000", 150, 40, 220, 60, "", true);
            t.Part(ser, 6, "0007");
            t.Barcode("barcode3", "EAN13", "690123456789", 180, 150, 200, 80);
            int excel = t.Barcode("barcode4", "DataMatrix", "x", 10, 170, 70, 70);
            // Type 3 binds the 产地 column of the rows, which is why ExcelColumnsName is set below.
            t.Part(excel, 3, "域E:产地", "产地");
            int date = t.Barcode("barcode5", "QR", "x", 95, 170, 63, 63);
            t.Part(date, 5, today, null, 1); // DateFormatList[1] yyyyMMdd
            t.Save("综合");
            PubFun.ExcelColumnsName = new[] { "名称", "编码", "产地" };
            string[][] rows = { new[] { "苹果", "A-001", "Shanghai" }, new[] { "香蕉", "B-002", "Beijing" } };

            Bitmap[] pages = Preview("综合", PubFun.ExcelColumnsName, rows);

            Assert.Equal(2, pages.Length);
            Assert.Equal(new Size(394, 315), pages[0].Size);
            for (int i = 0; i < 2; i++)
            {
                Bitmap p = pages[i];
                // The first QR takes the row's 编码, CODE128 the serial, EAN13 its fixed 12 digits
                // plus the check digit 2, DataMatrix the row's 产地 and the second QR today's date.
                Assert.Equal(rows[i][1], Template.Decode(p, BarcodeFormat.QR_CODE, new Rectangle(0, 30, 135, 130)));
                Assert.Equal((8 + i).ToString("0000"), Template.Decode(p, BarcodeFormat.CODE_128, new Rectangle(140, 30, 254, 75)));
                Assert.Equal("6901234567892", Template.Decode(p, BarcodeFormat.EAN_13, new Rectangle(168, 140, 226, 100)));
                Assert.Equal(rows[i][2], Template.Decode(p, BarcodeFormat.DATA_MATRIX, new Rectangle(0, 160, 92, 92)));
                Assert.Equal(today, Template.Decode(p, BarcodeFormat.QR_CODE, new Rectangle(87, 160, 80, 85)));
                Assert.True(Template.Ink(p, new Rectangle(8, 3, 100, 30)) > 50); // 名称's row value
            }
            // Unequal ink in the same band shows each page drew its own row's 名称, not one text
            // twice.
            Assert.NotEqual(Template.Ink(pages[0], new Rectangle(8, 3, 100, 30)), Template.Ink(pages[1], new Rectangle(8, 3, 100, 30)));
            // one Data row per label: the saved fields in [Order] (text1, barcode1, barcode2)
            Assert.Equal(new[] { "苹果|A-001|0008|0", "香蕉|B-002|0009|0" }, Saved("F1,F2,F3,ModID"));
            Assert.Equal("0009", db.Scalar("select TextData from Target_List where TarID=" + ser));
        }

        /// <summary>
        /// Prints to the preview and returns its page bitmaps; any message box during the print
        /// fails the test, and an unanswered dialog fails it when Dialogs is disposed.
        /// </summary>
        static Bitmap[] Preview(string modName, string[] titles, string[][] rows)
        {
            using (var dialogs = new Dialogs())
            {
                Bitmap[] pages = Template.Preview(dialogs, () => PubFun.PriLab(modName, "PDF", titles, rows, false));
                Assert.Empty(dialogs.Messages);
                return pages;
            }
        }

        [Fact]
        public void OnATwoColumnSheetEachElementIsDrawnInItsColumnAndNothingPastTheLastLabel()
        {
            // With LabColCnt 2, labels a and b sit side by side on page 1, the second column
            // starting at x 236, and c sits alone on page 2.
            var t = new Template(db, 60, 60); // 236 x 236 print units a label
            t.Text("text1", "AB", 0, 10);
            t.Set(24, "True"); // centred in the label
            t.Set(26, "0");
            t.Barcode("barcode1", "QR", "Q1", 10, 40, 60, 60);
            t.Set(16, "1.5");
            t.Line("rec,120,40,40,40,Black,1,,True,False"); // a filled circle
            t.Line("rec,175,140,40,40,White,2,,False"); // an outline
            t.Text("text2", "I", 10, 200);
            t.Set(17, "1"); // drawn once more over the page
            t.Save("两列");
            Bitmap[] pages;
            // LabColCnt is static; the finally restores 1 so later tests print one label per row
            // even if this one fails.
            PubFun.LabColCnt = 2;
            try
            {
                pages = Preview("两列", new[] { "编码" }, new[] { new[] { "a" }, new[] { "b" }, new[] { "c" } });
            }
            finally
            {
                PubFun.LabColCnt = 1;
            }

            Assert.Equal(2, pages.Length);
            Bitmap p = pages[0];
            // The first column's text band is the reference: the second column's copy must carry
            // about the same ink, within 10 percent.
            int text = Template.Ink(p, new Rectangle(0, 5, 236, 30));
            Assert.InRange(Template.Ink(p, new Rectangle(236, 5, 236, 30)), text * 0.9, text * 1.1 + 1);
            Assert.True(text > 20);
            int qr = Template.Ink(p, new Rectangle(0, 30, 110, 110));
            Assert.Equal("Q1", Template.Decode(p, BarcodeFormat.QR_CODE, new Rectangle(236, 30, 110, 110)));
            Assert.InRange(Template.Ink(p, new Rectangle(236, 30, 110, 110)), qr * 0.9, qr * 1.1);
            // The filled 40-unit circle in the second column gives over 500 dark pixels.
            Assert.True(Template.Ink(p, new Rectangle(236 + 120, 40, 40, 40)) > 500);
            Assert.True(Template.Ink(p, new Rectangle(236 + 172, 145, 6, 30)) > 0); // the outline's left side
            Assert.Equal(0, Template.Ink(p, new Rectangle(220, 136, 150, 8))); // and nothing between the two
            // the overlay: no "null" for want of title data; on page 2, only the third label
            Assert.Equal(0, Template.Ink(p, new Rectangle(22, 195, 40, 30)));
            // Page 2 has the third label in its first column only, so its second column stays
            // blank.
            Assert.True(Template.Ink(pages[1], new Rectangle(0, 190, 236, 40)) > 0);
            Assert.Equal(0, Template.Ink(pages[1], new Rectangle(236, 190, 236, 46)));
        }

        [Fact]
        public void CentredTextWrapsOntoAllTheLinesItNeedsAndAScaledOneKeepsItsScaleOnEachLine()
        {
            // as many W as fit on a line of the label (measured as pd_PrintPage does), twice, and one more
            int n = 1;
            float h;
            using (var bmp = new Bitmap(1, 1))
            {
                bmp.SetResolution(100, 100);
                using (Graphics g = Graphics.FromImage(bmp))
                using (var f = new Font("DejaVu Sans", 14))
                {
                    while (g.MeasureString(new string('W', n + 1), f).Width < 60 / 25.4f * 100) n++;
                    h = g.MeasureString("W", f).Height;
                }
            }
            string text = new string('W', 2 * n + 1);
            var t = new Template(db, 60, 70); // 236 x 276
            t.Text("text1", text, 0, 10);
            t.Set(24, "True");
            t.Set(26, "0");
            t.Text("text2", text, 0, 150);
            t.Set(24, "True");
            t.Set(26, "0");
            t.Set(30, "2"); // twice as high
            t.Save("换行");

            // With no titles and no rows, the preview draws one page from the template's own
            // texts.
            Bitmap p = Preview("换行", null, null).Single();
            // The third line starts about 2h below y 10; the band stays 2 units inside it on each
            // side.
            Assert.True(Template.Ink(p, new Rectangle(0, (int)(10 + 2 * h + 2), 236, (int)h - 4)) > 10); // the third line
            Assert.Equal(0, Template.Ink(p, new Rectangle(0, 85, 236, 60))); // text2's lines all at 150 and below
            Assert.True(Template.Ink(p, new Rectangle(0, 150, 236, 126)) > 1000);
        }

        [Fact]
        public void BarcodeLinesWithMoreFieldsAFractionalCaptionSizeOrACommaAreReadInPlace()
        {
            var t = new Template(db, 60, 50);
            t.Barcode("barcode1", "QR", "B-24", 10, 10, 70, 70);
            t.Set(22, "True"); // 24 fields: the flags are 18 and 19
            t.Set(23, "x");
            t.Barcode("barcode2", "QR", "B-CAP", 120, 10, 70, 70);
            // barcode2 gets a companion text line named textbarcode2, whose field 9, the size, is
            // given as the fraction 10.5 and must still draw under the QR.
            t.Set(5, "True");
            t.Text("textbarcode2", "B-CAP", 120, 90);
            t.Set(9, "10.5");
            t.Barcode("barcode3", "DataMatrix", "D,M", 10, 110, 40, 40);
            t.Set(17, "2"); // the ratio, one field on for the comma
            t.Save("条码行");

            Bitmap p = Preview("条码行", null, null).Single();
            Assert.Equal("B-24", Template.Decode(p, BarcodeFormat.QR_CODE, new Rectangle(0, 0, 110, 100)));
            Assert.Equal("B-CAP", Template.Decode(p, BarcodeFormat.QR_CODE, new Rectangle(110, 0, 126, 88)));
            Assert.True(Template.Ink(p, new Rectangle(118, 88, 100, 25)) > 20);
            Assert.Equal("D,M", Template.Decode(p, BarcodeFormat.DATA_MATRIX, new Rectangle(0, 100, 110, 97)));
            Assert.True(Template.Ink(p, new Rectangle(55, 110, 35, 80)) > 100); // 80 wide
        }

        [Fact]
        public void CopiesOfAPageKeepItsSerialAndTheNextPageAdvancesIt()
        {
            var t = new Template(db, 60, 40);
            int ser = t.Barcode("barcode1", "CODE128", "0000", 10, 10, 200, 60);
            t.Part(ser, 6, "0007");
            t.Save("副本");
            Bitmap[] pages;
            // PriSerCnt 2 prints each page twice, so two empty rows give four pages, with both
            // copies of a row sharing one serial.
            PubFun.PriSerCnt = 2;
            try
            {
                pages = Preview("副本", null, new[] { new string[0], new string[0] });
            }
            finally
            {
                PubFun.PriSerCnt = 1;
            }
            Assert.Equal(new[] { "0008", "0008", "0009", "0009" }, pages.Select(p => Template.Decode(p, BarcodeFormat.CODE_128, new Rectangle(0, 0, 236, 90))));
        }

        [Fact]
        public void AUniqueFieldStopsTheJobWhenItsValueWasPrintedBefore()
        {
            // printed, not previewed: under Mono the open preview redraws while the message shows and
            // prints the job again within itself, which crashes the process (reported as a fault)
            var t = new Template(db, 60, 40);
            // text1 is saved and unique, so a 编码 value that is already stored stops the job.
            t.Text("text1", "编码", 10, 10, "编码", true, true);
            t.Barcode("barcode1", "QR", "x", 120, 20, 80, 80, "标记");
            t.Save("唯一");
            string mark = Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] titles = { "编码", "标记" };
            // Every row carries the marker under 标记, the QR's title, so each job's PDF can be
            // found.
            Func<string[], string[][]> rows = codes => codes.Select(c => new[] { c, mark }).ToArray();

            using (var dialogs = new Dialogs())
            {
                Bitmap[] first = Template.PdfPages(mark, () => PubFun.PriLab("唯一", "PDF", titles, rows(new[] { "U1", "U2" }), true));
                Assert.Equal(2, first.Length);
                Assert.Empty(dialogs.Messages);

                // U3 prints, then U1 repeats a value from the first job, which raises the message
                // and stops the job.
                Bitmap[] second = Template.PdfPages(mark, () => PubFun.PriLab("唯一", "PDF", titles, rows(new[] { "U3", "U1", "U4" }), true));
                Assert.Equal(new[] { "数据【U1】不能重复!" }, dialogs.Messages);
                Assert.Equal(2, second.Length); // U4 is not printed
                Assert.True(Template.Ink(second[0], new Rectangle(8, 8, 100, 30)) > 30);
                // The second page carries no ink at all.
                Assert.Equal(0, Template.Ink(second[1], new Rectangle(0, 0, 235, 157)));
            }
            // The refused U1 and the unprinted U4 add no Data rows.
            Assert.Equal(new[] { "U1", "U2", "U3" }, Saved("F1"));
        }
    }
}
