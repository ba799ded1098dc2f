/*
 * Builds a fixed-size window with a search grid on the left, a detail grid with an entry panel on
 * the right, and a strip of filter checkboxes and text boxes that start hidden. The constructor
 * lays out the controls, then gives both grids their header and column-key lists, then labels and
 * shows the first KJNum filter checkbox and text box pairs.
 */
namespace Template_Self_Print {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Common; 

    public class QRGuiZe : Form {
        private Button btDelGZ;
        private Panel panel1;
        private Label label1;
        private TextBox tbGZName;
        private ComboBox comGZType;
        private NumericUpDown NU2;
        private Label label3;
        private Label label6;
        private TextBox tbDataFix;
        private NumericUpDown NU1;
        private Label label4;
        private Label label5;
        private Button btUpdGZ;
        private Button btAddGZ;
        private DataGridView dgwProMX;
        private Button btDel;
        private Button btSea;
        private DataGridView dgwDataSource;
        private Panel panel3;
        private TextBox tbPar6;
        private TextBox tbPar5;
        private TextBox tbPar4;
        private TextBox tbPar3;
        private TextBox tbPar2;
        private TextBox tbPar1;
        private ComboBox tbPar7;
        private DateTimePicker dtp1;
        private CheckBox cb12;
        private CheckBox cb11;
        private CheckBox cb10;
        private CheckBox cb9;
        private CheckBox cb8;
        private CheckBox cb7;
        private CheckBox cb6;
        private CheckBox cb5;
        private CheckBox cb4;
        private CheckBox cb3;
        private CheckBox cb2;
        private CheckBox cb1;
        private ComboBox tbPar11;
        private ComboBox comboBox1;
        private ComboBox tbPar10;
        private ComboBox tbPar9;
        private ComboBox tbPar8;
        private Button btIn;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Layout is suspended and the grids and numeric boxes enter BeginInit before any property
        /// is set, so nothing re-lays out until the matching ResumeLayout and EndInit calls at the
        /// end.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QRGuiZe));
            this.btDelGZ = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbGZName = new System.Windows.Forms.TextBox();
            this.comGZType = new System.Windows.Forms.ComboBox();
            this.NU2 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbDataFix = new System.Windows.Forms.TextBox();
            this.NU1 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btUpdGZ = new System.Windows.Forms.Button();
            this.btAddGZ = new System.Windows.Forms.Button();
            this.dgwProMX = new System.Windows.Forms.DataGridView();
            this.btDel = new System.Windows.Forms.Button();
            this.btSea = new System.Windows.Forms.Button();
            this.dgwDataSource = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbPar6 = new System.Windows.Forms.TextBox();
            this.tbPar5 = new System.Windows.Forms.TextBox();
            this.tbPar4 = new System.Windows.Forms.TextBox();
            this.tbPar3 = new System.Windows.Forms.TextBox();
            this.tbPar2 = new System.Windows.Forms.TextBox();
            this.tbPar1 = new System.Windows.Forms.TextBox();
            this.tbPar7 = new System.Windows.Forms.ComboBox();
            this.dtp1 = new System.Windows.Forms.DateTimePicker();
            this.cb12 = new System.Windows.Forms.CheckBox();
            this.cb11 = new System.Windows.Forms.CheckBox();
            this.cb10 = new System.Windows.Forms.CheckBox();
            this.cb9 = new System.Windows.Forms.CheckBox();
            this.cb8 = new System.Windows.Forms.CheckBox();
            this.cb7 = new System.Windows.Forms.CheckBox();
            this.cb6 = new System.Windows.Forms.CheckBox();
            this.cb5 = new System.Windows.Forms.CheckBox();
            this.cb4 = new System.Windows.Forms.CheckBox();
            this.cb3 = new System.Windows.Forms.CheckBox();
            this.cb2 = new System.Windows.Forms.CheckBox();
            this.cb1 = new System.Windows.Forms.CheckBox();
            this.tbPar11 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tbPar10 = new System.Windows.Forms.ComboBox();
            this.tbPar9 = new System.Windows.Forms.ComboBox();
            this.tbPar8 = new System.Windows.Forms.ComboBox();
            this.btIn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NU2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NU1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgwProMX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgwDataSource)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDelGZ
            // 
            this.btDelGZ.BackColor = System.Drawing.Color.White;
            this.btDelGZ.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.btDelGZ.ForeColor = System.Drawing.Color.Blue;
            this.btDelGZ.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDelGZ.Location = new System.Drawing.Point(942, 575);
            this.btDelGZ.Name = "btDelGZ";
            this.btDelGZ.Size = new System.Drawing.Size(66, 29);
            this.btDelGZ.TabIndex = 568;
            this.btDelGZ.Text = "删除";
            this.btDelGZ.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.tbGZName);
            this.panel1.Controls.Add(this.comGZType);
            this.panel1.Controls.Add(this.NU2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.tbDataFix);
            this.panel1.Controls.Add(this.NU1);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Location = new System.Drawing.Point(668, 471);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(340, 98);
            this.panel1.TabIndex = 567;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 547;
            this.label1.Text = "类型:";
            // 
            // tbGZName
            // 
            this.tbGZName.BackColor = System.Drawing.Color.White;
            this.tbGZName.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.tbGZName.Location = new System.Drawing.Point(200, 4);
            this.tbGZName.Name = "tbGZName";
            this.tbGZName.Size = new System.Drawing.Size(131, 26);
            this.tbGZName.TabIndex = 546;
            // 
            // comGZType
            // 
            this.comGZType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comGZType.FormattingEnabled = true;
            this.comGZType.Items.AddRange(new object[] {
            "固定位",
            "标准位",
            "序列值"});
            this.comGZType.Location = new System.Drawing.Point(65, 5);
            this.comGZType.Name = "comGZType";
            this.comGZType.Size = new System.Drawing.Size(72, 20);
            this.comGZType.TabIndex = 548;
            // 
            // NU2
            // 
            this.NU2.Location = new System.Drawing.Point(259, 67);
            this.NU2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NU2.Name = "NU2";
            this.NU2.Size = new System.Drawing.Size(72, 21);
            this.NU2.TabIndex = 555;
            this.NU2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(143, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 549;
            this.label3.Text = "名称:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(185, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 12);
            this.label6.TabIndex = 554;
            this.label6.Text = "终止位:";
            // 
            // tbDataFix
            // 
            this.tbDataFix.BackColor = System.Drawing.Color.White;
            this.tbDataFix.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.tbDataFix.Location = new System.Drawing.Point(65, 35);
            this.tbDataFix.Name = "tbDataFix";
            this.tbDataFix.Size = new System.Drawing.Size(266, 26);
            this.tbDataFix.TabIndex = 550;
            // 
            // NU1
            // 
            this.NU1.Location = new System.Drawing.Point(65, 67);
            this.NU1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.NU1.Name = "NU1";
            this.NU1.Size = new System.Drawing.Size(72, 21);
            this.NU1.TabIndex = 553;
            this.NU1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(3, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 551;
            this.label4.Text = "内容:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(2, 70);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 552;
            this.label5.Text = "起始位:";
            // 
            // btUpdGZ
            // 
            this.btUpdGZ.BackColor = System.Drawing.Color.White;
            this.btUpdGZ.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.btUpdGZ.ForeColor = System.Drawing.Color.Blue;
            this.btUpdGZ.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btUpdGZ.Location = new System.Drawing.Point(815, 575);
            this.btUpdGZ.Name = "btUpdGZ";
            this.btUpdGZ.Size = new System.Drawing.Size(66, 29);
            this.btUpdGZ.TabIndex = 566;
            this.btUpdGZ.Text = "修改";
            this.btUpdGZ.UseVisualStyleBackColor = false;
            // 
            // btAddGZ
            // 
            this.btAddGZ.BackColor = System.Drawing.Color.White;
            this.btAddGZ.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.btAddGZ.ForeColor = System.Drawing.Color.Blue;
            this.btAddGZ.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAddGZ.Location = new System.Drawing.Point(671, 575);
            this.btAddGZ.Name = "btAddGZ";
            this.btAddGZ.Size = new System.Drawing.Size(66, 29);
            this.btAddGZ.TabIndex = 565;
            this.btAddGZ.Text = "添加";
            this.btAddGZ.UseVisualStyleBackColor = false;
            // 
            // dgwProMX
            // 
            this.dgwProMX.AllowUserToAddRows = false;
            this.dgwProMX.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgwProMX.BackgroundColor = System.Drawing.Color.White;
            this.dgwProMX.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgwProMX.Location = new System.Drawing.Point(668, 151);
            this.dgwProMX.MultiSelect = false;
            this.dgwProMX.Name = "dgwProMX";
            this.dgwProMX.RowTemplate.Height = 23;
            this.dgwProMX.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgwProMX.Size = new System.Drawing.Size(340, 314);
            this.dgwProMX.TabIndex = 564;
            // 
            // btDel
            // 
            this.btDel.BackColor = System.Drawing.Color.White;
            this.btDel.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.btDel.ForeColor = System.Drawing.Color.Red;
            this.btDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDel.Location = new System.Drawing.Point(133, 105);
            this.btDel.Name = "btDel";
            this.btDel.Size = new System.Drawing.Size(99, 41);
            this.btDel.TabIndex = 563;
            this.btDel.Text = "    删除";
            this.btDel.UseVisualStyleBackColor = false;
            // 
            // btSea
            // 
            this.btSea.BackColor = System.Drawing.Color.White;
            this.btSea.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.btSea.ForeColor = System.Drawing.Color.Blue;
            this.btSea.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSea.Location = new System.Drawing.Point(12, 105);
            this.btSea.Name = "btSea";
            this.btSea.Size = new System.Drawing.Size(99, 41);
            this.btSea.TabIndex = 562;
            this.btSea.Text = "    检索";
            this.btSea.UseVisualStyleBackColor = false;
            // 
            // dgwDataSource
            // 
            this.dgwDataSource.AllowUserToAddRows = false;
            this.dgwDataSource.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgwDataSource.BackgroundColor = System.Drawing.Color.White;
            this.dgwDataSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgwDataSource.Location = new System.Drawing.Point(12, 151);
            this.dgwDataSource.MultiSelect = false;
            this.dgwDataSource.Name = "dgwDataSource";
            this.dgwDataSource.RowTemplate.Height = 23;
            this.dgwDataSource.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgwDataSource.Size = new System.Drawing.Size(650, 453);
            this.dgwDataSource.TabIndex = 561;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.tbPar6);
            this.panel3.Controls.Add(this.tbPar5);
            this.panel3.Controls.Add(this.tbPar4);
            this.panel3.Controls.Add(this.tbPar3);
            this.panel3.Controls.Add(this.tbPar2);
            this.panel3.Controls.Add(this.tbPar1);
            this.panel3.Controls.Add(this.tbPar7);
            this.panel3.Controls.Add(this.dtp1);
            this.panel3.Controls.Add(this.cb12);
            this.panel3.Controls.Add(this.cb11);
            this.panel3.Controls.Add(this.cb10);
            this.panel3.Controls.Add(this.cb9);
            this.panel3.Controls.Add(this.cb8);
            this.panel3.Controls.Add(this.cb7);
            this.panel3.Controls.Add(this.cb6);
            this.panel3.Controls.Add(this.cb5);
            this.panel3.Controls.Add(this.cb4);
            this.panel3.Controls.Add(this.cb3);
            this.panel3.Controls.Add(this.cb2);
            this.panel3.Controls.Add(this.cb1);
            this.panel3.Controls.Add(this.tbPar11);
            this.panel3.Controls.Add(this.comboBox1);
            this.panel3.Controls.Add(this.tbPar10);
            this.panel3.Controls.Add(this.tbPar9);
            this.panel3.Controls.Add(this.tbPar8);
            this.panel3.Location = new System.Drawing.Point(12, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(988, 86);
            this.panel3.TabIndex = 560;
            // 
            // tbPar6
            // 
            this.tbPar6.BackColor = System.Drawing.Color.White;
            this.tbPar6.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPar6.Location = new System.Drawing.Point(782, 49);
            this.tbPar6.Name = "tbPar6";
            this.tbPar6.Size = new System.Drawing.Size(190, 29);
            this.tbPar6.TabIndex = 442;
            this.tbPar6.Visible = false;
            // 
            // tbPar5
            // 
            this.tbPar5.BackColor = System.Drawing.Color.White;
            this.tbPar5.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPar5.Location = new System.Drawing.Point(455, 49);
            this.tbPar5.Name = "tbPar5";
            this.tbPar5.Size = new System.Drawing.Size(190, 29);
            this.tbPar5.TabIndex = 441;
            this.tbPar5.Visible = false;
            // 
            // tbPar4
            // 
            this.tbPar4.BackColor = System.Drawing.Color.White;
            this.tbPar4.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPar4.Location = new System.Drawing.Point(124, 49);
            this.tbPar4.Name = "tbPar4";
            this.tbPar4.Size = new System.Drawing.Size(190, 29);
            this.tbPar4.TabIndex = 440;
            this.tbPar4.Visible = false;
            // 
            // tbPar3
            // 
            this.tbPar3.BackColor = System.Drawing.Color.White;
            this.tbPar3.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPar3.Location = new System.Drawing.Point(782, 12);
            this.tbPar3.Name = "tbPar3";
            this.tbPar3.Size = new System.Drawing.Size(190, 29);
            this.tbPar3.TabIndex = 439;
            this.tbPar3.Visible = false;
            // 
            // tbPar2
            // 
            this.tbPar2.BackColor = System.Drawing.Color.White;
            this.tbPar2.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPar2.Location = new System.Drawing.Point(455, 12);
            this.tbPar2.Name = "tbPar2";
            this.tbPar2.Size = new System.Drawing.Size(190, 29);
            this.tbPar2.TabIndex = 438;
            this.tbPar2.Visible = false;
            // 
            // tbPar1
            // 
            this.tbPar1.BackColor = System.Drawing.Color.White;
            this.tbPar1.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPar1.Location = new System.Drawing.Point(124, 12);
            this.tbPar1.Name = "tbPar1";
            this.tbPar1.Size = new System.Drawing.Size(190, 29);
            this.tbPar1.TabIndex = 436;
            this.tbPar1.Visible = false;
            // 
            // tbPar7
            // 
            this.tbPar7.Font = new System.Drawing.Font("SimSun", 16F);
            this.tbPar7.ForeColor = System.Drawing.Color.White;
            this.tbPar7.FormattingEnabled = true;
            this.tbPar7.Location = new System.Drawing.Point(126, 84);
            this.tbPar7.Name = "tbPar7";
            this.tbPar7.Size = new System.Drawing.Size(111, 29);
            this.tbPar7.TabIndex = 274;
            this.tbPar7.Visible = false;
            // 
            // dtp1
            // 
            this.dtp1.Font = new System.Drawing.Font("SimSun", 15F);
            this.dtp1.Location = new System.Drawing.Point(455, 122);
            this.dtp1.Name = "dtp1";
            this.dtp1.Size = new System.Drawing.Size(194, 30);
            this.dtp1.TabIndex = 272;
            // 
            // cb12
            // 
            this.cb12.AutoSize = true;
            this.cb12.Location = new System.Drawing.Point(651, 127);
            this.cb12.Name = "cb12";
            this.cb12.Size = new System.Drawing.Size(78, 16);
            this.cb12.TabIndex = 270;
            this.cb12.Text = "checkBox1";
            this.cb12.UseVisualStyleBackColor = true;
            this.cb12.Visible = false;
            // 
            // cb11
            // 
            this.cb11.AutoSize = true;
            this.cb11.Location = new System.Drawing.Point(322, 127);
            this.cb11.Name = "cb11";
            this.cb11.Size = new System.Drawing.Size(78, 16);
            this.cb11.TabIndex = 269;
            this.cb11.Text = "checkBox1";
            this.cb11.UseVisualStyleBackColor = true;
            this.cb11.Visible = false;
            // 
            // cb10
            // 
            this.cb10.AutoSize = true;
            this.cb10.Location = new System.Drawing.Point(4, 127);
            this.cb10.Name = "cb10";
            this.cb10.Size = new System.Drawing.Size(78, 16);
            this.cb10.TabIndex = 268;
            this.cb10.Text = "checkBox1";
            this.cb10.UseVisualStyleBackColor = true;
            this.cb10.Visible = false;
            // 
            // cb9
            // 
            this.cb9.AutoSize = true;
            this.cb9.Location = new System.Drawing.Point(651, 90);
            this.cb9.Name = "cb9";
            this.cb9.Size = new System.Drawing.Size(78, 16);
            this.cb9.TabIndex = 267;
            this.cb9.Text = "checkBox1";
            this.cb9.UseVisualStyleBackColor = true;
            this.cb9.Visible = false;
            // 
            // cb8
            // 
            this.cb8.AutoSize = true;
            this.cb8.Location = new System.Drawing.Point(322, 90);
            this.cb8.Name = "cb8";
            this.cb8.Size = new System.Drawing.Size(78, 16);
            this.cb8.TabIndex = 266;
            this.cb8.Text = "checkBox1";
            this.cb8.UseVisualStyleBackColor = true;
            this.cb8.Visible = false;
            // 
            // cb7
            // 
            this.cb7.AutoSize = true;
            this.cb7.Location = new System.Drawing.Point(4, 90);
            this.cb7.Name = "cb7";
            this.cb7.Size = new System.Drawing.Size(78, 16);
            this.cb7.TabIndex = 265;
            this.cb7.Text = "checkBox1";
            this.cb7.UseVisualStyleBackColor = true;
            this.cb7.Visible = false;
            // 
            // cb6
            // 
            this.cb6.AutoSize = true;
            this.cb6.Location = new System.Drawing.Point(651, 53);
            this.cb6.Name = "cb6";
            this.cb6.Size = new System.Drawing.Size(78, 16);
            this.cb6.TabIndex = 264;
            this.cb6.Text = "checkBox1";
            this.cb6.UseVisualStyleBackColor = true;
            this.cb6.Visible = false;
            // 
            // cb5
            // 
            this.cb5.AutoSize = true;
            this.cb5.Location = new System.Drawing.Point(322, 53);
            this.cb5.Name = "cb5";
            this.cb5.Size = new System.Drawing.Size(78, 16);
            this.cb5.TabIndex = 263;
            this.cb5.Text = "checkBox1";
            this.cb5.UseVisualStyleBackColor = true;
            this.cb5.Visible = false;
            // 
            // cb4
            // 
            this.cb4.AutoSize = true;
            this.cb4.Location = new System.Drawing.Point(4, 53);
            this.cb4.Name = "cb4";
            this.cb4.Size = new System.Drawing.Size(78, 16);
            this.cb4.TabIndex = 262;
            this.cb4.Text = "checkBox1";
            this.cb4.UseVisualStyleBackColor = true;
            this.cb4.Visible = false;
            // 
            // cb3
            // 
            this.cb3.AutoSize = true;
            this.cb3.Location = new System.Drawing.Point(651, 16);
            this.cb3.Name = "cb3";
            this.cb3.Size = new System.Drawing.Size(78, 16);
            this.cb3.TabIndex = 261;
            this.cb3.Text = "checkBox1";
            this.cb3.UseVisualStyleBackColor = true;
            this.cb3.Visible = false;
            // 
            // cb2
            // 
            this.cb2.AutoSize = true;
            this.cb2.Location = new System.Drawing.Point(322, 16);
            this.cb2.Name = "cb2";
            this.cb2.Size = new System.Drawing.Size(78, 16);
            this.cb2.TabIndex = 260;
            this.cb2.Text = "checkBox1";
            this.cb2.UseVisualStyleBackColor = true;
            this.cb2.Visible = false;
            // 
            // cb1
            // 
            this.cb1.AutoSize = true;
            this.cb1.Location = new System.Drawing.Point(3, 16);
            this.cb1.Name = "cb1";
            this.cb1.Size = new System.Drawing.Size(78, 16);
            this.cb1.TabIndex = 259;
            this.cb1.Text = "checkBox1";
            this.cb1.UseVisualStyleBackColor = true;
            this.cb1.Visible = false;
            // 
            // tbPar11
            // 
            this.tbPar11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.tbPar11.Font = new System.Drawing.Font("SimSun", 16F);
            this.tbPar11.FormattingEnabled = true;
            this.tbPar11.Location = new System.Drawing.Point(455, 121);
            this.tbPar11.Name = "tbPar11";
            this.tbPar11.Size = new System.Drawing.Size(190, 31);
            this.tbPar11.TabIndex = 258;
            this.tbPar11.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBox1.Font = new System.Drawing.Font("SimSun", 16F);
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(782, 121);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(190, 28);
            this.comboBox1.TabIndex = 257;
            this.comboBox1.Visible = false;
            // 
            // tbPar10
            // 
            this.tbPar10.Font = new System.Drawing.Font("SimSun", 16F);
            this.tbPar10.FormattingEnabled = true;
            this.tbPar10.Location = new System.Drawing.Point(126, 121);
            this.tbPar10.Name = "tbPar10";
            this.tbPar10.Size = new System.Drawing.Size(190, 29);
            this.tbPar10.TabIndex = 253;
            this.tbPar10.Visible = false;
            // 
            // tbPar9
            // 
            this.tbPar9.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbPar9.FormattingEnabled = true;
            this.tbPar9.Location = new System.Drawing.Point(782, 84);
            this.tbPar9.Name = "tbPar9";
            this.tbPar9.Size = new System.Drawing.Size(190, 27);
            this.tbPar9.TabIndex = 252;
            this.tbPar9.Visible = false;
            // 
            // tbPar8
            // 
            this.tbPar8.Font = new System.Drawing.Font("SimSun", 16F);
            this.tbPar8.FormattingEnabled = true;
            this.tbPar8.Location = new System.Drawing.Point(455, 84);
            this.tbPar8.Name = "tbPar8";
            this.tbPar8.Size = new System.Drawing.Size(190, 29);
            this.tbPar8.TabIndex = 249;
            this.tbPar8.Visible = false;
            // 
            // btIn
            // 
            this.btIn.BackColor = System.Drawing.Color.White;
            this.btIn.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
            this.btIn.ForeColor = System.Drawing.Color.Blue;
            this.btIn.Image = ((System.Drawing.Image)(resources.GetObject("btIn.Image")));
            this.btIn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btIn.Location = new System.Drawing.Point(524, 103);
            this.btIn.Name = "btIn";
            this.btIn.Size = new System.Drawing.Size(138, 47);
            this.btIn.TabIndex = 569;
            this.btIn.Text = "    导入产品";
            this.btIn.UseVisualStyleBackColor = false;
            // 
            // QRGuiZe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 614);
            this.Controls.Add(this.btIn);
            this.Controls.Add(this.btDelGZ);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btUpdGZ);
            this.Controls.Add(this.btAddGZ);
            this.Controls.Add(this.dgwProMX);
            this.Controls.Add(this.btDel);
            this.Controls.Add(this.btSea);
            this.Controls.Add(this.dgwDataSource);
            this.Controls.Add(this.panel3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "QRGuiZe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QRGuiZe";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NU2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NU1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgwProMX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgwDataSource)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Number of filter pairs shown. With 4, cb1 to cb4 and tbPar1 to tbPar4 become visible,
        /// and the rest keep Visible = false from the layout code.
        /// </summary>
        private int KJNum = 4; 
        public QRGuiZe() {
            InitializeComponent();
            // Captions and column keys pair up by position, so both lists need the same count: 14
            // here, and 8 for the detail grid below.
            string HeadStr = "序号,模板名称,客户名称,客户料号,产品名称,产品型号,包装规格,保质期,储存条件,备注,重复判定,长度判定,长度,ID_ID";
            string ColValue = "No,F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12,ID";
            Common.PubFun.DGWHeadStr(dgwDataSource, ColValue, HeadStr, false);
            HeadStr = "序号,类型,名称,内容,起始位,终止位,ID_MXID,ID_ID";
            ColValue = "No,F1,F2,F3,F4,F5,L1,ID";
            Common.PubFun.DGWHeadStr(dgwProMX, ColValue, HeadStr, false);
            CheckBox[] CheKJ = GetCheKJ(KJNum);
            TextBox[] TBKJ = GetTBKJ(KJNum);
            //设置checkbox 可见
            string StrKJName = "模板名称:,产品型号:,产品名称:,客户名称:";
            // Both arrays are indexed by the caption count, so there must be no more captions than
            // KJNum.
            string[] StrSplitName = StrKJName.Split(',');
            for (int i = 0; i < StrSplitName.Length; i++) {
                CheKJ[i].Text = StrSplitName[i];
                if (CheKJ[i] != null) CheKJ[i].Visible = true; if (TBKJ[i] != null)
                    TBKJ[i].Visible = true;
            }
        }
        /// <summary>
        /// Slots are filled by testing the KJNum field, not the argument. With KJNum = 4 the array
        /// holds cb1, cb2, cb3 and cb4.
        /// </summary>
        private CheckBox[] GetCheKJ(int KJNumZC) {
            CheckBox[] Che = new CheckBox[KJNumZC];
            Che[0] = cb1; if (KJNum >= 2) Che[1] = cb2; if (KJNum >= 3) Che[2] = cb3; 
            if (KJNum >= 4) Che[3] = cb4; if (KJNum >= 5) Che[4] = cb5; 
            return Che;
        }
        private TextBox[] GetTBKJ(int KJNumZC) {
            TextBox[] TB = new TextBox[KJNumZC];
            TB[0] = tbPar1;
            if (KJNum >= 2) TB[1] = tbPar2; if (KJNum >= 3) TB[2] = tbPar3; 
            if (KJNum >= 4) TB[3] = tbPar4; if (KJNum >= 5) TB[4] = tbPar5; 
            return TB;
        }
    }
}
