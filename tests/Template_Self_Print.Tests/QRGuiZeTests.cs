using System.Linq;
using System.Windows.Forms;
using Template_Self_Print.Tests.Harness;
using Xunit;

namespace Template_Self_Print.Tests
{
    /// <summary>二维码规则 (QRGuiZe) as it opens.</summary>
    public class QRGuiZeTests
    {
        static string Heads(DataGridView dgw, bool visible)
        {
            return string.Join(",", dgw.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible == visible)
                .Select(c => c.Name + ":" + c.HeaderText));
        }

        [Fact]
        public void OpensWithBothGridsTitledAndItsFourFilterPairsShown()
        {
            using (var f = new QRGuiZe())
            {
                f.Show();
                var rules = Ui.Get<DataGridView>(f, "dgwDataSource");
                Assert.Equal("No:序号,F1:模板名称,F2:客户名称,F3:客户料号,F4:产品名称,F5:产品型号,F6:包装规格,F7:保质期,F8:储存条件,F9:备注,F10:重复判定,F11:长度判定,F12:长度",
                    Heads(rules, true));
                Assert.Equal("ID:ID_ID", Heads(rules, false));
                var parts = Ui.Get<DataGridView>(f, "dgwProMX");
                Assert.Equal("No:序号,F1:类型,F2:名称,F3:内容,F4:起始位,F5:终止位", Heads(parts, true));
                Assert.Equal("L1:ID_MXID,ID:ID_ID", Heads(parts, false));

                string[] names = { "模板名称:", "产品型号:", "产品名称:", "客户名称:" };
                for (int i = 1; i <= 5; i++)
                {
                    var cb = Ui.Get<CheckBox>(f, "cb" + i);
                    var tb = Ui.Get<TextBox>(f, "tbPar" + i);
                    Assert.Equal(i <= 4, cb.Visible);
                    Assert.Equal(i <= 4, tb.Visible);
                    if (i <= 4) Assert.Equal(names[i - 1], cb.Text);
                }
            }
        }
    }
}
