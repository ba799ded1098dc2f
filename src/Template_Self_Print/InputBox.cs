/*
 * Shows a modal prompt with one text box, optionally masked, and returns the text typed into it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Template_Self_Print
{
    /// <summary>
    /// 文本输入对话框，返回输入的文本，取消时返回空字符串
    /// </summary>
    internal static class InputBox
    {
        public static string ShowInputBox(string Prompt, bool PassWordFlag)
        {
            // The using block disposes the form and its controls only after the text has been
            // read.
            using (Form frm = new Form())
            {
                Label lab = new Label { Text = Prompt, Location = new Point(12, 12), AutoSize = true };
                TextBox tb = new TextBox { Location = new Point(12, 36), Width = 260, UseSystemPasswordChar = PassWordFlag };
                Button btOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(116, 68) };
                Button btCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(197, 68) };
                frm.Text = Prompt;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.MinimizeBox = frm.MaximizeBox = false;
                frm.ClientSize = new Size(284, 104);
                frm.Controls.AddRange(new Control[] { lab, tb, btOK, btCancel });
                frm.AcceptButton = btOK;
                frm.CancelButton = btCancel;
                // Enter triggers OK and Esc triggers Cancel. Any result other than OK, including
                // closing the window, gives "", so an empty entry and a cancel look the same to
                // the caller.
                return frm.ShowDialog() == DialogResult.OK ? tb.Text : "";
            }
        }
    }
}
