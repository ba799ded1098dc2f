/*
 * A Panel subclass that holds drawing settings for other code to read: an attached control, a
 * print type, minimum width and height, an angle, a line width and two flags. The constructor
 * creates the components container, and Dispose releases it before disposing the base panel.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MyControls
{
  public class Rec : System.Windows.Forms.Panel
  {
    // Methods
    protected override void Dispose(bool disposing)
    {
      // disposing is false on the finalizer path, where other managed objects must not be touched,
      // so the container is released only on explicit disposal.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }


    // Fields
    private System.ComponentModel.IContainer components = null; //系统分配
    /// <summary>
    /// Defaults to null, and nothing in this class requires it to be set.
    /// </summary>
    private Control ctrl = null;
    private Common.PrintType pttype = Common.PrintType.VISIABLE;
	/// <summary>
	/// Both minimums default to 20, but the setters accept any value, including zero or negatives,
	/// and this class never applies them to the panel's size.
	/// </summary>
	private int minw = 20;
    private int minH = 20;
	private double angle = 0.0;
    private int lineWid = 1;
    private bool setcircleflag = false;
    private bool setcirkongflag = false;


    // Properties
    public Control Ctrl
    {
      get
      {
        return this.ctrl;
      }
      set
      {
        this.ctrl = value;
      }
    }
    public Common.PrintType PTType
    {
        get
        {
            return this.pttype;
        }
        set
        {
            this.pttype = value;
        }
    }
    public int MinW
    {
      get
      {
        return this.minw;
      }
      set
      {
        this.minw = value;
      }
    }

    public int MinH
    {
      get
      {
        return this.minH;
      }
      set
      {
        this.minH = value;
      }
    }
	
	public double Angle
    {
      get
      {
        return this.angle;
      }
      set
      {
        this.angle = value;
      }
    }
    public int LineWid
    {
        get
        {
            return this.lineWid;
        }
        set
        {
            this.lineWid = value;
        }
    }
    public bool SetCircleFlag
    {
        get
        {
            return this.setcircleflag;
        }
        set
        {
            this.setcircleflag = value;
        }
    }
    public bool SetCirKongFlag
    {
        get
        {
            return this.setcirkongflag;
        }
        set
        {
            this.setcirkongflag = value;
        }
    }
    /// <summary>
    /// Creating the container here is what lets Dispose find it non-null.
    /// </summary>
    public Rec()
    {
      this.InitializeComponent();
    }
  }
}
