/*
 * A DataGridView subclass that adds no grid behaviour of its own and only carries extra settings:
 * a print type, a data-source type, a minimum width, a reference to another control, several row
 * and column indices, a day count and a flag. Each setting lives in a private field behind a
 * get/set property that stores whatever it is given. The constructor creates a component
 * container, and Dispose releases it.
 */
namespace MyControls {
    #region

    using System.Windows.Forms;

    #endregion

    public class Table : DataGridView {
        #region Variables

        /// <summary>
        /// These starting values are what the properties return until a caller assigns them:
        /// PrintType.VISIABLE, DataSourceType.Screen and a minimum width of 20.
        /// </summary>
        private Common.PrintType pttype = Common.PrintType.VISIABLE;
        private Common.DataSourceType dstype = Common.DataSourceType.Screen;
        /// <summary>
        /// MinW's setter accepts any int, including zero or a negative, with no clamping.
        /// </summary>
        private int minw = 20;
        /// <summary>
        /// Ctrl stays null until assigned and may be read as null. The Dispose override below
        /// releases only the component container, not this control.
        /// </summary>
        private Control ctrl = null;
        /// <summary>
        /// All the index and count fields start at 0. Their setters do no range checks, so negative
        /// or out-of-range values are kept exactly as given.
        /// </summary>
        private int dgvrowindex = 0;
        private int dgvcolumnindex = 0;
        private int excelrowindex = 0;
        private int excelcolumnindex = 0;
        private int sqlcolumnindex = 0;
        private int dayaddcount = 0;
        private bool isdateself = false;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public Table() {
            // The container must exist before Dispose can release it. InitializeComponent is the
            // only place it is created.
            this.InitializeComponent();
        }

        #region Property
        public Common.PrintType PTType {
            get {
                return this.pttype;
            }

            set {
                this.pttype = value;
            }
        }

        public Common.DataSourceType DSType {
            get {
                return this.dstype;
            }

            set {
                this.dstype = value;
            }
        }

        public int MinW {
            get {
                return this.minw;
            }

            set {
                this.minw = value;
            }
        }

        public Control Ctrl {
            get {
                return this.ctrl;
            }

            set {
                this.ctrl = value;
            }
        }
        public int DgvRowIndex {
            get {
                return this.dgvrowindex;
            }

            set {
                this.dgvrowindex = value;
            }
        }
        public int DgvColumnIndex 
        {
            get 
            {
                return this.dgvcolumnindex; 
            }

            set 
            {
               this.dgvcolumnindex = value;
            }
        }
        public int ExcelRowIndex 
        {
            get
            {
                return this.excelrowindex;
            }

            set 
            {
                this.excelrowindex = value; 
            }
        }
        public int ExcelColumnIndex 
        {
            get
            {
                return this.excelcolumnindex;
            }

            set
            {
                this.excelcolumnindex = value;
            }
        }
        public int SQLColumnIndex 
        {
            get
            {
                return this.sqlcolumnindex;
            }

            set
            {
                this.sqlcolumnindex = value;
            }
        }
        public int DayAddCount 
        {
            get {
                return this.dayaddcount;
            }

            set {
               this.dayaddcount = value;
            }
        }
        public bool IsDateSelf 
        {
            get {
                return this.isdateself;
            }

            set {
                this.isdateself = value;
            }
        }
        #endregion

        #region Components Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The container is released only when disposing is true and it was actually created.
            // base.Dispose runs in every case, so the grid's own resources are still freed.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
