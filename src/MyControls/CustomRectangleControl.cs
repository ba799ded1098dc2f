/*
 * A control that draws an outline of its client area in ForeColor, with pen width from
 * LineThickness, a dash style from the LineType string and optional rounded corners from
 * CornerRadius. Setting LineThickness or CornerRadius invalidates the control so OnPaint redraws
 * it; setting LineType does not.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace MyControls
{
    public class CustomRectangleControl : Control
    {
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, not from the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        private int _lineThickness = 1; // 线条粗细
        private int _cornerRadius = 0; // 圆角半径

        public CustomRectangleControl()
        {
            InitializeComponent();
        }

        // 线条粗细属性
        public int LineThickness
        {
            get { return _lineThickness; }
            // Invalidate queues a repaint, so the new width shows on the next OnPaint.
            set { _lineThickness = value; Invalidate(); }
        }

        // 圆角半径属性
        public int CornerRadius
        {
            get { return _cornerRadius; }
            set { _cornerRadius = value; Invalidate(); }
        }

        // 重写 OnPaint 方法绘制矩形
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias; // 抗锯齿

            using (Pen pen = new Pen(this.ForeColor, _lineThickness))
            {
                // Width and height are reduced by one because DrawRectangle covers width+1 pixels;
                // a 100x50 control gives edges at x=0 and x=99, inside the client area.
                Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
                // Any LineType other than the two matched literals leaves the pen solid.
                if (LineType == "虚线") pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                else if (LineType == "点线") pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                if (_cornerRadius > 0)
                {
                    // 绘制带圆角的矩形
                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                    // Each arc sits in a square whose side is _cornerRadius, so the drawn corner
                    // radius is half that value. With 20 on a 100x50 control, the top-right box
                    // starts at x=79. The four quarter arcs go clockwise: 180, 270, 0 and 90
                    // degrees.
                    path.AddArc(rect.X, rect.Y, _cornerRadius, _cornerRadius, 180, 90);
                    path.AddArc(rect.X + rect.Width - _cornerRadius, rect.Y, _cornerRadius, _cornerRadius, 270, 90);
                    path.AddArc(rect.X + rect.Width - _cornerRadius, rect.Y + rect.Height - _cornerRadius, _cornerRadius, _cornerRadius, 0, 90);
                    path.AddArc(rect.X, rect.Y + rect.Height - _cornerRadius, _cornerRadius, _cornerRadius, 90, 90);
                    // The path joins consecutive arcs with straight edges; CloseFigure adds the
                    // left edge from the last arc back to the first.
                    path.CloseFigure();

                    e.Graphics.DrawPath(pen, path);
                    path.Dispose();
                }
                else
                {
                    // 绘制普通矩形
                    e.Graphics.DrawRectangle(pen, rect);
                }
            }
        }

        Common.PrintType pttype = Common.PrintType.VISIABLE;
        public Common.PrintType PTType
        {
            get { return pttype; }
            set { pttype = value; }
        }

        int minw = 20;
        public int MinW { get { return minw; } set { minw = value; } }
        int minH = 20;
        public int MinH { get { return minH; } set { minH = value; } }
        double angle = 0;
        public double Angle { get { return angle; } set { angle = value; } }
        int lineWid = 1;
        public int LineWid { get { return lineWid; } set { lineWid = value; } }
        bool setcircleflag = false;
        public bool SetCircleFlag { get { return setcircleflag; } set { setcircleflag = value; } }
        bool setcirkongflag = false;
        public bool SetCirKongFlag { get { return setcirkongflag; } set { setcirkongflag = value; } }
        /// <summary>
        /// OnPaint reads this value, but setting it does not call Invalidate.
        /// </summary>
        string linetype = "实线";
        public string LineType { get { return linetype; } set { linetype = value; } }
    }
}
