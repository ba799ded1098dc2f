/*
 * Drives the DataSaveSet form against a database seeded with three fields of template 0 and one
 * field of template 5. After each action it checks both the left grid's rows and the stored Target
 * rows. Each test opens the form and acts through its buttons, its menu item or protected grid
 * handlers. It compares the grid order with the TarNames stored in [Order]. A Dialogs queue
 * answers input and message boxes, and the messages it collected are compared once the form is
 * closed.
 */
using System.Linq;
using System.Windows.Forms;
using Template_Self_Print.Tests.Harness;
using Xunit;

namespace Template_Self_Print.Tests
{
    /// <summary>
    /// 打印保存配置 (DataSaveSet): the template's fields in [Order], moving them, their titles and
    /// save flags, and 重新排序 with the right grid.
    /// </summary>
    public class DataSaveSetTests : IClassFixture<TestDatabase>
    {
        /// <summary>
        /// xUnit shares one fixture across the class, while the constructor runs before every test,
        /// so the seed below is rewritten each time.
        /// </summary>
        readonly TestDatabase db;

        public DataSaveSetTests(TestDatabase db)
        {
            this.db = db;
            db.Use();
            // The form works on PubFun.ModID, so setting it to 0 makes the seeded template the one
            // shown.
            Common.PubFun.ModID = 0;
            // Clearing first means every test starts from the same four rows, whatever the
            // previous test wrote.
            db.Execute("delete from Target");
            // template 0 (the one being set) and another template's field, which is never listed
            db.Execute("insert into Target(ModID,TarName,TarTitle,SaveFlag,[Order]) values " +
                "(0,'text1','品名',1,2),(0,'text2','批号',0,1),(0,'barcode1','',0,3),(5,'text9','规格',1,1)");
        }

        static DataSaveSet Open()
        {
            var f = new DataSaveSet();
            f.Show();
            return f;
        }

        static DataGridView Left(DataSaveSet f) { return Ui.Get<DataGridView>(f, "dgwDataSource"); }

        static string Names(DataGridView dgw)
        {
            // Reads each row's TarName cell in display order so the result can be compared with
            // Stored().
            return string.Join(",", dgw.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["TarName"].Value.ToString()));
        }

        /// <summary>The template's field names as stored, in [Order].</summary>
        string Stored()
        {
            // group_concat ordered by [Order] shows what the form persisted, as opposed to what
            // the grid displays.
            return (string)db.Scalar("select group_concat(TarName order by [Order]) from Target where ModID=0");
        }

