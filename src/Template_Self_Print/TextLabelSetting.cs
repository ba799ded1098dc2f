/*
 * Builds the object property dialog for a label or barcode entirely in code. InitializeComponent
 * creates every control through three local helpers: C places and parents any control, N adds a
 * numeric range and decimal places, and L makes a list-only combo box. It then attaches the event
 * handlers. The top tab control holds five pages (data source, font, location, object and
 * barcode), and the bottom strip holds the text box and the Save and Cancel buttons. Several
 * controls start hidden or disabled and several handlers are shared, so the handlers decide what
 * becomes usable.
 */
using System.Windows.Forms;

namespace Template_Self_Print
{
    public partial class TextLabelSetting : Form
    {
        /// <summary>
        /// Outer tab control, 790 by 440 at the top of the 800 by 560 client area; its pages are
        /// added in data source, font, location, object, barcode order.
        /// </summary>
        private TabControl tabText;
        private TabPage tpDataSource;
        private Panel PaneDS;
        /// <summary>
        /// Seven list-only sources in the same order as the seven pages added to tabDataSource, so
        /// item index 2 "Excel" lines up with tpExcel as page index 2.
        /// </summary>
        private ComboBox cbDataSource;
        private Label label1;
        /// <summary>
        /// Starts hidden; InitializeComponent never makes it visible.
        /// </summary>
        private TabControl tabDataSource;
        private TabPage tpCtrl;
        private ComboBox cb1_FormName;
        private Label label3;
        private TabPage tpExcel;
        private TabPage tpSQL;
        private TabPage tpDate;
        private TabPage tpFont;
        private GroupBox groupBox2;
        private ComboBox cbTextColor;
        private Label label2;
        private ComboBox cbFontSize;
        private Label label11;
        private ComboBox cbFontStyle;
        private Label label10;
        private ComboBox cbFontFamily;
        private Label label9;
        public MyControls.BarcodePB barcode;
        public MyControls.TextLabel text;
        private TabPage tpDgv;
        private ComboBox cb3_ColumnName;
        private Label label5;
        private Label label12;
        private TextBox tb3_FilePath;
        private ComboBox cb4_ColumnName;
        private Label label13;
        private ComboBox cb4_TableName;
        private Label label14;
        private ComboBox cb5_DateFormat;
        private Label label16;
        private TabPage tpScreen;
        private GroupBox groupBox1;
        private Button btCancel;
        private Button btSave;
        /// <summary>
        /// Column index runs 0 to 255 while num3_RowIndex runs 0 to 65535; both react to KeyDown
        /// rather than ValueChanged.
        /// </summary>
        private NumericUpDown num3_ColumnIndex;
        private NumericUpDown num3_RowIndex;
        private TabPage tpLocation;
        private NumericUpDown numY;
        private Label label17;
        private NumericUpDown numX;
        private Label label18;
        private CheckBox cbPri2;
        private Label label21;
        private Label label22;
        /// <summary>
        /// Multiline text box on the fixed text page; every edit raises rtb0_Content_TextChanged.
        /// </summary>
        private TextBox rtb0_Content;
        private GroupBox groupBox3;
        private TextBox tbText;
        private Panel panel3;
        private GroupBox groupBox4;
        /// <summary>
        /// Six read-only columns in the order TextData, DataType, FiledName, CurRow, ID,
        /// DTType_SerLen; the cmsDele menu is attached as its context menu.
        /// </summary>
        private DataGridView dgwQuYu;
        private Button btSQL;
        /// <summary>
        /// Built with the components container, so disposing components in Dispose also disposes
        /// this menu.
        /// </summary>
        private ContextMenuStrip cmsDele;
        private ToolStripMenuItem tsmDele;
        private TabPage tabPage1;
        private GroupBox GBTar;
        private TextBox tbName;
        private TabPage tpACCESS;
        private Button btLiuL;
        private Label label4;
        private TextBox tbMaxExcelRow;
        private ComboBox comAccessTab;
        private Label label29;
        private Label label25;
        private TextBox nud_Access_MaxRow;
        private Button btAccess;
        private Label label26;
        private NumericUpDown nud_Access_CurRow;
        private TextBox tbAccessFilePath;
        private ComboBox comAccessFiled;
        private Label label27;
        private Label label28;
        private Label label30;
        private TextBox tbAccMM;
        private Label label23;
        private TextBox tbSQLMax;
        private Label label24;
        private NumericUpDown numericUpDown1;
        private Panel PaneSqlSet;
        private TextBox txtBoxSQLPW;
        private TextBox txtBoxSQLUserName;
        private TextBox txtBoxSQLDB;
        private TextBox txtBoxSQLIP;
        private Label label31;
        private Label label32;
        private Button btERPSave;
        private Label label33;
        private Label label34;
        private Button btRetSql;
        private TabPage tpQRBar;
        private ComboBox cbBarcodeType;
        private CheckBox ckbHasText;
        private NumericUpDown nudHeight;
        private Label label35;
        private Label lbBarcodeType;
        private NumericUpDown nudWidth;
        private Label label36;
        private CheckBox cbSaveFlag;
        private TextBox tbTitle;
        private Label label37;
        private Button btSaveTitle;
        private Label label38;
        /// <summary>
        /// Digit count limited to 1 through 9, starting at 4.
        /// </summary>
        private NumericUpDown nuSer;
        private Label label39;
        private TextBox tbSer;
        private DataGridViewTextBoxColumn TextData;
        private DataGridViewTextBoxColumn DataType;
        private DataGridViewTextBoxColumn FiledName;
        private DataGridViewTextBoxColumn CurRow;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn DTType_SerLen;
        private Label label41;
        private Label label42;
        private ComboBox comJiaoDu;
        private Label label43;
        private Panel PaneAng;
        /// <summary>
        /// Occupies the same area of tpDgv as PaneSerTiaoJian (both start at y 72) and starts
        /// hidden.
        /// </summary>
        private Panel panel1;
        private Label label7;
        private Label label20;
        private NumericUpDown num2_ColumnIndex;
        private ComboBox cb2_FormName;
        private Label label19;
        private Label label6;
        private ComboBox cb2_ControlName;
        private NumericUpDown num2_RowIndex;
        private Label label8;
        private ComboBox cb2_ColumnName;
        private Button btDown;
        /// <summary>
        /// btUp and btDown use the same tsmUp_Click and tsmDown_Click handlers as the context menu
        /// items, so a change to either handler affects both the buttons and the menu.
        /// </summary>
        private Button btUp;
        private Panel panel2;
        private ComboBox comSerPDTar;
        private Label label44;
        private Button btAddSer;
        private Label label45;
        private DataGridView dgwSerList;
        private Panel PaneErrorLevel;
        private Label label46;
        private ComboBox comErrorLevel;
        private NumericUpDown nuSuoFBiLi;
        private Label label47;
        private Panel PaneSuoFBiLi;
        private Panel PaneSerTiaoJian;
        private Button btSerOK;
        private NumericUpDown nudQRW;
        private Label label48;
        private Label lbName;
        private NumericUpDown nudQRH;
        private Label label49;
        private Label label50;
        private Label label51;
        private Label label40;
        private TextBox textBox1;
        /// <summary>
        /// Starts disabled with the Custom format; ckb5_DateSelf has its own CheckedChanged
        /// handler.
        /// </summary>
        private DateTimePicker dtp5_DateSelf;
        private CheckBox ckb5_DateSelf;
        private ComboBox cb5_DateAddCount;
        private Label label15;
        private Panel panel4;
        private TabControl tabDateZDY;
        private TabPage tabYear;
        private TabPage tabMon;
        private TabPage tabDay;
        private TextBox tbZDY_Year;
        private Label label52;
        private Label label53;
        /// <summary>
        /// Editable combo; the year, month and day combos share comZDY_TextChanged and the three
        /// delete buttons share btDel_ZDY_Click, so those handlers receive any of the three as
        /// sender.
        /// </summary>
        private ComboBox comZDY_Year;
        private Button btSaveYear;
        private ComboBox comZDY_Mon;
        private Label label54;
        private ComboBox comZDY_Day;
        private Label label55;
        private Button btSaveMon;
        private Label label56;
        private TextBox tbZDY_Mon;
        private Button btSaveDay;
        private Label label57;
        private TextBox tbZDY_Day;
        private Button btDel_Year;
        private Button btDel_Mon;
        private Button btDel_Day;
        private Label label58;
        /// <summary>
        /// Filled with the strings "0" through "10", eleven entries.
        /// </summary>
        private ComboBox comBlankSpace;
        private Panel PaneJianGe;
        private Label label59;
        private NumericUpDown nu_bar_text_XPY;
        private ToolStripMenuItem tsmUp;
        private ToolStripMenuItem tsmDown;
        private Button btGetLastPar;
        private ToolStripMenuItem tsmDelAll;
        private CheckBox cbJuZhong;
        private Panel panel5;
        /// <summary>
        /// One decimal place within -999 to 999; N sets the step to 0.1 because the decimal count
        /// is above zero.
        /// </summary>
        private NumericUpDown NUNewLinePY;
        private Label labHHPY;
        private Label labZBZ;
        private NumericUpDown NUBianPY;
        private NumericUpDown NUCurDayPY;
        private Label label62;
        private Label label63;
        /// <summary>
        /// Fixed text for the unit shown on the location page: 25.4 mm per inch divided by 100
        /// gives 0.254 mm per step of numX or numY.
        /// </summary>
        private Label labValueMM;
        private Label label64;
        private Label labKDCZ;
        private NumericUpDown NULabWidCha;
        private CheckBox cbFCF;
        private CheckBox cbBianJi;
        private ComboBox comJinZhi;
        private TextBox tbDataJinZhi;
        private Button btZiFuTS;
        private Panel PaneLaShen;
        private Label label60;
        /// <summary>
        /// Two decimal places within 0 to 100, starting at 1; N still sets the step to 0.1, so one
        /// arrow press moves 1.00 to 1.10. The parent PaneLaShen starts disabled.
        /// </summary>
        private NumericUpDown NUXBeiLv;
        private NumericUpDown NUYBeiLv;
        private Label label61;
        private Label labSheetName;
        private Label label66;
        private Label label67;
        private Label label68;
        private CheckBox cbJianTing;
        private CheckBox cbGS1;
        /// <summary>
        /// Sits exactly over tbTitle at (75, 95) with the same width of 200 and starts hidden.
        /// </summary>
        private ComboBox comTitleList;
        private Label label65;
        private TextBox tbSheetName;
        /// <summary>
        /// Both radio buttons sit directly in PaneHH, so WinForms keeps them mutually exclusive,
        /// and both clicks go to rbHuanHang2_Click. At start rbHuanHang1 is checked and PaneHH2 is
        /// disabled.
        /// </summary>
        private RadioButton rbHuanHang1;
        private Panel PaneHH1;
        private RadioButton rbHuanHang2;
        private Panel PaneHH;
        private Panel PaneHH2;
        private Label label69;
        private NumericUpDown numericUpDown2;
        private Label label70;
        private CheckBox cbTxtJuZhong;

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 创建对话框的全部控件：每个控件放在它所属的页上，并连接各事件处理函数。
        /// </summary>
        private void InitializeComponent()
        {
            // 建一个控件：文字、位置、宽度（0为默认）并加入父控件
            T C<T>(Control p, T c, string t, int x, int y, int w = 0, int h = 0) where T : Control
            {
                if (t != null) c.Text = t;
                c.Location = new System.Drawing.Point(x, y);
                if (w > 0) c.Width = w;
                if (h > 0) c.Height = h;
                p.Controls.Add(c);
                return c;
            }
            // 数值框：范围与小数位
            NumericUpDown N(Control p, int x, int y, int w, decimal min, decimal max, int dec = 0)
            {
                NumericUpDown n = C(p, new NumericUpDown(), null, x, y, w);
                n.Minimum = min; n.Maximum = max; n.DecimalPlaces = dec;
                if (dec > 0) n.Increment = 0.1M;
                return n;
            }
            // 下拉框：只能选择列表中的项
            ComboBox L(Control p, int x, int y, int w)
            {
                ComboBox c = C(p, new ComboBox(), null, x, y, w);
                c.DropDownStyle = ComboBoxStyle.DropDownList;
                return c;
            }
            this.components = new System.ComponentModel.Container();
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Text = "对象属性设置";
            this.StartPosition = FormStartPosition.CenterParent;

            tabText = C(this, new TabControl(), null, 5, 5, 790, 440);
            tpDataSource = C(tabText, new TabPage(), "数据源", 0, 0);
            tpFont = C(tabText, new TabPage(), "字体", 0, 0);
            tpLocation = C(tabText, new TabPage(), "位置", 0, 0);
            tabPage1 = C(tabText, new TabPage(), "对象", 0, 0);
            tpQRBar = C(tabText, new TabPage(), "条码", 0, 0);
            groupBox3 = C(this, new GroupBox(), "文本内容", 5, 450, 600, 50);
            tbText = C(groupBox3, new TextBox(), null, 8, 18, 585);
            groupBox1 = C(this, new GroupBox(), null, 610, 450, 185, 50);
            btSave = C(groupBox1, new Button(), "保存", 10, 16, 75);
            btCancel = C(groupBox1, new Button(), "取消", 100, 16, 75);

            // 数据源页：左侧为数据项列表，右侧为来源选择与各来源页
            panel3 = C(tpDataSource, new Panel(), null, 3, 3, 290, 405);
            groupBox4 = C(panel3, new GroupBox(), "数据项", 0, 0, 290, 370);
            dgwQuYu = C(groupBox4, new DataGridView(), null, 5, 18, 280, 345);
            TextData = new DataGridViewTextBoxColumn { Name = "TextData", HeaderText = "内容", ReadOnly = true };
            DataType = new DataGridViewTextBoxColumn { Name = "DataType", HeaderText = "类型", ReadOnly = true, Width = 40 };
            FiledName = new DataGridViewTextBoxColumn { Name = "FiledName", HeaderText = "字段", ReadOnly = true };
            CurRow = new DataGridViewTextBoxColumn { Name = "CurRow", HeaderText = "顺序", ReadOnly = true, Width = 40 };
            ID = new DataGridViewTextBoxColumn { Name = "ID", HeaderText = "ID", ReadOnly = true, Width = 40 };
            DTType_SerLen = new DataGridViewTextBoxColumn { Name = "DTType_SerLen", HeaderText = "格式/位数", ReadOnly = true, Width = 60 };
            dgwQuYu.Columns.AddRange(new DataGridViewColumn[] { TextData, DataType, FiledName, CurRow, ID, DTType_SerLen });
            cmsDele = new ContextMenuStrip(this.components);
            tsmDele = new ToolStripMenuItem("删除");
            tsmUp = new ToolStripMenuItem("上移");
            tsmDown = new ToolStripMenuItem("下移");
            tsmDelAll = new ToolStripMenuItem("全部删除");
            cmsDele.Items.AddRange(new ToolStripItem[] { tsmDele, tsmUp, tsmDown, tsmDelAll });
            dgwQuYu.ContextMenuStrip = cmsDele;
            btUp = C(panel3, new Button(), "上移", 5, 375, 75);
            btDown = C(panel3, new Button(), "下移", 90, 375, 75);
            PaneDS = C(tpDataSource, new Panel(), null, 300, 3, 475, 48);
            label1 = C(PaneDS, new Label(), "数据来源", 5, 15, 60);
            cbDataSource = L(PaneDS, 70, 12, 150);
            cbDataSource.Items.AddRange(new object[] { "固定文本", "标签对象字符串", "Excel", "ACCESS", "SQLSERVER", "日期", "序列" });
            tabDataSource = C(tpDataSource, new TabControl(), null, 300, 55, 475, 350);
            tabDataSource.Visible = false;
            tpScreen = C(tabDataSource, new TabPage(), "固定文本", 0, 0);
            tpCtrl = C(tabDataSource, new TabPage(), "标签对象字符串", 0, 0);
            tpExcel = C(tabDataSource, new TabPage(), "Excel", 0, 0);
            tpACCESS = C(tabDataSource, new TabPage(), "ACCESS", 0, 0);
            tpSQL = C(tabDataSource, new TabPage(), "SQLSERVER", 0, 0);
            tpDate = C(tabDataSource, new TabPage(), "日期", 0, 0);
            tpDgv = C(tabDataSource, new TabPage(), "序列", 0, 0);

            // 固定文本
            label22 = C(tpScreen, new Label(), "文本", 8, 12, 60);
            rtb0_Content = C(tpScreen, new TextBox(), null, 75, 10, 380, 60);
            rtb0_Content.Multiline = true;
            // 标签对象字符串
            label3 = C(tpCtrl, new Label(), "标签对象", 8, 12, 60);
            cb1_FormName = L(tpCtrl, 75, 10, 250);
            // Excel
            label12 = C(tpExcel, new Label(), "文件", 8, 12, 60);
            tb3_FilePath = C(tpExcel, new TextBox(), null, 75, 10, 300);
            btLiuL = C(tpExcel, new Button(), "浏览", 385, 8, 70);
            labSheetName = C(tpExcel, new Label(), "工作表", 8, 42, 60);
            tbSheetName = C(tpExcel, new TextBox(), null, 75, 40, 150);
            label5 = C(tpExcel, new Label(), "列名", 8, 72, 60);
            cb3_ColumnName = L(tpExcel, 75, 70, 200);
            label67 = C(tpExcel, new Label(), "标题行", 8, 102, 60);
            num3_RowIndex = N(tpExcel, 75, 100, 80, 0, 65535);
            label68 = C(tpExcel, new Label(), "列号", 170, 102, 40);
            num3_ColumnIndex = N(tpExcel, 215, 100, 80, 0, 255);
            label4 = C(tpExcel, new Label(), "最大行", 8, 132, 60);
            tbMaxExcelRow = C(tpExcel, new TextBox(), null, 75, 130, 80);
            // ACCESS
            label29 = C(tpACCESS, new Label(), "文件", 8, 12, 60);
            tbAccessFilePath = C(tpACCESS, new TextBox(), null, 75, 10, 300);
            btAccess = C(tpACCESS, new Button(), "浏览", 385, 8, 70);
            label30 = C(tpACCESS, new Label(), "密码", 8, 42, 60);
            tbAccMM = C(tpACCESS, new TextBox(), null, 75, 40, 150);
            label25 = C(tpACCESS, new Label(), "表名", 8, 72, 60);
            comAccessTab = L(tpACCESS, 75, 70, 200);
            label26 = C(tpACCESS, new Label(), "字段", 8, 102, 60);
            comAccessFiled = L(tpACCESS, 75, 100, 200);
            label27 = C(tpACCESS, new Label(), "最大行", 8, 132, 60);
            nud_Access_MaxRow = C(tpACCESS, new TextBox(), null, 75, 130, 80);
            label28 = C(tpACCESS, new Label(), "当前行", 170, 132, 50);
            nud_Access_CurRow = N(tpACCESS, 225, 130, 80, 0, 999999);
            // SQLSERVER：上部为服务器设置
            PaneSqlSet = C(tpSQL, new Panel(), null, 0, 0, 465, 95);
            label31 = C(PaneSqlSet, new Label(), "服务器", 8, 12, 60);
            txtBoxSQLIP = C(PaneSqlSet, new TextBox(), null, 75, 10, 140);
            label32 = C(PaneSqlSet, new Label(), "数据库", 230, 12, 60);
            txtBoxSQLDB = C(PaneSqlSet, new TextBox(), null, 295, 10, 140);
            label33 = C(PaneSqlSet, new Label(), "用户名", 8, 42, 60);
            txtBoxSQLUserName = C(PaneSqlSet, new TextBox(), null, 75, 40, 140);
            label34 = C(PaneSqlSet, new Label(), "密码", 230, 42, 60);
            txtBoxSQLPW = C(PaneSqlSet, new TextBox(), null, 295, 40, 140);
            btERPSave = C(PaneSqlSet, new Button(), "保存设置", 75, 68, 80);
            btRetSql = C(PaneSqlSet, new Button(), "刷新", 165, 68, 80);
            label14 = C(tpSQL, new Label(), "表名", 8, 102, 60);
            cb4_TableName = L(tpSQL, 75, 100, 200);
            label13 = C(tpSQL, new Label(), "列名", 8, 132, 60);
            cb4_ColumnName = L(tpSQL, 75, 130, 200);
            label23 = C(tpSQL, new Label(), "最大行", 8, 162, 60);
            tbSQLMax = C(tpSQL, new TextBox(), null, 75, 160, 80);
            label24 = C(tpSQL, new Label(), "当前行", 170, 162, 50);
            numericUpDown1 = N(tpSQL, 225, 160, 80, 0, 999999);
            btSQL = C(tpSQL, new Button(), "SQL", 75, 190, 80);
            // 日期
            label16 = C(tpDate, new Label(), "格式", 8, 12, 60);
            cb5_DateFormat = L(tpDate, 75, 10, 200);
            ckb5_DateSelf = C(tpDate, new CheckBox(), "指定日期", 8, 40, 80);
            dtp5_DateSelf = C(tpDate, new DateTimePicker(), null, 95, 40, 180);
            dtp5_DateSelf.Format = DateTimePickerFormat.Custom;
            dtp5_DateSelf.Enabled = false;
            label15 = C(tpDate, new Label(), "加天数", 8, 72, 60);
            cb5_DateAddCount = L(tpDate, 75, 70, 80);
            cb5_DateAddCount.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
            label62 = C(tpDate, new Label(), "日偏移", 8, 102, 60);
            NUCurDayPY = N(tpDate, 75, 100, 80, -9999, 9999);
            label63 = C(tpDate, new Label(), "天", 160, 102, 30);
            panel4 = C(tpDate, new Panel(), null, 0, 128, 465, 190);
            tabDateZDY = C(panel4, new TabControl(), null, 0, 0, 460, 185);
            tabDateZDY.Visible = false;
            tabYear = C(tabDateZDY, new TabPage(), "年", 0, 0);
            tabMon = C(tabDateZDY, new TabPage(), "月", 0, 0);
            tabDay = C(tabDateZDY, new TabPage(), "日", 0, 0);
            label52 = C(tabYear, new Label(), "年定义", 8, 12, 60);
            tbZDY_Year = C(tabYear, new TextBox(), null, 75, 10, 360);
            label53 = C(tabYear, new Label(), "已存", 8, 42, 60);
            comZDY_Year = C(tabYear, new ComboBox(), null, 75, 40, 360);
            btSaveYear = C(tabYear, new Button(), "保存", 75, 72, 75);
            btDel_Year = C(tabYear, new Button(), "删除", 160, 72, 75);
            label56 = C(tabMon, new Label(), "月定义", 8, 12, 60);
            tbZDY_Mon = C(tabMon, new TextBox(), null, 75, 10, 360);
            label54 = C(tabMon, new Label(), "已存", 8, 42, 60);
            comZDY_Mon = C(tabMon, new ComboBox(), null, 75, 40, 360);
            btSaveMon = C(tabMon, new Button(), "保存", 75, 72, 75);
            btDel_Mon = C(tabMon, new Button(), "删除", 160, 72, 75);
            label57 = C(tabDay, new Label(), "日定义", 8, 12, 60);
            tbZDY_Day = C(tabDay, new TextBox(), null, 75, 10, 360);
            label55 = C(tabDay, new Label(), "已存", 8, 42, 60);
            comZDY_Day = C(tabDay, new ComboBox(), null, 75, 40, 360);
            btSaveDay = C(tabDay, new Button(), "保存", 75, 72, 75);
            btDel_Day = C(tabDay, new Button(), "删除", 160, 72, 75);
            // 序列：起始值、位数、进制；下部为前缀/后缀条件
            panel2 = C(tpDgv, new Panel(), null, 0, 0, 465, 70);
            label38 = C(panel2, new Label(), "起始值", 8, 12, 60);
            tbSer = C(panel2, new TextBox(), null, 75, 10, 120);
            btSerOK = C(panel2, new Button(), "确定", 210, 8, 75);
            label39 = C(panel2, new Label(), "位数", 8, 42, 60);
            nuSer = N(panel2, 75, 40, 60, 1, 9);
            nuSer.Value = 4;
            comJinZhi = L(panel2, 145, 40, 80);
            comJinZhi.Items.AddRange(new object[] { "10进制", "2进制", "8进制", "16进制" });
            tbDataJinZhi = C(panel2, new TextBox(), null, 235, 40, 120);
            tbDataJinZhi.ReadOnly = true;
            PaneSerTiaoJian = C(tpDgv, new Panel(), null, 0, 72, 465, 245);
            label44 = C(PaneSerTiaoJian, new Label(), "前后缀对象", 8, 12, 70);
            comSerPDTar = L(PaneSerTiaoJian, 80, 10, 250);
            btAddSer = C(PaneSerTiaoJian, new Button(), "添加", 340, 8, 75);
            label45 = C(PaneSerTiaoJian, new Label(), "前后缀列表(勾选为前缀)", 8, 40, 200);
            dgwSerList = C(PaneSerTiaoJian, new DataGridView(), null, 8, 60, 450, 180);
            // 表格数据源（不在cbDataSource的来源中）
            panel1 = C(tpDgv, new Panel(), null, 0, 72, 465, 120);
            panel1.Visible = false;
            label7 = C(panel1, new Label(), "窗体", 8, 12, 60);
            cb2_FormName = L(panel1, 75, 10, 250);
            label6 = C(panel1, new Label(), "表格", 8, 42, 60);
            cb2_ControlName = L(panel1, 75, 40, 250);
            label8 = C(panel1, new Label(), "列名", 8, 72, 60);
            cb2_ColumnName = L(panel1, 75, 70, 250);
            label19 = C(panel1, new Label(), "行", 8, 100, 30);
            num2_RowIndex = N(panel1, 40, 98, 60, 0, 99999);
            label20 = C(panel1, new Label(), "列", 110, 100, 30);
            num2_ColumnIndex = N(panel1, 140, 98, 60, 0, 999);

            // 字体页
            groupBox2 = C(tpFont, new GroupBox(), "字体", 5, 5, 380, 135);
            label9 = C(groupBox2, new Label(), "字体", 8, 22, 60);
            cbFontFamily = C(groupBox2, new ComboBox(), null, 75, 20, 200);
            label10 = C(groupBox2, new Label(), "字形", 8, 50, 60);
            cbFontStyle = L(groupBox2, 75, 48, 200);
            cbFontStyle.Items.AddRange(new object[] { "Regular", "Bold", "Italic", "Strikeout", "Underline", "Bold | Italic" });
            label11 = C(groupBox2, new Label(), "字号", 8, 78, 60);
            cbFontSize = C(groupBox2, new ComboBox(), null, 75, 76, 80);
            cbFontSize.Items.AddRange(new object[] { "6", "8", "9", "10", "11", "12", "14", "16", "18", "20", "24", "28", "36", "48", "72" });
            label2 = C(groupBox2, new Label(), "颜色", 8, 106, 60);
            cbTextColor = C(groupBox2, new ComboBox(), null, 75, 104, 200);
            cbJuZhong = C(tpFont, new CheckBox(), "居中", 5, 145, 80);
            cbJuZhong.Visible = false;
            panel5 = C(tpFont, new Panel(), null, 5, 170, 380, 235);
            PaneHH = C(panel5, new Panel(), null, 0, 0, 380, 230);
            rbHuanHang1 = C(PaneHH, new RadioButton(), "按偏移换行", 5, 5, 120);
            rbHuanHang1.Checked = true;
            PaneHH1 = C(PaneHH, new Panel(), null, 20, 30, 350, 90);
            labHHPY = C(PaneHH1, new Label(), "换行偏移", 5, 7, 70);
            NUNewLinePY = N(PaneHH1, 80, 5, 80, -999, 999, 1);
            labZBZ = C(PaneHH1, new Label(), "边偏移", 5, 35, 70);
            NUBianPY = N(PaneHH1, 80, 33, 80, -999, 999, 1);
            labKDCZ = C(PaneHH1, new Label(), "宽度差", 5, 63, 70);
            NULabWidCha = N(PaneHH1, 80, 61, 80, -999, 999, 1);
            rbHuanHang2 = C(PaneHH, new RadioButton(), "按宽度换行", 5, 125, 120);
            PaneHH2 = C(PaneHH, new Panel(), null, 20, 150, 350, 70);
            PaneHH2.Enabled = false;
            label69 = C(PaneHH2, new Label(), "换行宽度", 5, 7, 70);
            numericUpDown2 = N(PaneHH2, 80, 5, 80, 0, 99999, 1);
            label70 = C(PaneHH2, new Label(), "(1/100英寸)", 165, 7, 90);
            cbTxtJuZhong = C(PaneHH2, new CheckBox(), "换行后居中", 5, 35, 120);
            PaneAng = C(tpFont, new Panel(), null, 390, 5, 380, 35);
            PaneAng.Visible = false;
            label43 = C(PaneAng, new Label(), "旋转角度", 5, 10, 60);
            comJiaoDu = C(PaneAng, new ComboBox(), null, 70, 7, 80);
            comJiaoDu.Items.AddRange(new object[] { "0", "90", "180", "270" });
            PaneJianGe = C(tpFont, new Panel(), null, 390, 45, 380, 65);
            label58 = C(PaneJianGe, new Label(), "字间距", 5, 10, 60);
            comBlankSpace = L(PaneJianGe, 70, 7, 80);
            for (int i = 0; i <= 10; i++) comBlankSpace.Items.Add(i.ToString());
            label59 = C(PaneJianGe, new Label(), "文本X偏移", 5, 38, 60);
            nu_bar_text_XPY = N(PaneJianGe, 70, 36, 80, -999, 999, 1);
            cbPri2 = C(tpFont, new CheckBox(), "打印两次", 390, 115, 100);
            cbFCF = C(tpFont, new CheckBox(), "防重复", 500, 115, 100);
            PaneLaShen = C(tpFont, new Panel(), null, 390, 145, 380, 65);
            PaneLaShen.Enabled = false;
            label60 = C(PaneLaShen, new Label(), "X倍率", 5, 10, 60);
            NUXBeiLv = N(PaneLaShen, 70, 7, 80, 0, 100, 2);
            NUXBeiLv.Value = 1;
            label66 = C(PaneLaShen, new Label(), "倍", 155, 10, 30);
            label61 = C(PaneLaShen, new Label(), "Y倍率", 5, 38, 60);
            NUYBeiLv = N(PaneLaShen, 70, 36, 80, 0, 100, 2);
            NUYBeiLv.Value = 1;
            label65 = C(PaneLaShen, new Label(), "倍", 155, 38, 30);

            // 位置页（单位1/100英寸）
            label18 = C(tpLocation, new Label(), "X", 8, 12, 30);
            numX = N(tpLocation, 40, 10, 100, -99999, 99999);
            label17 = C(tpLocation, new Label(), "Y", 8, 42, 30);
            numY = N(tpLocation, 40, 40, 100, -99999, 99999);
            label41 = C(tpLocation, new Label(), "1/100英寸", 145, 12, 80);
            label42 = C(tpLocation, new Label(), "1/100英寸", 145, 42, 80);
            label64 = C(tpLocation, new Label(), "1/100英寸 = ", 8, 72, 80);
            labValueMM = C(tpLocation, new Label(), "0.254mm", 90, 72, 80);
            btGetLastPar = C(tpLocation, new Button(), "上次位置", 40, 100, 100);

            // 对象页：名称、标题与保存标志
            GBTar = C(tabPage1, new GroupBox(), "对象", 5, 5, 380, 55);
            label21 = C(GBTar, new Label(), "名称", 8, 22, 60);
            tbName = C(GBTar, new TextBox(), null, 75, 20, 200);
            tbName.ReadOnly = true;
            lbName = C(tabPage1, new Label(), "标题用于打印保存配置与数据查询", 75, 70, 300);
            label37 = C(tabPage1, new Label(), "标题", 8, 97, 60);
            tbTitle = C(tabPage1, new TextBox(), null, 75, 95, 200);
            comTitleList = C(tabPage1, new ComboBox(), null, 75, 95, 200);
            comTitleList.Visible = false;
            btSaveTitle = C(tabPage1, new Button(), "保存标题", 285, 93, 90);
            cbSaveFlag = C(tabPage1, new CheckBox(), "保存数据", 75, 125, 100);
            cbBianJi = C(tabPage1, new CheckBox(), "可编辑", 185, 125, 100);
            cbJianTing = C(tabPage1, new CheckBox(), "监听", 75, 155, 100);
            cbJianTing.Visible = false;
            label40 = C(tabPage1, new Label(), "备注", 8, 187, 60);
            textBox1 = C(tabPage1, new TextBox(), null, 75, 185, 300);

            // 条码页
            lbBarcodeType = C(tpQRBar, new Label(), "条码类型", 8, 12, 60);
            cbBarcodeType = L(tpQRBar, 75, 10, 120);
            cbBarcodeType.Items.AddRange(new object[] { "QR", "CODE128", "EAN13", "PDF417", "DataMatrix" });
            ckbHasText = C(tpQRBar, new CheckBox(), "显示文本", 210, 10, 100);
            cbGS1 = C(tpQRBar, new CheckBox(), "GS1", 315, 10, 60);
            label36 = C(tpQRBar, new Label(), "宽", 8, 42, 60);
            nudWidth = N(tpQRBar, 75, 40, 80, 0, 99999);
            label35 = C(tpQRBar, new Label(), "高", 170, 42, 30);
            nudHeight = N(tpQRBar, 205, 40, 80, 0, 99999);
            label50 = C(tpQRBar, new Label(), "1/100英寸", 290, 42, 80);
            PaneErrorLevel = C(tpQRBar, new Panel(), null, 0, 68, 380, 30);
            label46 = C(PaneErrorLevel, new Label(), "纠错级别", 8, 7, 60);
            comErrorLevel = L(PaneErrorLevel, 75, 4, 80);
            comErrorLevel.Items.AddRange(new object[] { "L", "M", "Q", "H" });
            PaneSuoFBiLi = C(tpQRBar, new Panel(), null, 0, 100, 380, 30);
            label47 = C(PaneSuoFBiLi, new Label(), "缩放比例", 8, 7, 60);
            nuSuoFBiLi = N(PaneSuoFBiLi, 75, 4, 80, 0, 100, 2);
            label48 = C(tpQRBar, new Label(), "QR宽", 8, 137, 60);
            nudQRW = N(tpQRBar, 75, 135, 80, 0, 99999);
            label49 = C(tpQRBar, new Label(), "QR高", 170, 137, 30);
            nudQRH = N(tpQRBar, 205, 135, 80, 0, 99999);
            label51 = C(tpQRBar, new Label(), "1/100英寸", 290, 137, 80);
            btZiFuTS = C(tpQRBar, new Button(), "字符提示", 75, 165, 90);
            btZiFuTS.Visible = false;

            // 事件
            this.Load += TextLabelSetting_Load;
            btSave.Click += btSave_Click;
            btCancel.Click += btCancel_Click;
            dgwQuYu.CellClick += dgwQuYu_CellClick;
            tsmDele.Click += tsmDele_Click;
            tsmUp.Click += tsmUp_Click;
            tsmDown.Click += tsmDown_Click;
            tsmDelAll.Click += tsmDelAll_Click;
            btUp.Click += tsmUp_Click;
            btDown.Click += tsmDown_Click;
            cbDataSource.SelectedIndexChanged += cbDataSource_SelectedIndexChanged;
            rtb0_Content.TextChanged += rtb0_Content_TextChanged;
            cb1_FormName.SelectedIndexChanged += cb1_FormName_SelectedIndexChanged;
            btLiuL.Click += bt3_FilePath_Click;
            cb3_ColumnName.SelectedIndexChanged += cb3_ColumnName_SelectedIndexChanged;
            num3_RowIndex.KeyDown += num3_RowIndex_KeyDown;
            num3_ColumnIndex.KeyDown += num3_ColumnIndex_KeyDown;
            btAccess.Click += btAccess_Click;
            comAccessTab.SelectedIndexChanged += comAccessTab_SelectedIndexChanged;
            comAccessFiled.SelectedIndexChanged += comAccessFiled_SelectedIndexChanged;
            btERPSave.Click += btERPSave_Click;
            btRetSql.Click += btFresh_Click;
            cb4_TableName.SelectedIndexChanged += cb4_TableName_SelectedIndexChanged;
            cb4_ColumnName.SelectedIndexChanged += cb4_ColumnName_SelectedIndexChanged;
            cb5_DateFormat.SelectedIndexChanged += cb5_DateFormat_SelectedIndexChanged;
            cb5_DateAddCount.SelectedIndexChanged += cb5_DateAddCount_SelectedIndexChanged;
            ckb5_DateSelf.CheckedChanged += ckb5_DateSelf_CheckedChanged;
            dtp5_DateSelf.ValueChanged += dtp5_DateSelf_ValueChanged;
            NUCurDayPY.ValueChanged += NUCurDayPY_ValueChanged;
            comZDY_Year.TextChanged += comZDY_TextChanged;
            comZDY_Mon.TextChanged += comZDY_TextChanged;
            comZDY_Day.TextChanged += comZDY_TextChanged;
            btSaveYear.Click += btSaveYear_Click;
            btSaveMon.Click += btSaveMon_Click;
            btSaveDay.Click += btSaveDay_Click;
            btDel_Year.Click += btDel_ZDY_Click;
            btDel_Mon.Click += btDel_ZDY_Click;
            btDel_Day.Click += btDel_ZDY_Click;
            btSerOK.Click += btSerOK_Click;
            comJinZhi.SelectedIndexChanged += comJinZhi_SelectedIndexChanged;
            btAddSer.Click += btAddSer_Click;
            dgwSerList.CellContentClick += dgwSerList_CellContentClick;
            cb2_ControlName.SelectedIndexChanged += cb2_ControlName_SelectedIndexChanged;
            cb2_ColumnName.SelectedIndexChanged += cb2_ColumnName_SelectedIndexChanged;
            num2_RowIndex.KeyDown += num2_RowIndex_KeyDown;
            num2_ColumnIndex.KeyDown += num2_ColumnIndex_KeyDown;
            rbHuanHang1.Click += rbHuanHang2_Click;
            rbHuanHang2.Click += rbHuanHang2_Click;
            comTitleList.TextChanged += comTitleList_TextChanged;
            btSaveTitle.Click += btSaveTitle_Click;
            cbBarcodeType.SelectedIndexChanged += cbBarcodeType_SelectedIndexChanged;
        }
        #endregion

        /// <summary>
        /// components is only created inside InitializeComponent, so the null check covers a form
        /// disposed before that call; base.Dispose then releases the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
