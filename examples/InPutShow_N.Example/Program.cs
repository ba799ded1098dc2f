using System;
using System.Windows.Forms;

namespace InPutShow_N.Example
{
    // The caller's part of the InPutShow_N library: three of its dialogs, each result on its own line.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Console.WriteLine(InputComBoxTxtA.ShowInputBox(FormStartPosition.CenterScreen, "输入", "", "", false, "NULL"));
            Console.WriteLine(InputComBoxTxtA.ShowInputBox(FormStartPosition.CenterScreen, "纸张", new[] { "A4", "A5", "B5" }));
            Console.WriteLine(InputComBoxTxtA.ShowInputBox("字体", null, new[] { "Regular", "Bold", "Italic" }, new[] { "9", "12", "16" }, null,
                "字体", "字型", "大小", "颜色", "", "", "", ""));
        }
    }
}
