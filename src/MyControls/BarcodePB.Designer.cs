using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MyControls
{
    public class BarcodePB : PictureBox
    {
        //同步打印字段
        Common.PrintType pttype = Common.PrintType.VISIABLE;
        byte printtwo = 0x00;
        Common.DataSourceType dstype = Common.DataSourceType.Screen;
        Control ctrl = null;
        int dgvrowindex = 0;
        int dgvcolumnindex = 0;
        string dgvcolname = "";
        int excelrowindex = 0;
        int excelcolumnindex = 0;
        int sqlcolumnindex = 0;
        int dayaddcount = 0;
        bool isdateself = false;
		Control codestring = null;
        int offy = 1;
        int offx = 0;

        Common.BarcodeType bt = Common.BarcodeType.QR;
        int minw = 20, minH = 20;
        double angle = 0;
        string dateformat = "";
        string controlsname = "";
        string text = "";
        bool hasText = true;
        byte ptvistype = 0x01;
        byte errorlevel = 0x01;
        float fblsize = 1f;
        int wid = 25;
        int hig = 25;
        float suofbili = 1f;
        string titlename = "";
        bool fangchongfuflag = false;
        bool gs1flag = false;
        string fontstyle = "Regular";
        string fontcolor = "Black";
        string fontname = "宋体";
        float fontsize = 12f;
        private System.ComponentModel.IContainer components = null;
		
        public BarcodePB()
        {
            InitializeComponent();
        }
        #region 属性
        //基本属性
        public Common.PrintType PTType { get { return pttype; } set { pttype = value; } }
        public byte PrintTwo { get { return printtwo; } set { printtwo = value; } }
        public Common.DataSourceType DSType { get { return dstype; } set { dstype = value; } }
        public Control Ctrl { get { return ctrl; } set { ctrl = value; } }
        public int DgvRowIndex { get { return dgvrowindex; } set { dgvrowindex = value; } }
        public int DgvColumnIndex { get { return dgvcolumnindex; } set { dgvcolumnindex = value; } }
        public string DgvColName { get { return dgvcolname; } set { dgvcolname = value; } }
        public int ExcelRowIndex { get { return excelrowindex; } set { excelrowindex = value; } }
        public int ExcelColumnIndex { get { return excelcolumnindex; } set { excelcolumnindex = value; } }
        public int SQLColumnIndex { get { return sqlcolumnindex; } set { sqlcolumnindex = value; } }
        public int DayAddCount { get { return dayaddcount; } set { dayaddcount = value; } }
        public bool IsDateSelf { get { return isdateself; } set { isdateself = value; } }
        public Control CodeString { get { return codestring; } set { codestring = value; } }
        public int OffY { get { return offy; } set { offy = value; } }
        public int OffX { get { return offx; } set { offx = value; } }

        public Common.BarcodeType BT { get { return bt; } set { bt = value; } }
        public int MinW { get { return minw; } set { minw = value; } }
        public int MinH { get { return minH; } set { minH = value; } }
        public double Angle { get { return angle; } set { angle = value; } }
        public string DateFormat { get { return dateformat; } set { dateformat = value; } }
        public string ControlsName { get { return controlsname; } set { controlsname = value; } }
        public string BarcodeText { get { return text; } set { text = value; } }
        public bool HasText { get { return hasText; } set { hasText = value; } }
        public byte PTVisType { get { return ptvistype; } set { ptvistype = value; } }
        public byte ErrorLevel { get { return errorlevel; } set { errorlevel = value; } }
        public float FBLSize { get { return fblsize; } set { fblsize = value; } }
        public int Wid { get { return wid; } set { wid = value; } }
        public int Hig { get { return hig; } set { hig = value; } }
        public float SuoFBiLi { get { return suofbili; } set { suofbili = value; } }
        public string TitleName { get { return titlename; } set { titlename = value; } }
        public bool FangChongFuFlag { get { return fangchongfuflag; } set { fangchongfuflag = value; } }
        public bool GS1Flag { get { return gs1flag; } set { gs1flag = value; } }
        public string FontStyle { get { return fontstyle; } set { fontstyle = value; } }
        public string FontColor { get { return fontcolor; } set { fontcolor = value; } }
        public string FontName { get { return fontname; } set { fontname = value; } }
        public float FontSize { get { return fontsize; } set { fontsize = value; } }
        #endregion
        #region 析构函数
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
