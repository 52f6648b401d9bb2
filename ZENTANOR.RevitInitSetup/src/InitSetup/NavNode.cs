using System.Windows.Forms;

namespace ZENTANOR.RevitInitSetup.InitSetup
{
    /// <summary>
    /// 详图符号设置页。InitSetups 预先建立它，导航树的“详图符号”一项打开它；它没有可保存的设置。
    /// </summary>
    public class NavNode : UserControl
    {
    }
}
