/*
 * Scales every nested control of a form in step with the form's client size. The first
 * controlAutoSize call only records the form size and each control's bounds and font size. Each
 * later call works out width and height ratios against those first values and applies them to the
 * recorded originals, so repeated resizing does not pile up rounding.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelfMarketMans
{
    /// <summary>
    /// 控件随窗体大小按比例缩放：记下窗体和每个控件的初始大小、位置和字号
    /// </summary>
    public class AutoSizeFormClass
    {
        private Size formSize = Size.Empty;
        private readonly Dictionary<Control, Rectangle> oldBounds = new Dictionary<Control, Rectangle>();
        private readonly Dictionary<Control, float> oldFontSize = new Dictionary<Control, float>();

        private void controlInitializeSize(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                oldBounds[c] = c.Bounds;
                oldFontSize[c] = c.Font.Size;
                controlInitializeSize(c);
            }
        }

        public void controlAutoSize(Form mForm)
        {
            if (formSize.IsEmpty)
            {
                formSize = mForm.ClientSize;
                controlInitializeSize(mForm);
                return;
            }
            // When either the recorded size or the current size has a zero side, nothing is done,
            // so no ratio becomes 0 or infinite.
            if (formSize.Width == 0 || formSize.Height == 0 || mForm.ClientSize.Width == 0 || mForm.ClientSize.Height == 0) return;
            float wScale = (float)mForm.ClientSize.Width / formSize.Width;
            float hScale = (float)mForm.ClientSize.Height / formSize.Height;
            controlAutoSize(mForm, wScale, hScale);
        }

        private void controlAutoSize(Control parent, float wScale, float hScale)
        {
            foreach (Control c in parent.Controls)
            {
                Rectangle r;
                // Controls added after the first call have no record; they are not resized and
                // their children are not visited.
                if (!oldBounds.TryGetValue(c, out r)) continue;
                c.Bounds = new Rectangle((int)(r.Left * wScale), (int)(r.Top * hScale), (int)(r.Width * wScale), (int)(r.Height * hScale));
                // The font follows the smaller ratio so text still fits. Example: 800→400 wide and
                // 600→600 high turn a 12 pt font into 6 pt.
                c.Font = new Font(c.Font.FontFamily, oldFontSize[c] * System.Math.Min(wScale, hScale), c.Font.Style);
                controlAutoSize(c, wScale, hScale);
            }
        }
    }
}
