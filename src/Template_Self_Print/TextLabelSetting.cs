using System.Windows.Forms;

namespace Template_Self_Print
{
    public partial class TextLabelSetting : Form
    {
        private TabControl tabText;
        private TabPage tpDataSource;
        private Panel PaneDS;
        private ComboBox cbDataSource;
        private Label label1;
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
        /// <summary>
        /// These two fields are public, unlike every other member here, so code outside the dialog
        /// can read or assign the barcode and text elements directly. Renaming or narrowing them
        /// changes what that outside code can reach.
        /// </summary>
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
        /// Despite its prefix, this is a plain TextBox, not a rich text box, so only its Text
        /// property is available.
        /// </summary>
        private TextBox rtb0_Content;
        private GroupBox groupBox3;
        private TextBox tbText;
        private Panel panel3;
        private GroupBox groupBox4;
        private DataGridView dgwQuYu;
        private Button btSQL;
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
        /// <summary>
        /// Despite its prefix, this is a TextBox and not a NumericUpDown. Its value arrives as free
        /// text with no enforced range, unlike nud_Access_CurRow, which is numeric.
        /// </summary>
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
        /// <summary>
        /// The SQL and Excel row limits (tbSQLMax and tbMaxExcelRow) are also TextBoxes, so any row
        /// count read from them is text until parsed.
        /// </summary>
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
        private NumericUpDown nuSer;
        private Label label39;
        private TextBox tbSer;
        /// <summary>
        /// These fields are named grid columns, so cells can be addressed by column object rather
        /// than by a position that would shift if columns were reordered.
        /// </summary>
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
        private NumericUpDown NUNewLinePY;
        private Label labHHPY;
        private Label labZBZ;
        private NumericUpDown NUBianPY;
        private NumericUpDown NUCurDayPY;
        private Label label62;
        private Label label63;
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
        private NumericUpDown NUXBeiLv;
        private NumericUpDown NUYBeiLv;
        private Label label61;
        private Label labSheetName;
        private Label label66;
        private Label label67;
        private Label label68;
        private CheckBox cbJianTing;
        private CheckBox cbGS1;
        private ComboBox comTitleList;
        private Label label65;
        private TextBox tbSheetName;
        private RadioButton rbHuanHang1;
        private Panel PaneHH1;
        private RadioButton rbHuanHang2;
        private Panel PaneHH;
        private Panel PaneHH2;
        private Label label69;
        private NumericUpDown numericUpDown2;
        private Label label70;
        private CheckBox cbTxtJuZhong;

        /// <summary>
        /// Dispose(true) comes from an explicit Dispose or Close call, and Dispose(false) comes
        /// from the finalizer. Only the first case may touch other managed objects, because during
        /// finalization those objects may already have been collected.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on the explicit path. The null check
            // covers a form whose designer code never created the container, so disposing such a
            // form does not throw.
            if (disposing && (components != null)) {
                // Disposing the container also disposes every component registered in it.
                // Non-control components do not belong to the Controls tree, so the base call does
                // not reach them.
                components.Dispose();
            }
            // The base call must always run, on both paths and after the container. It releases
            // the window handle and disposes the child controls declared above, so skipping it
            // leaks the handles of every tab, grid and input on this dialog.
            base.Dispose(disposing);
        }
    }
}
