/*
 * A modal picker dialog with up to four drop-down lists, reached only through the static
 * ShowInputBox overloads. Each overload builds a new form, fills it, shows it with ShowDialog and
 * reads the chosen text back after it closes. Most overloads use only comBox1, either as an
 * editable box for free text or as a fixed list. The last overload fills all four lists and joins
 * the four picks into one string. The buttons record confirmation in the static SetOKFlag, which
 * every new instance clears, so a result must be read before the next dialog is built.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Windows.Forms.VisualStyles;

namespace InPutShow_N
{
    /// <summary>
    /// InputBox 的摘要说明。
    /// </summary>
    public class InputComBoxTxtA : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button_Enter;
        private System.Windows.Forms.Button button_Esc;
        private System.Windows.Forms.ComboBox comBox1;
        private System.Windows.Forms.Label lab3;
        private System.Windows.Forms.Label lab1;
        private System.Windows.Forms.Label lab2;
        private System.Windows.Forms.ComboBox comBox2;
        private System.Windows.Forms.ComboBox comBox3;
        private System.Windows.Forms.ComboBox comBox4;
        private System.Windows.Forms.Label lab4;
        /// <summary>
        /// Shared by every instance, not per dialog: true only after the confirm button (or Return)
        /// closed the dialog, and read by the overloads that return "NULL".
        /// </summary>
        private static bool SetOKFlag = false;
        /// <summary>
        /// When true, textBox_Data_KeyDown ignores Return and Escape; it is set only by the MulFlag
        /// overload and, being static, affects later dialogs too.
        /// </summary>
        private static bool MulFlagA = false;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Private, so callers can only get a dialog through the static ShowInputBox overloads.
        /// </summary>
        private InputComBoxTxtA()
        {
            InitializeComponent();
            TopMost=true;
            // A dialog closed without a button was not confirmed, whatever an earlier one said.
            SetOKFlag = false;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not on the finalizer
            // path.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Enter = new System.Windows.Forms.Button();
            this.button_Esc = new System.Windows.Forms.Button();
            this.comBox1 = new System.Windows.Forms.ComboBox();
            this.lab3 = new System.Windows.Forms.Label();
            this.lab1 = new System.Windows.Forms.Label();
            this.lab2 = new System.Windows.Forms.Label();
            this.comBox2 = new System.Windows.Forms.ComboBox();
            this.comBox3 = new System.Windows.Forms.ComboBox();
            this.comBox4 = new System.Windows.Forms.ComboBox();
            this.lab4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_Enter
            // 
            this.button_Enter.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Enter.Location = new System.Drawing.Point(12, 235);
            this.button_Enter.Name = "button_Enter";
            this.button_Enter.Size = new System.Drawing.Size(75, 45);
            this.button_Enter.TabIndex = 3;
            this.button_Enter.Text = "确 认";
            this.button_Enter.UseVisualStyleBackColor = true;
            this.button_Enter.Click += new System.EventHandler(this.button_Enter_Click);
            // 
            // button_Esc
            // 
            this.button_Esc.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Esc.Location = new System.Drawing.Point(595, 235);
            this.button_Esc.Name = "button_Esc";
            this.button_Esc.Size = new System.Drawing.Size(75, 45);
            this.button_Esc.TabIndex = 4;
            this.button_Esc.Text = "取 消";
            this.button_Esc.UseVisualStyleBackColor = true;
            this.button_Esc.Click += new System.EventHandler(this.button_Esc_Click);
            // 
            // comBox1
            // 
            this.comBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBox1.Font = new System.Drawing.Font("SimSun", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comBox1.FormattingEnabled = true;
            this.comBox1.Location = new System.Drawing.Point(138, 12);
            this.comBox1.Name = "comBox1";
            this.comBox1.Size = new System.Drawing.Size(521, 43);
            this.comBox1.TabIndex = 5;
            // 
            // lab3
            // 
            this.lab3.AutoSize = true;
            this.lab3.Font = new System.Drawing.Font("SimSun", 19F, System.Drawing.FontStyle.Bold);
            this.lab3.Location = new System.Drawing.Point(-2, 113);
            this.lab3.Name = "lab3";
            this.lab3.Size = new System.Drawing.Size(26, 26);
            this.lab3.TabIndex = 560;
            this.lab3.Text = "B";
            // 
            // lab1
            // 
            this.lab1.AutoSize = true;
            this.lab1.Font = new System.Drawing.Font("SimSun", 19F, System.Drawing.FontStyle.Bold);
            this.lab1.Location = new System.Drawing.Point(-2, 12);
            this.lab1.Name = "lab1";
            this.lab1.Size = new System.Drawing.Size(26, 26);
            this.lab1.TabIndex = 562;
            this.lab1.Text = "A";
            // 
            // lab2
            // 
            this.lab2.AutoSize = true;
            this.lab2.Font = new System.Drawing.Font("SimSun", 19F, System.Drawing.FontStyle.Bold);
            this.lab2.Location = new System.Drawing.Point(-2, 63);
            this.lab2.Name = "lab2";
            this.lab2.Size = new System.Drawing.Size(26, 26);
            this.lab2.TabIndex = 564;
            this.lab2.Text = "A";
            // 
            // comBox2
            // 
            this.comBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBox2.Font = new System.Drawing.Font("SimSun", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comBox2.FormattingEnabled = true;
            this.comBox2.Location = new System.Drawing.Point(138, 63);
            this.comBox2.Name = "comBox2";
            this.comBox2.Size = new System.Drawing.Size(521, 43);
            this.comBox2.TabIndex = 563;
            // 
            // comBox3
            // 
            this.comBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBox3.Font = new System.Drawing.Font("SimSun", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comBox3.FormattingEnabled = true;
            this.comBox3.Location = new System.Drawing.Point(138, 114);
            this.comBox3.Name = "comBox3";
            this.comBox3.Size = new System.Drawing.Size(521, 43);
            this.comBox3.TabIndex = 565;
            // 
            // comBox4
            // 
            this.comBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBox4.Font = new System.Drawing.Font("SimSun", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comBox4.FormattingEnabled = true;
            this.comBox4.Location = new System.Drawing.Point(138, 163);
            this.comBox4.Name = "comBox4";
            this.comBox4.Size = new System.Drawing.Size(521, 43);
            this.comBox4.TabIndex = 567;
            // 
            // lab4
            // 
            this.lab4.AutoSize = true;
            this.lab4.Font = new System.Drawing.Font("SimSun", 19F, System.Drawing.FontStyle.Bold);
            this.lab4.Location = new System.Drawing.Point(-2, 162);
            this.lab4.Name = "lab4";
            this.lab4.Size = new System.Drawing.Size(26, 26);
            this.lab4.TabIndex = 566;
            this.lab4.Text = "B";
            // 
            // InputComBoxTxtA
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(682, 286);
            this.ControlBox = false;
            this.Controls.Add(this.comBox4);
            this.Controls.Add(this.lab4);
            this.Controls.Add(this.comBox3);
            this.Controls.Add(this.lab2);
            this.Controls.Add(this.comBox2);
            this.Controls.Add(this.lab1);
            this.Controls.Add(this.lab3);
            this.Controls.Add(this.comBox1);
            this.Controls.Add(this.button_Esc);
            this.Controls.Add(this.button_Enter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputComBoxTxtA";
            this.Text = "InputBox";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        //捕获键盘按键事件
         private void textBox_Data_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // While MulFlagA is set, Return and Escape reach the control unchanged, so neither
            // closes the dialog.
            if (!MulFlagA)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Routing the keys through the button handlers means the same flag and
                    // clearing rules apply as for a mouse click.
                    button_Enter_Click(sender, e);
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    button_Esc_Click(sender, e);
                }
            }
        }

        //确认按钮
        private void button_Enter_Click(object sender, System.EventArgs e)
        {
            // Close only hides a form shown with ShowDialog, so the caller can still read the
            // combo boxes afterwards.
            SetOKFlag = true;
            this.Close();
        }

        //退出按钮
        private void button_Esc_Click(object sender, System.EventArgs e)
        {
            SetOKFlag = false;
            // Clearing comBox1 makes the overloads that skip the SetOKFlag check return an empty
            // string when the user cancels with this button.
            comBox1.Text = string.Empty;
            this.Close();
        }

        //输入框(Left:左边位置 Top:顶端位置  Title:输入框标题  Prompt:提示标题  DefaultResponse:默认输入值)
        public static string ShowInputBox(int Left, int Top, string Title, string Prompt, string DefaultResponse)
        {
            InputComBoxTxtA InBox = new InputComBoxTxtA();

            // A blank title keeps the designer caption "InputBox"; a null Title throws on Trim.
            if (Title.Trim() != string.Empty) InBox.Text = Title;
            // For text input comBox1 takes typing (the designer makes it a pick-only list), so the
            // default is shown and can be edited.
            InBox.comBox1.DropDownStyle = ComboBoxStyle.DropDown;
            // A whitespace-only default, for example "  ", leaves the box empty rather than
            // showing spaces.
            if (DefaultResponse.Trim() != string.Empty) InBox.comBox1.Text = DefaultResponse;
            
            // Left and Top are honoured only with a manual start position; in any other mode
            // Windows places the form itself.
            InBox.StartPosition = FormStartPosition.Manual;
            InBox.Left = Left;
            InBox.Top = Top;
            // Blocks until the dialog is closed, so the following line sees the final text.
            InBox.ShowDialog();
            // The text is returned whether or not the user confirmed.
            return (InBox.comBox1.Text);
        }

        public static string ShowInputBox(FormStartPosition Position, string Title, string Prompt, string DefaultResponse, bool PW,string RetNULL)
        {
            InputComBoxTxtA InBox = new InputComBoxTxtA();

            InBox.StartPosition = Position;
            if (Title.Trim() != string.Empty)
                InBox.Text = Title;
            InBox.comBox1.DropDownStyle = ComboBoxStyle.DropDown;
            if (DefaultResponse.Trim() != string.Empty)
                InBox.comBox1.Text = DefaultResponse;
           
            InBox.ShowDialog();
            // Any close other than confirm gives the literal string "NULL" instead of the typed
            // text.
            if (!SetOKFlag)
                return ("NULL");
            return (InBox.comBox1.Text);

        }

        public static string ShowInputBox(FormStartPosition Position, string Title, string Prompt, string DefaultResponse, bool PW)
        {
            InputComBoxTxtA InBox = new InputComBoxTxtA();
            
            InBox.StartPosition = Position;
            if (Title.Trim() != string.Empty)
                InBox.Text = Title;
            InBox.comBox1.DropDownStyle = ComboBoxStyle.DropDown;
            if (DefaultResponse.Trim() != string.Empty)
                InBox.comBox1.Text = DefaultResponse;
          
            InBox.ShowDialog();
            // No SetOKFlag check here: the result is the box text, which is empty after Escape or
            // cancel.
            return (InBox.comBox1.Text);
        }
        public static string ShowInputBox(FormStartPosition Position, string Title, string Prompt, string DefaultResponse, bool PW, bool MulFlag)
        {
            InputComBoxTxtA InBox = new InputComBoxTxtA();

            InBox.StartPosition = Position;
            if (Title.Trim() != string.Empty)
                InBox.Text = Title;
            InBox.comBox1.DropDownStyle = ComboBoxStyle.DropDown;
            if (DefaultResponse.Trim() != string.Empty)
                InBox.comBox1.Text = DefaultResponse;
            // The larger layout is 650×223 with a 628-wide box and the buttons side by side at top
            // 159; MulFlagA stays set after this dialog closes.
            if (MulFlag)
            {
                MulFlagA = true;
                InBox.Width = 650;
                InBox.Height = 223;
                InBox.comBox1.Width = 628;
                InBox.comBox1.Height = 145;
                InBox.button_Enter.Left = 201;
                InBox.button_Enter.Top = 159;
                InBox.button_Esc.Left = 351;
                InBox.button_Esc.Top = 159;
            }
            InBox.ShowDialog();
            return (InBox.comBox1.Text);
        }
        public static string ShowInputBox(FormStartPosition Position, string Title, string[] strlist)
        {
            InputComBoxTxtA InBox = new InputComBoxTxtA();

            InBox.StartPosition = Position;
            if (Title.Trim() != string.Empty)
                InBox.Text = Title;
            // strlist must not be null; comBox1 keeps its pick-only style here, so only listed
            // values can come back.
            for (int i = 0; i < strlist.Length; i++)
            {
                InBox.comBox1.Items.Add(strlist[i]);
            }
            // The first item is preselected, so confirming at once returns it; with an empty list,
            // confirming returns an empty string.
            if(InBox.comBox1.Items.Count>0)
                InBox.comBox1.SelectedIndex=0;
            InBox.ShowDialog();
            if (!SetOKFlag)
                return ("NULL");
            return (InBox.comBox1.Text);

        }
        //输入框显示字体
        public static string ShowInputBox(string Title, string[] strlistA, string[] strlistB, string[] strlistC, string[] strlistD, string Lab1, string Lab2, string Lab3, string Lab4, string txt1, string txt2, string txt3, string txt4)
        {
            InputComBoxTxtA InBox = new InputComBoxTxtA();

            InBox.lab1.Text = Lab1;
            InBox.lab2.Text = Lab2;
            InBox.lab3.Text = Lab3;
            InBox.lab4.Text = Lab4;

            InBox.StartPosition = FormStartPosition.CenterParent;
            if (Title.Trim() != string.Empty)
                InBox.Text = Title;

            //列出系统所有的字体
            if (strlistA == null)
            {
                // A null strlistA falls back to the family names of the installed fonts.
                foreach (FontFamily font in System.Drawing.FontFamily.Families)
                {
                    InBox.comBox1.Items.Add(font.Name);
                }
            }
            else
            {
                for (int i = 0; i < strlistA.Length; i++)
                {
                    InBox.comBox1.Items.Add(strlistA[i]);
                }
            }
            // An empty txt1 selects the first item; any other value, null included, is assigned as
            // the box text.
            if (txt1 == "")
            {
                if (InBox.comBox1.Items.Count > 0)
                    InBox.comBox1.SelectedIndex = 0;
            }
            else
                InBox.comBox1.Text = txt1;

            //加载字型
            for (int i = 0; i < strlistB.Length; i++)
            {
                // strlistB and strlistC have no null fallback, so they must be non-null arrays.
                InBox.comBox2.Items.Add(strlistB[i]);
            }
           
            if (txt2 == "")
            {
                if (InBox.comBox2.Items.Count > 0)
                    InBox.comBox2.SelectedIndex = 0;
            }
            else
                InBox.comBox2.Text = txt2;

            //加载大小
            for (int i = 0; i < strlistC.Length; i++)
            {
                InBox.comBox3.Items.Add(strlistC[i]);
            }
            if (txt3 == "")
            {
                if (InBox.comBox3.Items.Count > 0)
                    InBox.comBox3.SelectedIndex = 0;
            }
            else
                InBox.comBox3.Text = txt3;
            
             if (strlistD == null)
             {
                 //加载颜色
                 foreach (System.Reflection.MemberInfo member in typeof(Color).GetMembers())
                 {
                     // Only properties whose name is a known colour pass, so "Red" is kept while
                     // properties such as "R" or "IsEmpty" are dropped.
                     if (member.MemberType == System.Reflection.MemberTypes.Property)
                         if (System.Drawing.Color.FromName(member.Name).IsKnownColor)
                             InBox.comBox4.Items.Add(member.Name);
                 }
                 // Every other KnownColor name (system colours such as "Control") is added as
                 // well; names already listed, like "Red", are not added twice.
                 foreach (string name in System.Enum.GetNames(typeof(System.Drawing.KnownColor)))
                 {
                     if (!InBox.comBox4.Items.Contains(name))
                         InBox.comBox4.Items.Add(name);
                 }
             }
             else
             {
                 for (int i = 0; i < strlistD.Length; i++)
                 {
                     InBox.comBox4.Items.Add(strlistD[i]);
                 }
             }
             if (txt4 == "")
             {
                 if (InBox.comBox4.Items.Count > 0)
                     InBox.comBox4.SelectedIndex = 0;
             }
             else
                 InBox.comBox4.Text = txt4;
            InBox.ShowDialog();
            // Confirmed picks are joined with "&#", so "SimSun", "Bold", "12" and "Red" become
            // "SimSun&#Bold&#12&#Red".
            if (!SetOKFlag)
                return ("NULL");
            else
            {
                // The check runs after the dialog has closed, so an empty pick shows a message and
                // returns "NULL" without letting the user correct it.
                if (InBox.comBox1.Text == "" || InBox.comBox2.Text == "" || InBox.comBox3.Text == "" || InBox.comBox4.Text == "")
                {
                    MessageBox.Show(Lab1 + "或" + Lab2 + "不能为空或" + Lab3 + "不能为空或" + Lab4 + "不能为空");
                    return ("NULL");
                }
                else
                    return (InBox.comBox1.Text + "&#" + InBox.comBox2.Text + "&#" + InBox.comBox3.Text + "&#" + InBox.comBox4.Text);
            }
        }

    }
}
