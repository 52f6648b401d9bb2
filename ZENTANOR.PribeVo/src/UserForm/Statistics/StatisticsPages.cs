using System;
using System.Data;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.PribeVo.UserForm.Statistics
{
    /// <summary>
    /// 统计报表的公共部分：两个页签（长度、重量）与梁的同号层数
    /// </summary>
    internal static class StatisticsPages
    {
        /// <summary>
        /// 在窗体上加两个页签，作为第一、第二个表格的父控件
        /// </summary>
        public static void Add(GridBase form, string text1, string text2)
        {
            TabControl tabControl = new TabControl { Dock = DockStyle.Fill };
            TabPage page1 = new TabPage(text1);
            TabPage page2 = new TabPage(text2);
            tabControl.TabPages.Add(page1);
            tabControl.TabPages.Add(page2);
            form.Controls.Add(tabControl);
            form.PlParent1 = page1;
            form.PlParent2 = page2;
            form.Icon = AppBaseInfo.AppIcon;
        }

        /// <summary>
        /// 梁工程量行所在标准层代表的楼层数（梁总体信息的SameCount），无总体信息时为1
        /// </summary>
        public static int SameCount(DataRow drBeamProject)
        {
            DataRow drGeneral = BeamDealData.GetBeamGeneral((int)drBeamProject["StandardFloor"], (int)drBeamProject["IsAdd"]);
            return drGeneral == null ? 1 : (int)drGeneral["SameCount"];
        }

        /// <summary>
        /// 梁的层号：附加层加W
        /// </summary>
        public static string BeamFloor(int intStandardFloor, int intIsAdd)
        {
            return intIsAdd == 0 ? intStandardFloor.ToString() : intStandardFloor + "W";
        }
    }
}
