/*
 * Drives the InputComBoxTxtA.ShowInputBox overloads through their modal forms. Each test queues
 * answers on a Dialogs instance, whose timer hands them to the forms as they open. The tests then
 * assert the string each call returns and the text of any message box the form raised.
 */
using System.Windows.Forms;
using InPutShow_N;
using Template_Self_Print.Tests.Harness;
using Xunit;

namespace Template_Self_Print.Tests
{
    public class InputComBoxTxtATests
    {
        /// <summary>
        /// Setting SelectedIndex on the named private combo box stands in for the user's choice; an
        /// index past its items would throw inside the answer, which Dialogs records and reports
        /// when disposed.
        /// </summary>
        static void Choose(Form f, string box, int index)
        {
            Ui.Get<ComboBox>(f, box).SelectedIndex = index;
        }

        [Fact]
        public void TextInputShowsTheDefaultAndReturnsTheTypedText()
        {
            using (new Dialogs().Then(f =>
            {
                var box = Ui.Get<ComboBox>(f, "comBox1");
                Assert.Equal("A-1", box.Text);
                box.Text = "B-2";
                Ui.Click(f, "button_Enter");
            }))
            {
                Assert.Equal("B-2", InputComBoxTxtA.ShowInputBox(FormStartPosition.CenterScreen, "输入", "", "A-1", false, "NULL"));
            }
        }

        [Fact]
        public void ListChoiceReturnsTheChosenItemAndNullOnCancel()
        {
            string[] list = { "A4", "A5", "B5" };
            using (new Dialogs()
                .Then(f => { Choose(f, "comBox1", 2); Ui.Click(f, "button_Enter"); })
                .Then(f => Ui.Click(f, "button_Esc")))
            {
                // The first queued answer picks index 2, B5; the second presses Esc, and the call
                // then returns the string NULL, not a null reference.
                Assert.Equal("B5", InputComBoxTxtA.ShowInputBox(FormStartPosition.CenterScreen, "纸张", list));
                Assert.Equal("NULL", InputComBoxTxtA.ShowInputBox(FormStartPosition.CenterScreen, "纸张", list));
            }
        }

        [Fact]
        public void FourListFormJoinsTheBoxesAndRefusesAnEmptyOne()
        {
            string[] fonts = { "SimSun", "Arial" }, styles = { "Regular", "Bold" }, sizes = { "9", "12" }, colours = { "Black", "Red" };
            // Kept in a variable so its Messages can still be read after the using block has
            // disposed it.
            var dialogs = new Dialogs()
                .Then(f => { Choose(f, "comBox4", 1); Ui.Click(f, "button_Enter"); })
                .Then(f => Ui.Click(f, "button_Enter"));
            using (dialogs)
            {
                // Given texts are shown, blank ones take the first item, the user's choice counts.
                Assert.Equal("Arial&#Regular&#12&#Red", InputComBoxTxtA.ShowInputBox("字体", fonts, styles, sizes, colours,
                    "字体", "字型", "大小", "颜色", "Arial", "", "12", ""));
                // With the sizes list empty, one box has no first item to fall back on, so Enter
                // is refused with a message box, which the harness answers with OK, and the call
                // returns NULL.
                Assert.Equal("NULL", InputComBoxTxtA.ShowInputBox("字体", fonts, styles, new string[0], colours,
                    "字体", "字型", "大小", "颜色", "", "", "", ""));
            }
            // Only one message: the first call, with every box filled, raised none.
            Assert.Equal(new[] { "字体或字型不能为空或大小不能为空或颜色不能为空" }, dialogs.Messages);
        }
    }
}