        [Fact]
        public void ListsTheFieldsInOrderAndUpDownRewriteTheOrder()
        {
            using (DataSaveSet f = Open())
            {
                DataGridView dgw = Left(f);
                // text2 has [Order] 1 and text1 has 2, so the grid follows [Order] rather than
                // insertion order.
                Assert.Equal("text2,text1,barcode1", Names(dgw));
                // The four cells are No, TarName, TarTitle and the save tick Che, with SaveFlag 0
                // shown as false.
                Assert.Equal(new object[] { 1, "text2", "批号", false }, dgw.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal(true, dgw.Rows[1].Cells["Che"].Value);

                // btUp moves the current row, so the third row is made current first.
                dgw.CurrentCell = dgw.Rows[2].Cells[0];
                Ui.Click(f, "btUp");
                Assert.Equal("text2,barcode1,text1", Names(dgw));
                Assert.Equal("text2,barcode1,text1", Stored());
                // Ticks move with their rows: text1's true is now last.
                Assert.Equal(new object[] { false, false, true }, dgw.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Che"].Value));
                Ui.Click(f, "btUp");
                Ui.Click(f, "btUp"); // the first row stays
                Assert.Equal("barcode1,text2,text1", Stored());
                // After the moves, the No column still runs from 1 to 3 in the new order.
                Assert.Equal(new object[] { 1, 2, 3 }, dgw.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["No"].Value));

                // The current row stayed on barcode1, now first, so btDown sends it back down one
                // place.
                Ui.Click(f, "btDown");
                Assert.Equal("text2,barcode1,text1", Names(dgw));
                Assert.Equal("text2,barcode1,text1", Stored());
                dgw.CurrentCell = dgw.Rows[2].Cells[0];
                Ui.Click(f, "btDown"); // the last row stays
                Assert.Equal("text2,barcode1,text1", Stored());
                // Moves renumber only template 0's rows, so template 5's field keeps [Order] 1.
                Assert.Equal(1, db.Scalar("select [Order] from Target where TarName='text9'"));
            }
        }

        static void Answer(Form box, string text)
        {
            // Fills the box's only TextBox and clicks its accept button, as a user confirming an
            // input box would.
            box.Controls.OfType<TextBox>().Single().Text = text;
            ((Button)box.AcceptButton).PerformClick();
        }

        [Fact]
        public void HuanWeiSwapsWithTheEnteredRowAndRefusesAWrongRowNumber()
        {
            // The queue answers each dialog in turn: a non-numeric row, two out-of-range rows, a
            // cancel, then the valid row 3.
            var dialogs = new Dialogs()
                .Then(b => Answer(b, "2a"))
                .Then(b => Answer(b, "4"))
                .Then(b => Answer(b, "0"))
                .Then(b => ((Button)b.CancelButton).PerformClick())
                .Then(b => Answer(b, "3"));
            using (DataSaveSet f = Open())
            using (dialogs)
            {
                DataGridView dgw = Left(f);
                dgw.CurrentCell = dgw.Rows[1].Cells[0];
                var item = Ui.Get<ToolStripMenuItem>(f, "tsmHuanWei");
                // The first four clicks use the bad answers and the cancel, and none of them may
                // change the grid or the database.
                for (int i = 0; i < 4; i++) item.PerformClick();
                Assert.Equal("text2,text1,barcode1", Names(dgw));
                Assert.Equal("text2,text1,barcode1", Stored());

                // The fifth click answers 3, which swaps the current second row with the third.
                item.PerformClick();
                Assert.Equal("text2,barcode1,text1", Names(dgw));
                Assert.Equal(new object[] { false, false, true }, dgw.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Che"].Value));
                // The title moves with the row, just as the tick does.
                Assert.Equal("品名", dgw.Rows[2].Cells["TarTitle"].Value);
                // The current row follows the moved field to its new place.
                Assert.Equal(2, dgw.CurrentRow.Index);
                Assert.Equal("text2,barcode1,text1", Stored());
            }
            // Both 0 and 4 lie outside rows 1 to 3 and give the same message, while the cancel
            // gives none.
            Assert.Equal(new[] { "输入行号格式不正确!", "输入行号超限!", "输入行号超限!" }, dialogs.Messages);
        }

        static void EditTitle(DataGridView dgw, int row, string title)
        {
            // The protected handlers are called around the value change so that the form's
            // begin-edit and end-edit logic runs as it would for a user edit.
            Ui.Call(dgw, "OnCellBeginEdit", new DataGridViewCellCancelEventArgs(2, row));
            dgw.Rows[row].Cells[2].Value = title;
            Ui.Call(dgw, "OnCellEndEdit", new DataGridViewCellEventArgs(2, row));
        }

        [Fact]
        public void AUsedTitleIsRefusedAndTheSaveTickWritesSaveFlag()
        {
            // A text2 field in template 5 lets the SaveFlag checks below show that updates are
            // limited to the current template.
            db.Execute("insert into Target(ModID,TarName,TarTitle,SaveFlag,[Order]) values (5,'text2','',0,2)");
            var dialogs = new Dialogs();
            using (DataSaveSet f = Open())
            using (dialogs)
            {
                DataGridView dgw = Left(f);
                EditTitle(dgw, 1, "批号"); // text2's title
                // The refusal puts the old title back in both the cell and the database.
                Assert.Equal("品名", dgw.Rows[1].Cells[2].Value);
                Assert.Equal("品名", db.Scalar("select TarTitle from Target where TarName='text1'"));
                EditTitle(dgw, 1, "规格"); // used only by another template
                // Titles need to be unique only within the template, so a title used by template 5
                // is accepted.
                Assert.Equal("规格", db.Scalar("select TarTitle from Target where TarName='text1'"));
                EditTitle(dgw, 2, "O'K");
                // The single quote is stored exactly as typed.
                Assert.Equal("O'K", db.Scalar("select TarTitle from Target where TarName='barcode1'"));

                // the cell holds its value from before the click: unticked is being ticked
                Ui.Call(dgw, "OnCellClick", new DataGridViewCellEventArgs(3, 0));
                // Row 0 (text2) was unticked, so the click writes SaveFlag 1.
                Assert.Equal(1, db.Scalar("select SaveFlag from Target where ModID=0 and TarName='text2'"));
                Assert.Equal(0, db.Scalar("select SaveFlag from Target where ModID=5 and TarName='text2'")); // another template's
                Ui.Call(dgw, "OnCellClick", new DataGridViewCellEventArgs(3, 1));
                // Row 1 (text1) was ticked, so the click clears SaveFlag to 0.
                Assert.Equal(0, db.Scalar("select SaveFlag from Target where TarName='text1'"));
            }
            // Only the duplicate title within the template raised a message.
            Assert.Equal(new[] { "标题不能重复!" }, dialogs.Messages);
        }

        [Fact]
        public void RowsMovedRightComeAfterTheLeftOnesWhenReordered()
        {
            var dialogs = new Dialogs();
            using (DataSaveSet f = Open())
            using (dialogs)
            {
                // dgwOrder is the right-hand grid, which collects rows in the order they are
                // moved.
                DataGridView dgw = Left(f), right = Ui.Get<DataGridView>(f, "dgwOrder");
                dgw.ClearSelection();
                Ui.Click(f, "btRight"); // nothing selected
                dgw.CurrentCell = dgw.Rows[2].Cells[0];
                // Double-clicking moves the current row to the right, so barcode1 goes there
                // first.
                Ui.Call(dgw, "OnDoubleClick", System.EventArgs.Empty);
                dgw.ClearSelection();
                dgw.Rows[0].Selected = true;
                Ui.Click(f, "btRight");
                // Moved rows leave the left grid, but Target keeps its old order until btOK.
                Assert.Equal("text1", Names(dgw));
                Assert.Equal("barcode1,text2", Names(right));
                Assert.Equal("text2,text1,barcode1", Stored());

                // btOK puts the remaining left rows first and the right rows after them in their
                // right-hand order, writes [Order] and empties the right grid.
                Ui.Click(f, "btOK");
                Assert.Equal("text1,barcode1,text2", Stored());
                Assert.Equal("text1,barcode1,text2", Names(dgw));
                Assert.Equal(0, right.Rows.Count);
            }
            // Only the click with nothing selected produced a message.
            Assert.Equal(new[] { "请在【左侧表格】选择指定行后(可按着Ctrl键后鼠标控制多选)单击此按钮!" }, dialogs.Messages);
        }
    }
}
