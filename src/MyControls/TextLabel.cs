/*
 * A Label that carries a text object's print and data settings as plain properties, each backed by
 * a field holding its default. TemplateSetting reads them from template fields 3, 4 and 14 to 30,
 * and writes them back in the same positions.
 */
using System.Windows.Forms;
namespace MyControls
{
    /// <summary>
    /// 模板中的文本对象：Label加上打印和数据来源设置
    /// </summary>
    public class TextLabel : Label
    {
        /// <summary>
        /// Stored in the template as "1" for VISIABLE and "0" for anything else.
        /// </summary>
        Common.PrintType pttype = Common.PrintType.VISIABLE;
        /// <summary>
        /// Saved as a number and read back with Convert.ToByte.
        /// </summary>
        byte printtwo = 0x00;
        /// <summary>
        /// The template stores the enum name and reads it back with Enum.Parse, so the saved name
        /// must match a member.
        /// </summary>
        Common.DataSourceType dstype = Common.DataSourceType.Screen;
        /// <summary>
        /// Saved as template field 18. GetPriTextData uses that field as the title when no title is
        /// given.
        /// </summary>
        string titlename = "";
        float xuanzhuanang = 0f;
        bool juzhongflag = false;
        float newline_py = 0f;
        /// <summary>
        /// Defaults to 3, while the other offsets start at 0.
        /// </summary>
        float bianpy = 3f;
        float labwidcha = 0f;
        bool fangchongfuflag = false;
        /// <summary>
        /// These two default to 1, while the other float settings default to 0.
        /// </summary>
        float labbeilv_xls = 1f;
        float labbeilv_yls = 1f;
        bool huanhangflag = false;
        float labhuanhangwid = 0f;
        bool huanhangjuzhongflag = false;
        /// <summary>
        /// Holds a color name. The loader also passes it to Color.FromName to set ForeColor.
        /// </summary>
        string fontcolor = "Black";
        /// <summary>
        /// A style name, passed to CreateFont together with the font name and size when a label is
        /// loaded.
        /// </summary>
        string fontstyle = "Regular";
        int blankspace = 0;
        int barcodelocationx = 0;
        int barcodewidth = 0;
        int barcodeoffx = 0;
        float barcode_text_offx = 0f;

        #region 属性
        public Common.PrintType PTType { get { return pttype; } set { pttype = value; } }
        public byte PrintTwo { get { return printtwo; } set { printtwo = value; } }
        public Common.DataSourceType DSType { get { return dstype; } set { dstype = value; } }
        public string TitleName { get { return titlename; } set { titlename = value; } }
        public float XuanZhuanAng { get { return xuanzhuanang; } set { xuanzhuanang = value; } }
        public bool JuZhongFlag { get { return juzhongflag; } set { juzhongflag = value; } }
        public float NewLine_PY { get { return newline_py; } set { newline_py = value; } }
        public float BianPY { get { return bianpy; } set { bianpy = value; } }
        public float LabWidCha { get { return labwidcha; } set { labwidcha = value; } }
        public bool FangChongFuFlag { get { return fangchongfuflag; } set { fangchongfuflag = value; } }
        public float LabBeiLv_XLS { get { return labbeilv_xls; } set { labbeilv_xls = value; } }
        public float LabBeiLv_YLS { get { return labbeilv_yls; } set { labbeilv_yls = value; } }
        public bool HuanHangFlag { get { return huanhangflag; } set { huanhangflag = value; } }
        public float LabHuanHangWid { get { return labhuanhangwid; } set { labhuanhangwid = value; } }
        public bool HuanHangJuZhongFlag { get { return huanhangjuzhongflag; } set { huanhangjuzhongflag = value; } }
        public string FontColor { get { return fontcolor; } set { fontcolor = value; } }
        public string FontStyle { get { return fontstyle; } set { fontstyle = value; } }
        public int BlankSpace { get { return blankspace; } set { blankspace = value; } }
        public int BarcodeLocationX { get { return barcodelocationx; } set { barcodelocationx = value; } }
        public int BarcodeWidth { get { return barcodewidth; } set { barcodewidth = value; } }
        public int BarcodeOffX { get { return barcodeoffx; } set { barcodeoffx = value; } }
        public float Barcode_Text_OffX { get { return barcode_text_offx; } set { barcode_text_offx = value; } }
        #endregion
    }
}
