/*
 * The label template designer. It loads the template stored for ModID onto PanelLab and adds text,
 * barcode, rectangle or table objects when a menu item is chosen and the panel is then clicked. It
 * opens TextLabelSetting for texts and barcodes and saves the panel back as one LabInf string.
 * Loading and RetLabInf use the same field positions, so they must change together. New texts and
 * barcodes also get a Target row, and names come from per-kind counters checked against both the
 * panel and Target. Preview and print use the saved template, not the unsaved panel.
 */
namespace Template_Self_Print
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class TemplateSetting : Form
    {
        #region 字段
        /// <summary>
        /// 按下鼠标时指针在对象内的位置：p供移动用，p1供改变大小用(每步后更新)
        /// </summary>
        private Point p, p1;
        /// <summary>
        /// 松开鼠标移动时判定的区域，按下左键拖动时按它移动或改变大小
        /// </summary>
        private EnumMousePointPosition m_MousePointPosition;
        /// <summary>
        /// 选中框：放在选中对象之后、四周各多出2像素的面板；移动、改变大小时隐藏
        /// </summary>
        private Panel fc;
        /// <summary>
        /// 边、角区域的宽度(像素)
        /// </summary>
        private const int Band = 5;
        #endregion

        public TemplateSetting()
        {
            InitializeComponent();
        }

        #region 打开窗体：显示保存的模板
        private void TemplateSetting_Load(object sender, EventArgs e)
        {
            // When no template exists for ModID, the panel stays empty and takes the size already
            // held in LabWid and LabHei.
            DataTable dt = Common.PubFun.GetDataPar("select LabInf from ModInf where ID=@p0", Common.PubFun.CurDBType, Common.PubFun.ModID);
            if (dt.Rows.Count > 0)
            {
                // Splitting on StrFenGe and then trimming also drops the "\r\n" that RetLabInf
                // puts before each separator.
                string[] LabelLines = Common.PubFun.RetPriLabInf(dt.Rows[0]["LabInf"].ToString().Split(new string[] { Common.PubFun.StrFenGe }, StringSplitOptions.None));
                List<MyControls.BarcodePB> BarList = new List<MyControls.BarcodePB>();
                foreach (string line in LabelLines)
                {
                    // A line with fewer fields than its kind reads makes an index throw and ends
                    // the load.
                    string[] a = line.Split(new string[] { Common.PubFun.LabParFGNow }, StringSplitOptions.None);
                    if (a[0] == "size")
                    {
                        // RetLabInf writes these back rounded to whole numbers.
                        Common.PubFun.LabWid = Convert.ToSingle(a[1]);
                        Common.PubFun.LabHei = Convert.ToSingle(a[2]);
                    }
                    else if (a[0] == "text")
                    {
                        MyControls.TextLabel lab = NewTextLabel(a[2]);
                        lab.DSType = (Common.DataSourceType)Enum.Parse(typeof(Common.DataSourceType), a[3]);
                        lab.FontColor = a[4];
                        lab.ForeColor = Color.FromName(a[4]);
                        // A single & is doubled so the Label shows it instead of treating it as a
                        // mnemonic; RetLabInf undoes this when saving.
                        lab.Text = a[5].Replace("&", "&&");
                        lab.Location = new Point(Convert.ToInt32(a[6]), Convert.ToInt32(a[7]));
                        // Field 9 is scaled by WheelMultiple for display, and RetLabInf divides it
                        // back and rounds it. Fields 10 to 13 are not read.
                        lab.Font = Common.PubFun.CreateFont(a[8], (float)(Convert.ToSingle(a[9]) * WheelMultiple), a[14]);
                        lab.FontStyle = a[14];
                        // Only "1" means visible; any other value loads as INVISIABLE.
                        lab.PTType = a[15] == "1" ? Common.PrintType.VISIABLE : Common.PrintType.INVISIABLE;
                        lab.XuanZhuanAng = Convert.ToSingle(a[16]);
                        lab.PrintTwo = Convert.ToByte(a[17]);
                        lab.TitleName = a[18];
                        lab.BlankSpace = Convert.ToInt32(a[19]);
                        lab.BarcodeLocationX = Convert.ToInt32(a[20]);
                        lab.BarcodeWidth = Convert.ToInt32(a[21]);
                        lab.BarcodeOffX = Convert.ToInt32(a[22]);
                        lab.Barcode_Text_OffX = Convert.ToSingle(a[23]);
                        lab.JuZhongFlag = Convert.ToBoolean(a[24]);
                        lab.NewLine_PY = Convert.ToSingle(a[25]);
                        lab.BianPY = Convert.ToSingle(a[26]);
                        lab.LabWidCha = Convert.ToSingle(a[27]);
                        lab.FangChongFuFlag = Convert.ToBoolean(a[28]);
                        lab.LabBeiLv_XLS = Convert.ToSingle(a[29]);
                        lab.LabBeiLv_YLS = Convert.ToSingle(a[30]);
                        // 条码的说明文字(名称含barcode)由条码双击设置，同打印时的第一遍文本跳过它们
                        if (!a[2].Contains("barcode")) lab.DoubleClick += new EventHandler(Text_DoubleClick);
                    }
                    else if (a[0] == "barcode")
                    {
                        // 内容中有逗号时多出的字段并回第6个字段，其后各字段依次后移n个
                        int n = a.Length - 20;
                        MyControls.BarcodePB bar = NewBarcode(a[1]);
                        bar.DSType = (Common.DataSourceType)Enum.Parse(typeof(Common.DataSourceType), a[2]);
                        bar.BT = (Common.BarcodeType)Enum.Parse(typeof(Common.BarcodeType), a[4]);
                        bar.HasText = Convert.ToBoolean(a[5]);
                        // With 20 fields n is 0 and the content is field 6 alone. With 21 fields n
                        // is 1, fields 6 and 7 are rejoined with a comma, and every later index
                        // moves up by one.
                        bar.BarcodeText = string.Join(",", a, 6, n + 1);
                        bar.Location = new Point(Convert.ToInt32(a[7 + n]), Convert.ToInt32(a[8 + n]));
                        // The stored size leaves out the QRWid margin on each side. It is added
                        // back here and taken off again in RetLabInf. Example: stored 100 with
                        // QRWid 4 gives Wid 108.
                        bar.Wid = Convert.ToInt32(a[9 + n]) + Common.PubFun.QRWid * 2;
                        bar.Hig = Convert.ToInt32(a[10 + n]) + Common.PubFun.QRWid * 2;
                        bar.ErrorLevel = Convert.ToByte(a[11 + n]);
                        bar.FontName = a[12 + n];
                        bar.FontSize = Convert.ToSingle(a[13 + n]);
                        bar.FontStyle = a[14 + n];
                        bar.FontColor = a[15 + n];
                        bar.SuoFBiLi = Convert.ToSingle(a[16 + n]);
                        bar.TitleName = a[17 + n];
                        bar.FangChongFuFlag = Convert.ToBoolean(a[18 + n]);
                        bar.GS1Flag = Convert.ToBoolean(a[19 + n]);
                        // SetBarImage needs the type, content, Wid, Hig and scale, so it runs only
                        // after all of them are set.
                        SetBarImage(bar);
                        BarList.Add(bar);
                    }
                    else if (a[0] == "rect")
                    {
                        // Rectangle and table names are not read from the line; new ones are made
                        // at each load.
                        NewRec(new Rectangle(Convert.ToInt32(a[1]), Convert.ToInt32(a[2]), Convert.ToInt32(a[3]), Convert.ToInt32(a[4]))).Name = NewName("rect", ref RecCount);
                    }
                    else if (a[0] == "table")
                    {
                        NewTable(new Rectangle(Convert.ToInt32(a[1]), Convert.ToInt32(a[2]), Convert.ToInt32(a[3]), Convert.ToInt32(a[4]))).Name = NewName("table", ref TableCount);
                    }
                }
                // 说明文字是模板中的文本行，读完后再接到条码上
                foreach (MyControls.BarcodePB bar in BarList)
                {
                    // Needs a text line named "text" followed by the barcode's name in the same
                    // template.
                    bar.Ctrl = PanelLab.Controls["text" + bar.Name];
                    // The caption stays on the panel but is hidden when HasText is false.
                    bar.Ctrl.Visible = bar.HasText;
                }
            }
            // 一个像素为一个打印单位(1/100英寸)
            PanelLab.Size = new Size(Convert.ToInt32(Common.PubFun.LabWid / Common.PubFun.XSToMM * 100), Convert.ToInt32(Common.PubFun.LabHei / Common.PubFun.XSToMM * 100));
        }
        #endregion

        #region 新建对象
        private void tsmMake_Click(object sender, EventArgs e)
        {
            // 下一次单击标签面板时在该处新建所选对象
            MakeText = sender == tsmText;
            MakeBarcode = sender == tsmBarcode;
            MakeRec = sender == tsmRec;
            MakeTable = sender == tsmTable;
        }

        private void PanelLab_MouseClick(object sender, MouseEventArgs e)
        {
            if (MakeText)
            {
                // A new label shows its own name as text and is raised above the other controls.
                MyControls.TextLabel lab = NewTextLabel(NewName("text", ref TextCount));
                lab.Text = lab.Name;
                lab.Location = e.Location;
                lab.DoubleClick += new EventHandler(Text_DoubleClick);
                lab.BringToFront();
                AddTarget(lab.Name);
            }
            else if (MakeBarcode)
            {
                MyControls.BarcodePB bar = NewBarcode(NewName("barcode", ref BarcodeCount));
                // The caption gets the name the loader later uses to find it. It gets no
                // DoubleClick handler, so only the barcode opens the settings dialog.
                bar.Ctrl = NewTextLabel("text" + bar.Name);
                bar.BarcodeText = bar.Name;
                bar.Location = e.Location;
                // Square by default: 100 units plus the QRWid margin on both sides.
                bar.Wid = 100 + Common.PubFun.QRWid * 2;
                bar.Hig = bar.Wid;
                SetBarImage(bar);
                bar.Ctrl.Font = Common.PubFun.CreateFont(bar.FontName, bar.FontSize, bar.FontStyle);
                bar.Ctrl.Text = bar.BarcodeText;
                // Centred under the barcode and OffY below its bottom edge, using the size
                // SetBarImage has just set.
                bar.Ctrl.Location = new Point(bar.Left + (bar.Width - bar.Ctrl.Width) / 2, bar.Bottom + bar.OffY);
                bar.BringToFront();
                bar.Ctrl.BringToFront();
                // Only the barcode gets a Target row; its caption does not.
                AddTarget(bar.Name);
            }
            else if (MakeRec)
            {
                // Rectangles and tables get no Target row.
                NewRec(new Rectangle(e.Location, new Size(100, 60))).Name = NewName("rect", ref RecCount);
            }
            else if (MakeTable)
            {
                NewTable(new Rectangle(e.Location, new Size(200, 80))).Name = NewName("table", ref TableCount);
            }
            // Cleared after every click, whether or not an object was made, so each menu choice
            // creates at most one object.
            MakeText = MakeBarcode = MakeRec = MakeTable = false;
        }

        /// <summary>
        /// 按计数取下一个名称(text1、barcode1、rect1、table1……)，跳过面板上已有的和Target中已有的
        /// </summary>
        private string NewName(string Kind, ref int Count)
        {
            string Name;
            do
            {
                // Count is raised before each try and kept through ref, so a number is not reused.
                // Example: with text1 on the panel and TextCount 0, text1 is tried first and text2
                // is returned. Each try also queries Target.
                Count++;
                Name = Kind + Count;
            } while (PanelLab.Controls.ContainsKey(Name) || Common.PubFun.GetDataPar("select ID from Target where TarName=@p0", Common.PubFun.CurDBType, Name).Rows.Count > 0);
            return Name;
        }

        /// <summary>
        /// 文本、条码对象的Target行，TextLabelSetting按TarName找它
        /// </summary>
        private void AddTarget(string TarName)
        {
            // No duplicate check is done here; NewName has already made sure the name is not in
            // Target.
            Common.PubFun.ExecuteSqlPar("insert into Target(TarName,ModID) values(@p0,@p1)", Common.PubFun.CurDBType, TarName, Common.PubFun.ModID);
        }

        private MyControls.TextLabel NewTextLabel(string Name)
        {
            MyControls.TextLabel lab = new MyControls.TextLabel();
            lab.Name = Name;
            lab.AutoSize = true;
            // Every new label starts at 12 pt. Loaded labels then take their font from the
            // template.
            lab.Font = new Font("宋体", 12f);
            PanelLab.Controls.Add(lab);
            return lab;
        }

        private MyControls.BarcodePB NewBarcode(string Name)
        {
            MyControls.BarcodePB bar = new MyControls.BarcodePB();
            bar.Name = Name;
            // The image is stretched to whatever size SetBarImage gives the box.
            bar.SizeMode = PictureBoxSizeMode.StretchImage;
            bar.DoubleClick += new EventHandler(Barcode_DoubleClick);
            PanelLab.Controls.Add(bar);
            return bar;
        }

        /// <summary>
        /// 按条码的类型、内容和大小(Wid、Hig)生成图片并定控件大小，同TextLabelSetting保存时
        /// </summary>
        private void SetBarImage(MyControls.BarcodePB bar)
        {
            // The box is set to Wid×Hig first, so generators that read Width and Height get the
            // unscaled size.
            bar.Size = new Size(bar.Wid, bar.Hig);
            float k = bar.SuoFBiLi;
            if (bar.BT == Common.BarcodeType.QR)
            {
                bar.Image = Common.PubFun.GetQRCJ(bar);
                // For QR, a scale of exactly 1 is replaced by FBLSize.
                if (k == 1) k = bar.FBLSize;
            }
            else if (bar.BT == Common.BarcodeType.CODE128)
            {
                bar.Image = Common.PubFun.CreateBarCode_128(bar.Width, bar.Height, bar.BarcodeText);
                // Code 128 always shows at its set size and ignores SuoFBiLi.
                k = 1;
            }
            else if (bar.BT == Common.BarcodeType.EAN13)
                Common.PubFun.GetEAN13Image(bar, bar.BarcodeText, Common.PubFun.CreateFont(bar.FontName, bar.FontSize, bar.FontStyle));
            else if (bar.BT == Common.BarcodeType.PDF417)
                bar.Image = Common.PubFun.CreatePDF417(bar.BarcodeText, 1, 1);
            else
                bar.Image = Common.PubFun.CreateDataMatrix(bar.Width, bar.Height, bar.BarcodeText, bar.GS1Flag);
            // The final size is the scale times Wid and Hig, rounded. Example: scale 1.5 on
            // 108×108 gives 162×162.
            bar.Size = new Size(Convert.ToInt32(k * bar.Wid), Convert.ToInt32(k * bar.Hig));
        }

        private MyControls.CustomRectangleControl NewRec(Rectangle r)
        {
            MyControls.CustomRectangleControl rec = new MyControls.CustomRectangleControl();
            rec.Bounds = r;
            // 矩形只画边框，改变大小后要整个重画，否则留下原来的边框
            rec.Resize += delegate { rec.Invalidate(); };
            // Rectangles and tables share the press and release handlers used for selection, but
            // each kind has its own move handler.
            rec.MouseDown += new MouseEventHandler(Element_MouseDown);
            rec.MouseUp += new MouseEventHandler(Element_MouseUp);
            rec.MouseMove += new MouseEventHandler(RecMouseMove);
            PanelLab.Controls.Add(rec);
            return rec;
        }

        private MyControls.Table NewTable(Rectangle r)
        {
            MyControls.Table tb = new MyControls.Table();
            tb.Bounds = r;
            tb.MouseDown += new MouseEventHandler(Element_MouseDown);
            tb.MouseUp += new MouseEventHandler(Element_MouseUp);
            tb.MouseMove += new MouseEventHandler(TableMouseMove);
            PanelLab.Controls.Add(tb);
            return tb;
        }
        #endregion

        #region 文本、条码设置
        private void Text_DoubleClick(object sender, EventArgs e)
        {
            // Tells TextLabelSetting which kind of object it edits; it is set before the dialog is
            // created.
            Common.PubFun.CurDataSource = Common.PubFun.DataSource.TextFlag;
            TextLabelSetting frm = new TextLabelSetting();
            frm.text = (MyControls.TextLabel)sender;
            frm.ShowDialog();
            // Mono：对话框在自己的保存按钮中Dispose时，不恢复被模态禁用的本窗体
            Enabled = true;
        }

        private void Barcode_DoubleClick(object sender, EventArgs e)
        {
            Common.PubFun.CurDataSource = Common.PubFun.DataSource.QRBarFlag;
            TextLabelSetting frm = new TextLabelSetting();
            frm.barcode = (MyControls.BarcodePB)sender;
            frm.ShowDialog();
            Enabled = true;
        }
        #endregion

        #region 矩形、表格的移动和改变大小
        private void Element_MouseDown(object sender, MouseEventArgs e)
        {
            p = e.Location;
            p1 = e.Location;
        }

        /// <summary>
        /// 松开鼠标时选中该对象：选中框放在它之后，露出四周2像素
        /// </summary>
        private void Element_MouseUp(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            if (fc == null)
            {
                fc = new Panel();
                fc.BackColor = Color.DodgerBlue;
                PanelLab.Controls.Add(fc);
            }
            // Two pixels bigger on each side. Example: a 100×60 rectangle at (10,10) gets a 104×64
            // frame at (8,8).
            fc.Bounds = new Rectangle(c.Left - 2, c.Top - 2, c.Width + 4, c.Height + 4);
            int i = PanelLab.Controls.GetChildIndex(c);
            // Lower indexes are drawn on top, and both branches leave the frame right after c, so
            // it is drawn just behind c. If the frame sits before c, removing it moves c down to
            // i-1, so index i is right after c.
            PanelLab.Controls.SetChildIndex(fc, PanelLab.Controls.GetChildIndex(fc) < i ? i : i + 1);
            fc.Visible = true;
        }

        /// <summary>
        /// 指针在对象(大小size)的哪个区域：四边、四角各Band像素宽，其余为拖动区，对象之外为MouseSizeNone
        /// </summary>
        private EnumMousePointPosition MousePointPosition(Size size, MouseEventArgs e)
        {
            // Corners are checked before edges, so a point within Band of two edges counts as a
            // corner. Example: for size 100×60, (2,58) is BottomLeft and (50,30) is drag.
            if (e.X < 0 || e.Y < 0 || e.X >= size.Width || e.Y >= size.Height) return EnumMousePointPosition.MouseSizeNone;
            bool left = e.X < Band, right = e.X >= size.Width - Band, top = e.Y < Band, bottom = e.Y >= size.Height - Band;
            if (top && left) return EnumMousePointPosition.MouseSizeTopLeft;
            if (top && right) return EnumMousePointPosition.MouseSizeTopRight;
            if (bottom && left) return EnumMousePointPosition.MouseSizeBottomLeft;
            if (bottom && right) return EnumMousePointPosition.MouseSizeBottomRight;
            if (left) return EnumMousePointPosition.MouseSizeLeft;
            if (right) return EnumMousePointPosition.MouseSizeRight;
            if (top) return EnumMousePointPosition.MouseSizeTop;
            if (bottom) return EnumMousePointPosition.MouseSizeBottom;
            return EnumMousePointPosition.MouseDrag;
        }
        #endregion

        #region 保存模板
        private void tsmSave_Click(object sender, EventArgs e)
        {
            string LabInf = RetLabInf();
            // Updates the ModInf row for ModID or inserts one with that ID. ModName is written in
            // both cases.
            if (Common.PubFun.GetDataPar("select ID from ModInf where ID=@p0", Common.PubFun.CurDBType, Common.PubFun.ModID).Rows.Count > 0)
                Common.PubFun.ExecuteSqlPar("update ModInf set LabInf=@p0,ModName=@p1 where ID=@p2", Common.PubFun.CurDBType, LabInf, Common.PubFun.ModName, Common.PubFun.ModID);
            else
                Common.PubFun.ExecuteSqlPar("insert into ModInf(ID,ModName,LabInf) values(@p0,@p1,@p2)", Common.PubFun.CurDBType, Common.PubFun.ModID, Common.PubFun.ModName, LabInf);
            // Shown once the statement returns without throwing.
            MessageBox.Show("保存成功!");
        }

        /// <summary>
        /// 面板上的对象写成模板(格式见shared/template-format.md)：首行size，每个对象一行，
        /// 字段用LabParFGNow分开，行之间为"\r\n"加StrFenGe；
        /// 文本行在前，引用文本的条码打印时才取到同一张标签上文本的值
        /// </summary>
        private string RetLabInf()
        {
            List<string> Lines = new List<string>();
            // Width and height are written as whole numbers, which is the form PriLab parses.
            Lines.Add(string.Join(Common.PubFun.LabParFGNow, "size", Convert.ToInt32(Common.PubFun.LabWid), Convert.ToInt32(Common.PubFun.LabHei)));
            // OrderBy is stable, so texts keep their panel order ahead of all other objects, which
            // keep theirs. Controls of any other type, such as the selection frame, produce no
            // line.
            foreach (Control c in PanelLab.Controls.Cast<Control>().OrderBy(x => x is MyControls.TextLabel ? 0 : 1))
            {
                object[] f = null;
                if (c is MyControls.TextLabel)
                {
                    MyControls.TextLabel t = (MyControls.TextLabel)c;
                    // Positions must match the loader's indexes. The font size is divided back by
                    // WheelMultiple and rounded to a whole number, so a fractional size is lost.
                    // Positions 10 to 13 are written but not read back.
                    f = new object[] { "text", "0", t.Name, t.DSType, t.FontColor, t.Text.Replace("&&", "&"), t.Left, t.Top,
                        t.Font.Name, Convert.ToInt32(t.Font.Size / WheelMultiple), t.Width, t.Height, "0", "0", t.FontStyle,
                        t.PTType == Common.PrintType.VISIABLE ? "1" : "0", t.XuanZhuanAng, t.PrintTwo, t.TitleName, t.BlankSpace,
                        t.BarcodeLocationX, t.BarcodeWidth, t.BarcodeOffX, t.Barcode_Text_OffX, t.JuZhongFlag, t.NewLine_PY,
                        t.BianPY, t.LabWidCha, t.FangChongFuFlag, t.LabBeiLv_XLS, t.LabBeiLv_YLS };
                }
                else if (c is MyControls.BarcodePB)
                {
                    MyControls.BarcodePB b = (MyControls.BarcodePB)c;
                    // Position 3 is a fixed "0" that the loader skips. BarcodeText is written as
                    // it is, and the loader rejoins extra fields from position 6 using the count
                    // beyond 20. QRWid is taken off both sides.
                    f = new object[] { "barcode", b.Name, b.DSType, "0", b.BT, b.HasText, b.BarcodeText, b.Left, b.Top,
                        b.Wid - 2 * Common.PubFun.QRWid, b.Hig - 2 * Common.PubFun.QRWid, b.ErrorLevel, b.FontName, b.FontSize,
                        b.FontStyle, b.FontColor, b.SuoFBiLi, b.TitleName, b.FangChongFuFlag, b.GS1Flag };
                }
                else if (c is MyControls.CustomRectangleControl)
                    f = new object[] { "rect", c.Left, c.Top, c.Width, c.Height };
                else if (c is MyControls.Table)
                    f = new object[] { "table", c.Left, c.Top, c.Width, c.Height };
                if (f != null) Lines.Add(string.Join(Common.PubFun.LabParFGNow, f));
            }
            // Lines are joined by "\r\n" and StrFenGe, with none after the last line.
            return string.Join("\r\n" + Common.PubFun.StrFenGe, Lines);
        }
        #endregion

        #region 打印预览、打印
        /// <summary>
        /// 按保存的模板预览(打印预览)或直接打印(打印)到Pri表PriA的打印机；有对象绑定Excel列时，每个Excel数据行一张标签
        /// </summary>
        private void tsmPreview_Click(object sender, EventArgs e)
        {
            // The printer is PriA from the first Pri row. Without a row the name is "", and PriLab
            // then leaves the printer as it is.
            DataTable dt = Common.PubFun.GetData("select PriA from Pri", Common.PubFun.CurDBType);
            string PriName = dt.Rows.Count > 0 ? dt.Rows[0]["PriA"].ToString() : "";
            string[][] Rows = null;
            // Excel rows are used only when columns are loaded and this template has a Target_List
            // row whose DataType equals the Excel data source value. Otherwise Rows is null and
            // one label is printed.
            if (Common.PubFun.ExcelColumnsName != null && Common.PubFun.GetDataPar("select Target_List.ID from Target_List left join Target on Target.ID=Target_List.TarID where Target.ModID=@p0 and Target_List.DataType=@p1", Common.PubFun.CurDBType, Common.PubFun.ModID, (byte)Common.DataSource.Excel).Rows.Count > 0)
                Rows = Common.PubFun.Pri_Text;
            // No titles are passed, so PriTarTitle becomes null and GetPriTextData gives "null"
            // for every object. Clicking the print item prints directly; the preview item opens a
            // preview.
            Common.PubFun.PriLab(Common.PubFun.ModName, PriName, null, Rows, sender == tsmPrint);
        }
        #endregion

        #region 其他窗体
        private void tsmDataSaveSet_Click(object sender, EventArgs e)
        {
            new DataSaveSet().ShowDialog();
        }

        private void tsmDataSearch_Click(object sender, EventArgs e)
        {
            new DataSearch().ShowDialog();
        }

        private void tsmQRGuiZe_Click(object sender, EventArgs e)
        {
            new QRGuiZe().ShowDialog();
        }
        #endregion
    }
}
