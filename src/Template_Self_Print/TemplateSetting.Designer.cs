namespace Template_Self_Print
{
    partial class TemplateSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.tsmText = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBarcode = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRec = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTable = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDataSaveSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDataSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmQRGuiZe = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelLab = new System.Windows.Forms.Panel();
            this.msMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmText,
            this.tsmBarcode,
            this.tsmRec,
            this.tsmTable,
            this.tsmSave,
            this.tsmPreview,
            this.tsmPrint,
            this.tsmDataSaveSet,
            this.tsmDataSearch,
            this.tsmQRGuiZe});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(784, 24);
            this.msMain.TabIndex = 0;
            // 
            // tsmText
            // 
            this.tsmText.Name = "tsmText";
            this.tsmText.Text = "文本";
            this.tsmText.Click += new System.EventHandler(this.tsmMake_Click);
            // 
            // tsmBarcode
            // 
            this.tsmBarcode.Name = "tsmBarcode";
            this.tsmBarcode.Text = "条码";
            this.tsmBarcode.Click += new System.EventHandler(this.tsmMake_Click);
            // 
            // tsmRec
            // 
            this.tsmRec.Name = "tsmRec";
            this.tsmRec.Text = "矩形";
            this.tsmRec.Click += new System.EventHandler(this.tsmMake_Click);
            // 
            // tsmTable
            // 
            this.tsmTable.Name = "tsmTable";
            this.tsmTable.Text = "表格";
            this.tsmTable.Click += new System.EventHandler(this.tsmMake_Click);
            // 
            // tsmSave
            // 
            this.tsmSave.Name = "tsmSave";
            this.tsmSave.Text = "保存";
            this.tsmSave.Click += new System.EventHandler(this.tsmSave_Click);
            // 
            // tsmPreview
            // 
            this.tsmPreview.Name = "tsmPreview";
            this.tsmPreview.Text = "打印预览";
            this.tsmPreview.Click += new System.EventHandler(this.tsmPreview_Click);
            // 
            // tsmPrint
            // 
            this.tsmPrint.Name = "tsmPrint";
            this.tsmPrint.Text = "打印";
            this.tsmPrint.Click += new System.EventHandler(this.tsmPreview_Click);
            // 
            // tsmDataSaveSet
            // 
            this.tsmDataSaveSet.Name = "tsmDataSaveSet";
            this.tsmDataSaveSet.Text = "打印保存配置";
            this.tsmDataSaveSet.Click += new System.EventHandler(this.tsmDataSaveSet_Click);
            // 
            // tsmDataSearch
            // 
            this.tsmDataSearch.Name = "tsmDataSearch";
            this.tsmDataSearch.Text = "数据查询";
            this.tsmDataSearch.Click += new System.EventHandler(this.tsmDataSearch_Click);
            // 
            // tsmQRGuiZe
            // 
            this.tsmQRGuiZe.Name = "tsmQRGuiZe";
            this.tsmQRGuiZe.Text = "二维码规则";
            this.tsmQRGuiZe.Click += new System.EventHandler(this.tsmQRGuiZe_Click);
            // 
            // PanelLab
            // 
            this.PanelLab.BackColor = System.Drawing.Color.White;
            this.PanelLab.Location = new System.Drawing.Point(30, 54);
            this.PanelLab.Name = "PanelLab";
            this.PanelLab.Size = new System.Drawing.Size(315, 236);
            this.PanelLab.TabIndex = 1;
            this.PanelLab.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PanelLab_MouseClick);
            // 
            // TemplateSetting
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.PanelLab);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "TemplateSetting";
            this.Text = "标签模板设计";
            this.Load += new System.EventHandler(this.TemplateSetting_Load);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem tsmText;
        private System.Windows.Forms.ToolStripMenuItem tsmBarcode;
        private System.Windows.Forms.ToolStripMenuItem tsmRec;
        private System.Windows.Forms.ToolStripMenuItem tsmTable;
        private System.Windows.Forms.ToolStripMenuItem tsmSave;
        private System.Windows.Forms.ToolStripMenuItem tsmPreview;
        private System.Windows.Forms.ToolStripMenuItem tsmPrint;
        private System.Windows.Forms.ToolStripMenuItem tsmDataSaveSet;
        private System.Windows.Forms.ToolStripMenuItem tsmDataSearch;
        private System.Windows.Forms.ToolStripMenuItem tsmQRGuiZe;
        /// <summary>
        /// 标签面板：一个像素为一个打印单位(1/100英寸)，大小在Load中按LabWid、LabHei设定
        /// </summary>
        private System.Windows.Forms.Panel PanelLab;
    }
}
