using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using MyControls;
using IWorkbook = NPOI.SS.UserModel.IWorkbook;
using ISheet = NPOI.SS.UserModel.ISheet;
using NPOI.XSSF.UserModel;
using Template_Self_Print.Tests.Harness;
using Xunit;
using ZXing;

namespace Template_Self_Print.Tests
{
    /// <summary>
    /// The designer window as Program starts it (new TemplateSetting, shown): moving and resizing
    /// rectangles and tables, creating, saving and loading elements, printing and the print preview.
    /// </summary>
    public class TemplateSettingTests : IClassFixture<TestDatabase>, IDisposable
    {
        readonly TestDatabase db;
        readonly string dir = Path.Combine(Path.GetTempPath(), "tsp_" + Guid.NewGuid().ToString("N"));

        public TemplateSettingTests(TestDatabase db)
        {
            this.db = db;
            db.Use();
            db.Execute("delete from ModInf; delete from Target; delete from Target_List; delete from Data");
            TemplateSetting.TextCount = TemplateSetting.BarcodeCount = TemplateSetting.RecCount = TemplateSetting.TableCount = 0;
            TemplateSetting.MakeText = TemplateSetting.MakeBarcode = TemplateSetting.MakeRec = TemplateSetting.MakeTable = false;
            PubFun.CusType = 0;
            PubFun.ModID = 0;
            PubFun.ModName = "";
            PubFun.LabWid = 80;
            PubFun.LabHei = 60;
            PubFun.ExcelColumnsName = null;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        static TemplateSetting Open()
        {
            var f = new TemplateSetting();
            f.Show();
            return f;
        }

        static Panel PanelOf(TemplateSetting f)
        {
            return Ui.Get<Panel>(f, "PanelLab");
        }

        /// <summary>Picks a menu item, then clicks the label panel at (x, y); returns what was added there.</summary>
        static Control Make(TemplateSetting f, string item, int x, int y)
        {
            Panel p = PanelOf(f);
            var before = p.Controls.Cast<Control>().ToList();
            Ui.Get<ToolStripMenuItem>(f, item).PerformClick();
            Ui.Call(p, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            return p.Controls.Cast<Control>().Single(c => !before.Contains(c) && !c.Name.StartsWith("textbarcode"));
        }

        static void Move(Control c, MouseButtons button, int x, int y)
        {
            Ui.Call(c, "OnMouseMove", new MouseEventArgs(button, 0, x, y, 0));
        }

        static void Down(Control c, int x, int y)
        {
            Ui.Call(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void RectangleDragStaysWithinOffXYAndResizesAtBottomAndRightBetweenMinAndPanelLessMin()
        {
            using (TemplateSetting f = Open())
            {
                Panel p = PanelOf(f);
                Assert.Equal(new Size(315, 236), p.Size); // 80 x 60 mm in 1/100 inch
                var rec = (CustomRectangleControl)Make(f, "tsmRec", 100, 80);
                Assert.Equal("rect1", rec.Name);
                Assert.Equal(new Rectangle(100, 80, 100, 60), rec.Bounds);

                // the zones, shown by the cursor
                Move(rec, MouseButtons.None, -3, 10);
                Assert.Equal(Cursors.Arrow, f.Cursor);
                Move(rec, MouseButtons.None, 98, 58);
                Assert.Equal(Cursors.SizeNWSE, f.Cursor);
                Move(rec, MouseButtons.None, 50, 58);
                Assert.Equal(Cursors.SizeNS, f.Cursor);
                Move(rec, MouseButtons.None, 98, 30);
                Assert.Equal(Cursors.SizeWE, f.Cursor);
                Move(rec, MouseButtons.None, 50, 30);
                Assert.Equal(Cursors.SizeAll, f.Cursor);

                // release selects it (the overlay around it); moving hides the overlay
                Ui.Call(rec, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 50, 30, 0));
                Panel fc = Ui.Get<Panel>(f, "fc");
                Assert.True(fc.Visible);
                Assert.Equal(Rectangle.Inflate(rec.Bounds, 2, 2), fc.Bounds);

                // drag: at most OffXY.XY (15) past each side of the panel
                Down(rec, 50, 30);
                Move(rec, MouseButtons.Left, 40, 25);
                Assert.Equal(new Rectangle(90, 75, 100, 60), rec.Bounds);
                Assert.False(fc.Visible);
                Move(rec, MouseButtons.Left, -950, -970);
                Assert.Equal(new Point(-15, -15), rec.Location);
                Move(rec, MouseButtons.Left, 1050, 1030);
                Assert.Equal(new Point(p.Width + 15, p.Height + 15), new Point(rec.Right, rec.Bottom));
                Assert.Equal(new Size(100, 60), rec.Size);

                // bottom-right corner: both sizes, within MinW/MinH .. panel size less that minimum
                rec.Location = new Point(10, 10);
                Move(rec, MouseButtons.None, 98, 58);
                Down(rec, 98, 58);
                Move(rec, MouseButtons.Left, 108, 63);
                Assert.Equal(new Size(110, 65), rec.Size);
                Move(rec, MouseButtons.Left, 1108, 1063);
                Assert.Equal(new Size(p.Width - rec.MinW, p.Height - rec.MinH), rec.Size);
                Move(rec, MouseButtons.Left, -900, -900);
                Assert.Equal(new Size(rec.MinW, rec.MinH), rec.Size);
                Assert.Equal(new Point(10, 10), rec.Location);

                // bottom edge: the height only; right edge: the width only
                rec.Size = new Size(100, 60);
                Move(rec, MouseButtons.None, 50, 58);
                Down(rec, 50, 58);
                Move(rec, MouseButtons.Left, 70, 78);
                Assert.Equal(new Size(100, 80), rec.Size);
                Move(rec, MouseButtons.None, 98, 30);
                Down(rec, 98, 30);
                Move(rec, MouseButtons.Left, 118, 50);
                Assert.Equal(new Size(120, 80), rec.Size);
                Assert.Equal(new Point(10, 10), rec.Location);
            }
        }

        [Fact]
        public void TableDragStaysWithinOffXYAndResizesOnlyAtTheRightEdge()
        {
            using (TemplateSetting f = Open())
            {
                Panel p = PanelOf(f);
                var tb = (Table)Make(f, "tsmTable", 20, 30);
                Assert.Equal("table1", tb.Name);
                Assert.Equal(new Rectangle(20, 30, 200, 80), tb.Bounds);

                Move(tb, MouseButtons.None, 100, 40);
                Assert.Equal(Cursors.Arrow, f.Cursor);
                Down(tb, 100, 40);
                Move(tb, MouseButtons.Left, -900, -900);
                Assert.Equal(new Point(-15, -15), tb.Location);
                Move(tb, MouseButtons.Left, 2000, 2000);
                Assert.Equal(new Point(p.Width + 15, p.Height + 15), new Point(tb.Right, tb.Bottom));

                // right edge: the width, within MinW .. panel width less MinW
                tb.Location = new Point(10, 10);
                Move(tb, MouseButtons.None, 198, 40);
                Assert.Equal(Cursors.SizeWE, f.Cursor);
                Down(tb, 198, 40);
                Move(tb, MouseButtons.Left, 208, 45);
                Assert.Equal(new Size(210, 80), tb.Size);
                Move(tb, MouseButtons.Left, 1208, 40);
                Assert.Equal(p.Width - tb.MinW, tb.Width);
                Move(tb, MouseButtons.Left, -2000, 40);
                Assert.Equal(tb.MinW, tb.Width);
                Assert.Equal(new Point(10, 10), tb.Location);

                // bottom-right corner and bottom edge move the table, its size stays
                tb.Width = 200;
                Move(tb, MouseButtons.None, 198, 78);
                Assert.Equal(Cursors.SizeAll, f.Cursor);
                Down(tb, 198, 78);
                Move(tb, MouseButtons.Left, 208, 88);
                Assert.Equal(new Rectangle(20, 20, 200, 80), tb.Bounds);
            }
        }

        [Fact]
        public void ElementsAreCreatedSavedAsTheTemplateAndShownAgainAtStart()
        {
            var dialogs = new Dialogs();
            using (dialogs)
            {
                using (TemplateSetting f = Open())
                {
                    var text = (TextLabel)Make(f, "tsmText", 30, 20);
                    var bar = (BarcodePB)Make(f, "tsmBarcode", 180, 20);
                    var rec = Make(f, "tsmRec", 10, 120);
                    var tb = Make(f, "tsmTable", 100, 150);
                    Assert.Equal(new[] { "text1", "barcode1", "rect1", "table1" }, new[] { text.Name, bar.Name, rec.Name, tb.Name });
                    Assert.IsType<TextLabel>(bar.Ctrl);
                    Assert.Equal("textbarcode1", bar.Ctrl.Name);
                    Assert.Equal("barcode1", bar.BarcodeText);
                    Assert.NotNull(bar.Image);
                    // the Target rows TextLabelSetting looks up
                    Assert.Equal(2L, Convert.ToInt64(db.Scalar("select count(*) from Target where ModID=0 and TarName in ('text1','barcode1')")));
                    Assert.Equal(0L, Convert.ToInt64(db.Scalar("select count(*) from Target where TarName in ('rect1','table1')")));

                    text.Text = "A&&B 12";
                    text.TitleName = "品名";
                    bar.BarcodeText = "X,Y";
                    Ui.Get<ToolStripMenuItem>(f, "tsmSave").PerformClick();
                }

                string[] lines = ((string)db.Scalar("select LabInf from ModInf where ID=0")).Split(new[] { "\r\n```" }, StringSplitOptions.None);
                Assert.Equal("size,80,60", lines[0]);
                string[][] fields = lines.Select(l => l.Split(',')).ToArray();
                string[] t = fields.Single(a => a[0] == "text" && a[2] == "text1");
                Assert.Equal(31, t.Length);
                Assert.Equal(new[] { "0", "text1", "Screen", "Black", "A&B 12", "30", "20" }, t.Skip(1).Take(7));
                Assert.Equal("12", t[9]);
                Assert.Equal(new[] { "Regular", "1" }, new[] { t[14], t[15] });
                Assert.Equal("品名", t[18]);
                string[] cap = fields.Single(a => a[0] == "text" && a[2] == "textbarcode1");
                Assert.Equal(31, cap.Length);
                string[] b = fields.Single(a => a[0] == "barcode");
                Assert.Equal(21, b.Length); // 20 fields, the text's comma gives one more
                Assert.Equal(new[] { "barcode1", "Screen", "0", "QR", "True", "X", "Y", "180", "20", "100", "100" }, b.Skip(1).Take(11));
                Assert.Equal(new[] { "False", "False" }, b.Skip(19));
                Assert.Contains("rect,10,120,100,60", lines);
                Assert.Contains("table,100,150,200,80", lines);

                using (TemplateSetting g = Open())
                {
                    Panel p = PanelOf(g);
                    var text = (TextLabel)p.Controls["text1"];
                    Assert.Equal("A&&B 12", text.Text);
                    Assert.Equal(new Point(30, 20), text.Location);
                    Assert.Equal("品名", text.TitleName);
                    var bar = (BarcodePB)p.Controls["barcode1"];
                    Assert.Equal("X,Y", bar.BarcodeText);
                    Assert.Equal(new Point(180, 20), bar.Location);
                    Assert.Equal(100, bar.Wid);
                    Assert.Same(p.Controls["textbarcode1"], bar.Ctrl);
                    Assert.True(bar.Ctrl.Visible);
                    Assert.Equal(new Rectangle(10, 120, 100, 60), p.Controls.OfType<CustomRectangleControl>().Single().Bounds);
                    Assert.Equal(new Rectangle(100, 150, 200, 80), p.Controls.OfType<Table>().Single().Bounds);
                    // saved again unchanged
                    Ui.Get<ToolStripMenuItem>(g, "tsmSave").PerformClick();
                }
                Assert.Equal(string.Join("\r\n```", lines), (string)db.Scalar("select LabInf from ModInf where ID=0"));
            }
            Assert.Equal(new[] { "保存成功!", "保存成功!" }, dialogs.Messages);
        }

        /// <summary>Answers the TextLabelSetting that a double click opens: adds a part of that source, set by set, and saves.</summary>
        static Action<Form> AddPart(string source, Action<Form> set)
        {
            return form =>
            {
                var grid = Ui.Get<DataGridView>(form, "dgwQuYu");
                int row = grid.Rows.Count - 1;
                grid.CurrentCell = grid.Rows[row].Cells[0];
                Ui.Call(form, "dgwQuYu_CellClick", grid, new DataGridViewCellEventArgs(0, row));
                Ui.Get<ComboBox>(form, "cbDataSource").SelectedItem = source;
                set(form);
                Ui.Click(form, "btSave");
            };
        }

        [Fact]
        public void PrintAndPreviewDrawTheSavedTemplateOneLabelPerBoundExcelRowWithTheBarcodeCarryingItsLabelsText()
        {
            string path = Path.Combine(dir, "data.xlsx");
            IWorkbook wb = new XSSFWorkbook();
            ISheet sheet = wb.CreateSheet("Sheet1");
            string[] names = { "Name", "Apple", "Banana", "Cherry" };
            for (int i = 0; i < names.Length; i++) sheet.CreateRow(i).CreateCell(0).SetCellValue(names[i]);
            using (var fs = new FileStream(path, FileMode.Create)) wb.Write(fs);

            var dialogs = new Dialogs();
            Bitmap[] printed, pages;
            using (dialogs)
            using (TemplateSetting f = Open())
            {
                // made as a user makes them: the text with a serial first, then the barcode referring to it
                Make(f, "tsmText", 20, 20);
                Control lot = Make(f, "tsmText", 20, 60);
                dialogs.Then(AddPart("序列", form =>
                {
                    Ui.Get<TextBox>(form, "tbSer").Text = "0007";
                    Ui.Click(form, "btSerOK");
                }));
                Ui.Call(lot, "OnDoubleClick", EventArgs.Empty);
                Control bar = Make(f, "tsmBarcode", 180, 20);
                dialogs.Then(AddPart("标签对象字符串", form => Ui.Get<ComboBox>(form, "cb1_FormName").SelectedItem = "text2"));
                Ui.Call(bar, "OnDoubleClick", EventArgs.Empty);
                db.Execute("update Target set TarTitle='批号',SaveFlag=1,[Order]=1 where TarName='text2'");
                Ui.Get<ToolStripMenuItem>(f, "tsmSave").PerformClick();

                // 打印, without a bound Excel part: one label, to the printer of Pri.PriA (the PDF queue)
                printed = Template.PdfPages("0008", () => Ui.Get<ToolStripMenuItem>(f, "tsmPrint").PerformClick());

                // 打印预览 with a part bound to the Excel column, as TextLabelSetting binds it: one label per row
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    PubFun.GetSheetDataTable(new XSSFWorkbook(fs), path, 0, 0);
                db.Execute("insert into Target_List(TarID,DataType,TextData,FiledName,CurRow) select ID,3,'域E:Name','Name',1 from Target where TarName='text1'");
                pages = Template.Preview(dialogs, () => Ui.Get<ToolStripMenuItem>(f, "tsmPreview").PerformClick());
            }
            Assert.Single(printed);
            Assert.Equal(3, pages.Length);
            Bitmap[] all = printed.Concat(pages).ToArray();
            // each label's barcode holds the serial text of the same label, as saved in its Data row
            string[] codes = all.Select(pg => Template.Decode(pg, BarcodeFormat.QR_CODE, new Rectangle(170, 10, 120, 120))).ToArray();
            Assert.Equal(new[] { "0008", "0009", "0010", "0011" }, codes);
            Assert.Equal(string.Join(",", codes), db.Scalar("select group_concat(F1 order by ID) from Data"));
            Assert.All(all, pg => Assert.True(Template.Ink(pg, new Rectangle(15, 55, 80, 30)) > 20));
            int[] ink = pages.Select(pg => Template.Ink(pg, new Rectangle(15, 15, 120, 30))).ToArray();
            Assert.All(ink, n => Assert.True(n > 20));
            Assert.Equal(3, ink.Distinct().Count()); // Apple, Banana, Cherry
            Assert.Equal(new[] { "保存成功!" }, dialogs.Messages);
        }
    }
}
