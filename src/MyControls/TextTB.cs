/*
 * A TextBox that carries settings describing where its text comes from and how it prints. These
 * cover a print type, a data-source kind, a linked control, grid, spreadsheet and SQL row or
 * column positions, and a day offset with a flag. Every property only reads or writes its own
 * field. Nothing in this class uses the values, so their meaning is set by the code that reads
 * them.
 */
using System.Windows.Forms;

namespace MyControls
{
    public class TextTB : TextBox
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// New text boxes start with the VISIABLE print type.
        /// </summary>
        private Common.PrintType pttype = Common.PrintType.VISIABLE;
        /// <summary>
        /// New text boxes start with the Screen source kind.
        /// </summary>
        private Common.DataSourceType dstype = Common.DataSourceType.Screen;
        /// <summary>
        /// Stays null until a caller assigns a control, so readers must allow for a missing link.
        /// </summary>
        private Control ctrl = null;
        /// <summary>
        /// Each position field starts at 0 and is stored without bounds checks.
        /// </summary>
        private int dgvrowindex= 0;
        private int dgvcolumnindex=0;
        private int excelrowindex=0;
        private int excelcolumnindex=0;
        private int sqlcolumnindex = 0;
        /// <summary>
        /// Starts at 0 and can hold any int, including a negative value.
        /// </summary>
        private int dayaddcount = 0;
        /// <summary>
        /// Starts false and is only stored here.
        /// </summary>
        private bool isdateself = false;
        public TextTB()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Disposes the component container created in InitializeComponent before the base TextBox
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// 打印类型
        /// </summary>
        public Common.PrintType PTType
        {
            get { return pttype; }
            set { pttype = value; }
        }
        /// <summary>
        /// 数据源类型
        /// </summary>
        public Common.DataSourceType DSType
        {
            get { return dstype; }
            set { dstype = value; }
        }
        /// <summary>
        /// 变量绑定控件
        /// </summary>
        public Control Ctrl
        {
            get { return ctrl; }
            set { ctrl = value; }
        }
        /// <summary>
        /// DataGridView行号
        /// </summary>
        public int DgvRowIndex
        {
            get { return dgvrowindex; }
            set { dgvrowindex = value; }
        }
        /// <summary>
        /// DataGridView列号
        /// </summary>
        public int DgvColumnIndex
        {
            get { return dgvcolumnindex; }
            set { dgvcolumnindex = value; }
        }
        /// <summary>
        /// Excel表格行号
        /// </summary>
        public int ExcelRowIndex
        {
            get { return excelrowindex; }
            set { excelrowindex = value; }
        }
        /// <summary>
        /// Excel表格列号
        /// </summary>
        public int ExcelColumnIndex
        {
            get { return excelcolumnindex; }
            set { excelcolumnindex = value; }
        }
        /// <summary>
        /// SQL表格列号
        /// </summary>
        public int SQLColumnIndex
        {
            get { return sqlcolumnindex; }
            set { sqlcolumnindex = value; }
        }
        /// <summary>
        /// 日期获取变量偏移量
        /// </summary>
        public int DayAddCount
        {
            get { return dayaddcount; }
            set { dayaddcount = value; }
        }
        /// <summary>
        /// 日期获取变量操作类型
        /// </summary>
        public bool IsDateSelf
        {
            get { return isdateself; }
            set { isdateself = value; }
        }
    }
}
