/*
 * A PictureBox that only stores print-related settings: a print type, a width value, minimum width
 * and height, a rotation angle and an image file path. Each one is a plain field behind a get/set
 * property, with no range checks and no effect on how the control draws.
 */
using System.Windows.Forms;
namespace MyControls
{
    public class ImagePB : PictureBox
    {
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose along with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// New controls start with the VISIABLE print type until a caller assigns another value.
        /// </summary>
        private Common.PrintType pttype = Common.PrintType.VISIABLE;
        /// <summary>
        /// Starts at 25 and is returned exactly as stored, so any caller that needs bounds has to
        /// apply them itself.
        /// </summary>
        private int pw = 25;
        private int minw = 20;
        private int minH = 10;
        /// <summary>
        /// Starts at 0 and is only stored here; nothing in this class rotates the image.
        /// </summary>
        private double angle = 0;
        private string imaFilePath = "";
        public ImagePB()
        {
            InitializeComponent();
        }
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
        /// 打印类型(用于区分是否打印)
        /// </summary>
        public Common.PrintType PTType
        {
            get { return pttype; }
            set { pttype = value; }
        }
        /// <summary>
        /// 图片宽度百分比显示，1-100
        /// </summary>
        public int PW
        {
            get { return pw; }
            set { pw=value; }
        }
        /// <summary>
        /// 控件最小宽度
        /// </summary>
        public int MinW
        {
            get { return minw; }
            set { minw = value; }
        }

        /// <summary>
        /// 控件最小高度
        /// </summary>
        public int MinH
        {
            get { return minH; }
            set { minH = value; }
        }
        /// <summary>
        /// 旋转角度
        /// </summary>
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }
        /// <summary>
        /// 图片物理路径
        /// </summary>
        public string ImaFilePath
        {
            get { return imaFilePath; }
            set { imaFilePath = value; }
        }

    }
}
