namespace Template_Self_Print
{
    partial class DataSearch
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSearch));
            this.tb1 = new System.Windows.Forms.TextBox();
            this.tb2 = new System.Windows.Forms.TextBox();
            this.dtp1 = new System.Windows.Forms.DateTimePicker();
            this.dtp2 = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.tb3 = new System.Windows.Forms.TextBox();
            this.tb6 = new System.Windows.Forms.TextBox();
            this.tb5 = new System.Windows.Forms.TextBox();
            this.tb4 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cb6 = new System.Windows.Forms.CheckBox();
            this.cb5 = new System.Windows.Forms.CheckBox();
            this.cb4 = new System.Windows.Forms.CheckBox();
            this.cb3 = new System.Windows.Forms.CheckBox();
            this.cb2 = new System.Windows.Forms.CheckBox();
            this.cb1 = new System.Windows.Forms.CheckBox();
            this.dgwDataSource = new System.Windows.Forms.DataGridView();
            this.cbDT = new System.Windows.Forms.CheckBox();
            this.PanePass = new System.Windows.Forms.Panel();
            this.btExit = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.TxtPassPW = new System.Windows.Forms.TextBox();
            this.ButIn = new System.Windows.Forms.Button();
            this.lbWait2 = new System.Windows.Forms.Label();
            this.pbWait2 = new System.Windows.Forms.ProgressBar();
            this.btPri = new System.Windows.Forms.Button();
            this.btIn = new System.Windows.Forms.Button();
            this.btDel = new System.Windows.Forms.Button();
            this.btSea = new System.Windows.Forms.Button();
            this.btOutExcel = new System.Windows.Forms.Button();
            this.cbJYPri = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgwDataSource)).BeginInit();
            this.PanePass.SuspendLayout();
            this.SuspendLayout();
            // 
            // tb1
            // 
            this.tb1.Location = new System.Drawing.Point(93, 7);
            this.tb1.Name = "tb1";
            this.tb1.Size = new System.Drawing.Size(126, 21);
            this.tb1.TabIndex = 4;
            this.tb1.Visible = false;
            // 
            // tb2
            // 
            this.tb2.Location = new System.Drawing.Point(328, 7);
            this.tb2.Name = "tb2";
            this.tb2.Size = new System.Drawing.Size(126, 21);
            this.tb2.TabIndex = 9;
            this.tb2.Visible = false;
            // 
            // dtp1
            // 
            this.dtp1.Location = new System.Drawing.Point(105, 10);
            this.dtp1.Name = "dtp1";
            this.dtp1.Size = new System.Drawing.Size(109, 21);
            this.dtp1.TabIndex = 10;
            // 
            // dtp2
            // 
            this.dtp2.Location = new System.Drawing.Point(229, 10);
            this.dtp2.Name = "dtp2";
            this.dtp2.Size = new System.Drawing.Size(109, 21);
            this.dtp2.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(216, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "－";
            // 
            // tb3
            // 
            this.tb3.Location = new System.Drawing.Point(586, 7);
            this.tb3.Name = "tb3";
            this.tb3.Size = new System.Drawing.Size(126, 21);
            this.tb3.TabIndex = 14;
            this.tb3.Visible = false;
            // 
            // tb6
            // 
            this.tb6.Location = new System.Drawing.Point(586, 41);
            this.tb6.Name = "tb6";
            this.tb6.Size = new System.Drawing.Size(126, 21);
            this.tb6.TabIndex = 20;
            this.tb6.Visible = false;
            // 
            // tb5
            // 
            this.tb5.Location = new System.Drawing.Point(328, 41);
            this.tb5.Name = "tb5";
            this.tb5.Size = new System.Drawing.Size(126, 21);
            this.tb5.TabIndex = 18;
            this.tb5.Visible = false;
            // 
            // tb4
            // 
            this.tb4.Location = new System.Drawing.Point(93, 41);
            this.tb4.Name = "tb4";
            this.tb4.Size = new System.Drawing.Size(126, 21);
            this.tb4.TabIndex = 16;
            this.tb4.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cb6);
            this.panel1.Controls.Add(this.cb5);
            this.panel1.Controls.Add(this.cb4);
            this.panel1.Controls.Add(this.cb3);
            this.panel1.Controls.Add(this.cb2);
            this.panel1.Controls.Add(this.cb1);
            this.panel1.Controls.Add(this.tb1);
            this.panel1.Controls.Add(this.tb6);
            this.panel1.Controls.Add(this.tb2);
            this.panel1.Controls.Add(this.tb5);
            this.panel1.Controls.Add(this.tb3);
            this.panel1.Controls.Add(this.tb4);
            this.panel1.Location = new System.Drawing.Point(11, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(726, 77);
            this.panel1.TabIndex = 434;
            // 
            // cb6
            // 
            this.cb6.AutoSize = true;
            this.cb6.Location = new System.Drawing.Point(488, 43);
            this.cb6.Name = "cb6";
            this.cb6.Size = new System.Drawing.Size(78, 16);
            this.cb6.TabIndex = 26;
            this.cb6.Text = "checkBox1";
            this.cb6.UseVisualStyleBackColor = true;
            this.cb6.Visible = false;
            // 
            // cb5
            // 
            this.cb5.AutoSize = true;
            this.cb5.Location = new System.Drawing.Point(244, 43);
            this.cb5.Name = "cb5";
            this.cb5.Size = new System.Drawing.Size(78, 16);
            this.cb5.TabIndex = 25;
            this.cb5.Text = "checkBox1";
            this.cb5.UseVisualStyleBackColor = true;
            this.cb5.Visible = false;
            // 
            // cb4
            // 
            this.cb4.AutoSize = true;
            this.cb4.Location = new System.Drawing.Point(9, 43);
            this.cb4.Name = "cb4";
            this.cb4.Size = new System.Drawing.Size(78, 16);
            this.cb4.TabIndex = 24;
            this.cb4.Text = "checkBox1";
            this.cb4.UseVisualStyleBackColor = true;
            this.cb4.Visible = false;
            // 
            // cb3
            // 
            this.cb3.AutoSize = true;
            this.cb3.Location = new System.Drawing.Point(488, 9);
            this.cb3.Name = "cb3";
            this.cb3.Size = new System.Drawing.Size(78, 16);
            this.cb3.TabIndex = 23;
            this.cb3.Text = "checkBox1";
            this.cb3.UseVisualStyleBackColor = true;
            this.cb3.Visible = false;
            // 
            // cb2
            // 
            this.cb2.AutoSize = true;
            this.cb2.Location = new System.Drawing.Point(244, 9);
            this.cb2.Name = "cb2";
            this.cb2.Size = new System.Drawing.Size(78, 16);
            this.cb2.TabIndex = 22;
            this.cb2.Text = "checkBox1";
            this.cb2.UseVisualStyleBackColor = true;
            this.cb2.Visible = false;
            // 
            // cb1
            // 
            this.cb1.AutoSize = true;
            this.cb1.Location = new System.Drawing.Point(9, 9);
            this.cb1.Name = "cb1";
            this.cb1.Size = new System.Drawing.Size(78, 16);
            this.cb1.TabIndex = 21;
            this.cb1.Text = "checkBox1";
            this.cb1.UseVisualStyleBackColor = true;
            this.cb1.Visible = false;
            // 
            // dgwDataSource
            // 
            this.dgwDataSource.AllowUserToAddRows = false;
            this.dgwDataSource.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgwDataSource.BackgroundColor = System.Drawing.Color.White;
            this.dgwDataSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgwDataSource.Location = new System.Drawing.Point(12, 133);
            this.dgwDataSource.Name = "dgwDataSource";
            this.dgwDataSource.RowTemplate.Height = 23;
            this.dgwDataSource.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgwDataSource.Size = new System.Drawing.Size(726, 354);
            this.dgwDataSource.TabIndex = 435;
            // 
            // cbDT
            // 
            this.cbDT.AutoSize = true;
            this.cbDT.Checked = true;
            this.cbDT.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDT.Location = new System.Drawing.Point(21, 12);
            this.cbDT.Name = "cbDT";
            this.cbDT.Size = new System.Drawing.Size(72, 16);
            this.cbDT.TabIndex = 436;
            this.cbDT.Text = "打印时间";
            this.cbDT.UseVisualStyleBackColor = true;
            // 
            // PanePass
            // 
            this.PanePass.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.PanePass.Controls.Add(this.btExit);
            this.PanePass.Controls.Add(this.label2);
            this.PanePass.Controls.Add(this.TxtPassPW);
            this.PanePass.Controls.Add(this.ButIn);
            this.PanePass.Location = new System.Drawing.Point(2, 2);
            this.PanePass.Name = "PanePass";
            this.PanePass.Size = new System.Drawing.Size(27, 538);
            this.PanePass.TabIndex = 528;
            this.PanePass.Visible = false;
            // 
            // btExit
            // 
            this.btExit.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btExit.Location = new System.Drawing.Point(651, 508);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(85, 30);
            this.btExit.TabIndex = 276;
            this.btExit.Text = "返回";
            this.btExit.UseVisualStyleBackColor = true;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 15.75F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(116, 244);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 21);
            this.label2.TabIndex = 275;
            this.label2.Text = "输入密码：";
            // 
            // TxtPassPW
            // 
            this.TxtPassPW.Font = new System.Drawing.Font("SimSun", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TxtPassPW.ForeColor = System.Drawing.Color.Maroon;
            this.TxtPassPW.Location = new System.Drawing.Point(244, 240);
            this.TxtPassPW.Name = "TxtPassPW";
            this.TxtPassPW.PasswordChar = '*';
            this.TxtPassPW.Size = new System.Drawing.Size(186, 31);
            this.TxtPassPW.TabIndex = 207;
            this.TxtPassPW.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtPassPW_KeyDown);
            // 
            // ButIn
            // 
            this.ButIn.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ButIn.Location = new System.Drawing.Point(436, 240);
            this.ButIn.Name = "ButIn";
            this.ButIn.Size = new System.Drawing.Size(85, 30);
            this.ButIn.TabIndex = 85;
            this.ButIn.Text = "确定";
            this.ButIn.UseVisualStyleBackColor = true;
            this.ButIn.Click += new System.EventHandler(this.ButIn_Click);
            // 
            // lbWait2
            // 
            this.lbWait2.AutoSize = true;
            this.lbWait2.BackColor = System.Drawing.Color.Transparent;
            this.lbWait2.ForeColor = System.Drawing.Color.Red;
            this.lbWait2.Location = new System.Drawing.Point(307, 276);
            this.lbWait2.Name = "lbWait2";
            this.lbWait2.Size = new System.Drawing.Size(125, 12);
            this.lbWait2.TabIndex = 539;
            this.lbWait2.Text = "数据更新中，请稍候！";
            this.lbWait2.Visible = false;
            // 
            // pbWait2
            // 
            this.pbWait2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.pbWait2.Location = new System.Drawing.Point(201, 296);
            this.pbWait2.Name = "pbWait2";
            this.pbWait2.Size = new System.Drawing.Size(335, 26);
            this.pbWait2.TabIndex = 538;
            this.pbWait2.Visible = false;
            // 
            // btPri
            // 
            this.btPri.BackColor = System.Drawing.Color.White;
            this.btPri.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.btPri.ForeColor = System.Drawing.Color.Blue;
            this.btPri.Image = global::Template_Self_Print.Properties.Resources.dayin;
            this.btPri.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btPri.Location = new System.Drawing.Point(143, 490);
            this.btPri.Name = "btPri";
            this.btPri.Size = new System.Drawing.Size(138, 47);
            this.btPri.TabIndex = 541;
            this.btPri.Text = "    补打标签";
            this.btPri.UseVisualStyleBackColor = false;
            this.btPri.Visible = false;
            this.btPri.Click += new System.EventHandler(this.btPri_Click);
            // 
            // btIn
            // 
            this.btIn.BackColor = System.Drawing.Color.White;
            this.btIn.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.btIn.ForeColor = System.Drawing.Color.Blue;
            this.btIn.Image = ((System.Drawing.Image)(resources.GetObject("btIn.Image")));
            this.btIn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btIn.Location = new System.Drawing.Point(429, 493);
            this.btIn.Name = "btIn";
            this.btIn.Size = new System.Drawing.Size(138, 47);
            this.btIn.TabIndex = 540;
            this.btIn.Text = "    导入数据";
            this.btIn.UseVisualStyleBackColor = false;
            this.btIn.Click += new System.EventHandler(this.btIn_Click);
            // 
            // btDel
            // 
            this.btDel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btDel.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btDel.ForeColor = System.Drawing.Color.Red;
            this.btDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDel.Location = new System.Drawing.Point(11, 493);
            this.btDel.Name = "btDel";
            this.btDel.Size = new System.Drawing.Size(126, 43);
            this.btDel.TabIndex = 527;
            this.btDel.Text = "  删除数据";
            this.btDel.UseVisualStyleBackColor = false;
            this.btDel.Visible = false;
            this.btDel.Click += new System.EventHandler(this.btDel_Click);
            // 
            // btSea
            // 
            this.btSea.BackColor = System.Drawing.Color.White;
            this.btSea.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.btSea.ForeColor = System.Drawing.Color.Blue;
            this.btSea.Image = ((System.Drawing.Image)(resources.GetObject("btSea.Image")));
            this.btSea.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSea.Location = new System.Drawing.Point(635, 2);
            this.btSea.Name = "btSea";
            this.btSea.Size = new System.Drawing.Size(99, 45);
            this.btSea.TabIndex = 526;
            this.btSea.Text = "    检索";
            this.btSea.UseVisualStyleBackColor = false;
            this.btSea.Click += new System.EventHandler(this.btSea_Click);
            // 
            // btOutExcel
            // 
            this.btOutExcel.BackColor = System.Drawing.Color.White;
            this.btOutExcel.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.btOutExcel.ForeColor = System.Drawing.Color.Blue;
            this.btOutExcel.Image = ((System.Drawing.Image)(resources.GetObject("btOutExcel.Image")));
            this.btOutExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btOutExcel.Location = new System.Drawing.Point(599, 493);
            this.btOutExcel.Name = "btOutExcel";
            this.btOutExcel.Size = new System.Drawing.Size(138, 47);
            this.btOutExcel.TabIndex = 525;
            this.btOutExcel.Text = "    导出数据";
            this.btOutExcel.UseVisualStyleBackColor = false;
            this.btOutExcel.Click += new System.EventHandler(this.btOutExcel_Click);
            // 
            // cbJYPri
            // 
            this.cbJYPri.Checked = true;
            this.cbJYPri.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbJYPri.Font = new System.Drawing.Font("SimSun", 12F);
            this.cbJYPri.ForeColor = System.Drawing.Color.Red;
            this.cbJYPri.Location = new System.Drawing.Point(289, 495);
            this.cbJYPri.Name = "cbJYPri";
            this.cbJYPri.Size = new System.Drawing.Size(61, 41);
            this.cbJYPri.TabIndex = 542;
            this.cbJYPri.Text = "预览";
            this.cbJYPri.UseVisualStyleBackColor = true;
            this.cbJYPri.Visible = false;
            // 
            // DataSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 552);
            this.Controls.Add(this.cbJYPri);
            this.Controls.Add(this.PanePass);
            this.Controls.Add(this.btPri);
            this.Controls.Add(this.btIn);
            this.Controls.Add(this.lbWait2);
            this.Controls.Add(this.pbWait2);
            this.Controls.Add(this.btDel);
            this.Controls.Add(this.btSea);
            this.Controls.Add(this.btOutExcel);
            this.Controls.Add(this.cbDT);
            this.Controls.Add(this.dgwDataSource);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dtp2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtp1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据查询";
            this.Load += new System.EventHandler(this.DataSearch_Load);
            this.SizeChanged += new System.EventHandler(this.DataSearch_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgwDataSource)).EndInit();
            this.PanePass.ResumeLayout(false);
            this.PanePass.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox tb1;
        private System.Windows.Forms.TextBox tb2;
        private System.Windows.Forms.DateTimePicker dtp1;
        private System.Windows.Forms.DateTimePicker dtp2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tb3;
        private System.Windows.Forms.TextBox tb6;
        private System.Windows.Forms.TextBox tb5;
        private System.Windows.Forms.TextBox tb4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgwDataSource;
        private System.Windows.Forms.CheckBox cb1;
        private System.Windows.Forms.CheckBox cb2;
        private System.Windows.Forms.CheckBox cb3;
        private System.Windows.Forms.CheckBox cb6;
        private System.Windows.Forms.CheckBox cb5;
        private System.Windows.Forms.CheckBox cb4;
        private System.Windows.Forms.CheckBox cbDT;
        private System.Windows.Forms.Button btOutExcel;
        private System.Windows.Forms.Button btSea;
        private System.Windows.Forms.Button btDel;
        private System.Windows.Forms.Panel PanePass;
        private System.Windows.Forms.TextBox TxtPassPW;
        private System.Windows.Forms.Button ButIn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btExit;
        private System.Windows.Forms.Label lbWait2;
        private System.Windows.Forms.ProgressBar pbWait2;
        private System.Windows.Forms.Button btIn;
        private System.Windows.Forms.Button btPri;
        private System.Windows.Forms.CheckBox cbJYPri;
    }
}
