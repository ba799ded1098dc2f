/*
 * Static state and small types shared by the TemplateSetting form: flags and counters for each
 * element kind, a start point, values for the wheel and the font-size step, a cursor-position enum
 * and two delegate types.
 */
namespace Template_Self_Print
{
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using InPutShow_N;

    public partial class TemplateSetting : Form
    {
        public static bool MakeText, MakeLine, MakeBarcode, MakeRec,MakeTable,MakeImage;
        public static int TextCount, LineCount, BarcodeCount, RecCount, TableCount, ImageCount;
        public static Point InitP = new Point(400, 160);
        public static double WheelMultiple = 1;
        public static float FontSizeJG = 2;
        /// <summary>
        /// Lists the eight resize edges and corners alongside no action and dragging.
        /// </summary>
        private enum EnumMousePointPosition
        {
            MouseSizeNone,
            MouseSizeRight,
            MouseSizeLeft,
            MouseSizeBottom,
            MouseSizeTop,
            MouseSizeTopLeft,
            MouseSizeTopRight,
            MouseSizeBottomLeft,
            MouseSizeBottomRight,
            MouseDrag
        }
        public struct IPLocation
        {
            public string country;
            public string area;
        }
        public delegate void UpdatePanel(int Width, int Height);
        public delegate void UpdatePicture(PictureBox pb);
    }
}
