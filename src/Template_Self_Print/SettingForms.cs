/*
 * Declares five empty Form subclasses; only their separate types matter.
 */
using System.Windows.Forms;

namespace Template_Self_Print
{
    // 其他对象的设置窗体，TextLabelSetting.loadAllForm只按类型排除它们
    public class LineSetting : Form { }
    public class BarcodePBSetting : Form { }
    public class RecSetting : Form { }
    public class ImagePBSetting : Form { }
    public class PaperSetting : Form { }
}
