namespace Template_Self_Print
{
    partial class DataSaveSet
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSaveSet));
            this.dgwDataSource = new System.Windows.Forms.DataGridView();
            this.btUp = new System.Windows.Forms.Button();
            this.btDown = new System.Windows.Forms.Button();
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmHuanWei = new System.Windows.Forms.ToolStripMenuItem();
            this.dgwOrder = new System.Windows.Forms.DataGridView();
            this.btOK = new System.Windows.Forms.Button();
            this.btRight = new System.Windows.Forms.Button();
            this.btLeft = new System.Windows.Forms.Button();
            this.btShuaXin = new System.Windows.Forms.Button();
            this.pbWait2 = new System.Windows.Forms.ProgressBar();
            this.lbWait2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgwDataSource)).BeginInit();
            this.cms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgwOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // dgwDataSource
            // 
            this.dgwDataSource.AllowUserToAddRows = false;
            this.dgwDataSource.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgwDataSource.BackgroundColor = System.Drawing.Color.White;
            this.dgwDataSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgwDataSource.Location = new System.Drawing.Point(2, 3);
            this.dgwDataSource.Name = "dgwDataSource";
            this.dgwDataSource.RowTemplate.Height = 23;
            this.dgwDataSource.Size = new System.Drawing.Size(471, 592);
            this.dgwDataSource.TabIndex = 21;
            this.dgwDataSource.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgwDataSource_CellMouseClick);
            this.dgwDataSource.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgwDataSource_CellBeginEdit);
            this.dgwDataSource.DoubleClick += new System.EventHandler(this.dgwDataSource_DoubleClick);
            this.dgwDataSource.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgwDataSource_CellEndEdit);
            this.dgwDataSource.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgwDataSource_CellClick);
            // 
            // btUp
            // 
            this.btUp.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btUp.Location = new System.Drawing.Point(500, 351);
            this.btUp.Name = "btUp";
            this.btUp.Size = new System.Drawing.Size(71, 32);
            this.btUp.TabIndex = 22;
            this.btUp.Text = "上移";
            this.btUp.UseVisualStyleBackColor = false;
            this.btUp.Click += new System.EventHandler(this.btUp_Click);
            // 
            // btDown
            // 
            this.btDown.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btDown.Location = new System.Drawing.Point(500, 456);
            this.btDown.Name = "btDown";
            this.btDown.Size = new System.Drawing.Size(71, 32);
            this.btDown.TabIndex = 23;
            this.btDown.Text = "下移";
            this.btDown.UseVisualStyleBackColor = false;
            this.btDown.Click += new System.EventHandler(this.btDown_Click);
            // 
            // cms
            // 
            this.cms.Font = new System.Drawing.Font("Microsoft YaHei", 11F);
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.tsmHuanWei});
            this.cms.Name = "contextMenuStrip";
            this.cms.Size = new System.Drawing.Size(109, 28);
            // 
            // tsmHuanWei
            // 
            this.tsmHuanWei.Name = "tsmHuanWei";
            this.tsmHuanWei.Size = new System.Drawing.Size(108, 24);
            this.tsmHuanWei.Text = "换位";
            this.tsmHuanWei.Click += new System.EventHandler(this.tsmHuanWei_Click);
            // 
            // dgwOrder
            // 
            this.dgwOrder.AllowUserToAddRows = false;
            this.dgwOrder.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgwOrder.BackgroundColor = System.Drawing.Color.White;
            this.dgwOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgwOrder.Location = new System.Drawing.Point(599, 3);
            this.dgwOrder.Name = "dgwOrder";
            this.dgwOrder.RowTemplate.Height = 23;
            this.dgwOrder.Size = new System.Drawing.Size(424, 557);
            this.dgwOrder.TabIndex = 24;
            this.dgwOrder.DoubleClick += new System.EventHandler(this.dgwOrder_DoubleClick);
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btOK.ForeColor = System.Drawing.Color.Red;
            this.btOK.Location = new System.Drawing.Point(599, 563);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(71, 32);
            this.btOK.TabIndex = 25;
            this.btOK.Text = "重新排序";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btRight
            // 
            this.btRight.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btRight.Location = new System.Drawing.Point(500, 164);
            this.btRight.Name = "btRight";
            this.btRight.Size = new System.Drawing.Size(71, 32);
            this.btRight.TabIndex = 26;
            this.btRight.Text = "▶▶▶▶";
            this.btRight.UseVisualStyleBackColor = false;
            this.btRight.Click += new System.EventHandler(this.btRight_Click);
            // 
            // btLeft
            // 
            this.btLeft.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btLeft.Location = new System.Drawing.Point(500, 236);
            this.btLeft.Name = "btLeft";
            this.btLeft.Size = new System.Drawing.Size(71, 32);
            this.btLeft.TabIndex = 27;
            this.btLeft.Text = "◀◀◀◀";
            this.btLeft.UseVisualStyleBackColor = false;
            this.btLeft.Click += new System.EventHandler(this.btLeft_Click);
            // 
            // btShuaXin
            // 
            this.btShuaXin.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btShuaXin.ForeColor = System.Drawing.Color.Red;
            this.btShuaXin.Location = new System.Drawing.Point(500, 12);
            this.btShuaXin.Name = "btShuaXin";
            this.btShuaXin.Size = new System.Drawing.Size(71, 32);
            this.btShuaXin.TabIndex = 28;
            this.btShuaXin.Text = "重新刷新";
            this.btShuaXin.UseVisualStyleBackColor = false;
            this.btShuaXin.Click += new System.EventHandler(this.btShuaXin_Click);
            // 
            // pbWait2
            // 
            this.pbWait2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.pbWait2.Location = new System.Drawing.Point(676, 566);
            this.pbWait2.Name = "pbWait2";
            this.pbWait2.Size = new System.Drawing.Size(347, 26);
            this.pbWait2.TabIndex = 544;
            this.pbWait2.Visible = false;
            // 
            // lbWait2
            // 
            this.lbWait2.AutoSize = true;
            this.lbWait2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lbWait2.ForeColor = System.Drawing.Color.Red;
            this.lbWait2.Location = new System.Drawing.Point(782, 573);
            this.lbWait2.Name = "lbWait2";
            this.lbWait2.Size = new System.Drawing.Size(125, 12);
            this.lbWait2.TabIndex = 545;
            this.lbWait2.Text = "数据更新中，请稍候！";
            this.lbWait2.Visible = false;
            // 
            // DataSaveSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1025, 597);
            this.Controls.Add(this.lbWait2);
            this.Controls.Add(this.pbWait2);
            this.Controls.Add(this.btShuaXin);
            this.Controls.Add(this.btLeft);
            this.Controls.Add(this.btRight);
            this.Controls.Add(this.dgwOrder);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.dgwDataSource);
            this.Controls.Add(this.btUp);
            this.Controls.Add(this.btDown);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataSaveSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印保存配置";
            this.Load += new System.EventHandler(this.DataSaveSet_Load);
            this.SizeChanged += new System.EventHandler(this.DataSaveSet_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgwDataSource)).EndInit();
            this.cms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgwOrder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgwDataSource;
        private System.Windows.Forms.Button btUp;
        private System.Windows.Forms.Button btDown;
        private System.Windows.Forms.ContextMenuStrip cms;
        private System.Windows.Forms.ToolStripMenuItem tsmHuanWei;
        private System.Windows.Forms.DataGridView dgwOrder;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btRight;
        private System.Windows.Forms.Button btLeft;
        private System.Windows.Forms.Button btShuaXin;
        private System.Windows.Forms.ProgressBar pbWait2;
        private System.Windows.Forms.Label lbWait2;
    }
}
