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
            string mark = Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] codes = { mark + "-1", mark + "-2" };

            Bitmap[] pages = Template.PdfPages(mark, () =>
                PubFun.PriLab("PDF测试", "PDF", new[] { "编码" }, codes.Select(c => new[] { c }).ToArray(), true));

            Assert.Equal(2, pages.Length);
            for (int i = 0; i < 2; i++)
            {
                Assert.InRange(pages[i].Width, 235, 236); // 60 mm at 100 dpi
                Assert.Equal(codes[i], Template.Decode(pages[i], BarcodeFormat.QR_CODE, new Rectangle(110, 10, 120, 120)));
                Assert.True(Template.Ink(pages[i], new Rectangle(8, 8, 60, 25)) > 30);
            }
            Assert.Equal(codes, Saved("F1"));
        }

        [Fact]
        public void PreviewDrawsEachRowsLabelWithBoundSerialDateAndExcelValuesAndSavesIt()
        {
            string today = DateTime.Now.ToString("yyyyMMdd");
            var t = new Template(db, 100, 80); // 394 x 315 print units
            t.Text("text1", "名称", 10, 5, "名称", true);
            t.Barcode("barcode1", "QR", "x", 10, 40, 100, 100, "编码", true);
            int ser = t.Barcode("barcode2", "CODE128", "0000", 150, 40, 220, 60, "", true);
            t.Part(ser, 6, "0007");
            t.Barcode("barcode3", "EAN13", "690123456789", 180, 150, 200, 80);
            int excel = t.Barcode("barcode4", "DataMatrix", "x", 10, 170, 70, 70);
            t.Part(excel, 3, "域E:产地", "产地");
            int date = t.Barcode("barcode5", "QR", "x", 95, 170, 63, 63);
            t.Part(date, 5, today, null, 1); // DataTypeList[1] yyyyMMdd
            t.Save("综合");
            PubFun.ExcelColumnsName = new[] { "名称", "编码", "产地" };
            string[][] rows = { new[] { "苹果", "A-001", "Shanghai" }, new[] { "香蕉", "B-002", "Beijing" } };

            Bitmap[] pages;
            using (var dialogs = new Dialogs())
            {
                pages = Template.Preview(dialogs, () => PubFun.PriLab("综合", "PDF", PubFun.ExcelColumnsName, rows, false));
                Assert.Empty(dialogs.Messages);
            }

            Assert.Equal(2, pages.Length);
            Assert.Equal(new Size(394, 315), pages[0].Size);
            for (int i = 0; i < 2; i++)
            {
                Bitmap p = pages[i];
                Assert.Equal(rows[i][1], Template.Decode(p, BarcodeFormat.QR_CODE, new Rectangle(0, 30, 135, 130)));
                Assert.Equal((8 + i).ToString("0000"), Template.Decode(p, BarcodeFormat.CODE_128, new Rectangle(140, 30, 254, 75)));
                Assert.Equal("6901234567892", Template.Decode(p, BarcodeFormat.EAN_13, new Rectangle(168, 140, 226, 100)));
                Assert.Equal(rows[i][2], Template.Decode(p, BarcodeFormat.DATA_MATRIX, new Rectangle(0, 160, 92, 92)));
                Assert.Equal(today, Template.Decode(p, BarcodeFormat.QR_CODE, new Rectangle(87, 160, 80, 85)));
                Assert.True(Template.Ink(p, new Rectangle(8, 3, 100, 30)) > 50); // 名称's row value
            }
            Assert.NotEqual(Template.Ink(pages[0], new Rectangle(8, 3, 100, 30)), Template.Ink(pages[1], new Rectangle(8, 3, 100, 30)));
            // one Data row per label: the saved fields in [Order] (text1, barcode1, barcode2)
            Assert.Equal(new[] { "苹果|A-001|0008|0", "香蕉|B-002|0009|0" }, Saved("F1,F2,F3,ModID"));
            Assert.Equal("0009", db.Scalar("select TextData from Target_List where TarID=" + ser));
        }

        [Fact]
        public void AUniqueFieldStopsTheJobWhenItsValueWasPrintedBefore()
        {
            // printed, not previewed: under Mono the open preview redraws while the message shows and
            // prints the job again within itself, which crashes the process (reported as a fault)
            var t = new Template(db, 60, 40);
            t.Text("text1", "编码", 10, 10, "编码", true, true);
            t.Barcode("barcode1", "QR", "x", 120, 20, 80, 80, "标记");
            t.Save("唯一");
            string mark = Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] titles = { "编码", "标记" };
            Func<string[], string[][]> rows = codes => codes.Select(c => new[] { c, mark }).ToArray();

            using (var dialogs = new Dialogs())
            {
                Bitmap[] first = Template.PdfPages(mark, () => PubFun.PriLab("唯一", "PDF", titles, rows(new[] { "U1", "U2" }), true));
                Assert.Equal(2, first.Length);
                Assert.Empty(dialogs.Messages);

                Bitmap[] second = Template.PdfPages(mark, () => PubFun.PriLab("唯一", "PDF", titles, rows(new[] { "U3", "U1", "U4" }), true));
                Assert.Equal(new[] { "数据【U1】不能重复!" }, dialogs.Messages);
                Assert.Equal(2, second.Length); // U4 is not printed
                Assert.True(Template.Ink(second[0], new Rectangle(8, 8, 100, 30)) > 30);
                Assert.Equal(0, Template.Ink(second[1], new Rectangle(0, 0, 235, 157)));
            }
            Assert.Equal(new[] { "U1", "U2", "U3" }, Saved("F1"));
        }
    }
}
