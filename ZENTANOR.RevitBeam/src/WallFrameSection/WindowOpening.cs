using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RevitBeam.WallFrameSection
{
    /// <summary>
    /// 窗洞口：在框选的边柱之间开窗洞，设窗边柱和窗上下的墙梁。普通窗按洞口宽度和位置设窗边柱，
    /// 异形洞口只去掉洞口高度内的墙梁。
    /// </summary>
    public class WindowOpening : WallOpeningForm
    {
        protected Label lblLevelHeight;
        protected NumericTextBox txtLevelHeight;
        protected CheckBox chkCommon;

        public WindowOpening()
        {
            this.SuspendLayout();
            this.txtHeight.Text = "1500";
            this.txtLevelHeight = AddRow("LevelHeight", "窗台高度(mm)", "900", ref lblLevelHeight, 176);
            this.chkCommon = new CheckBox { AutoSize = true, Checked = true, Location = new Point(100, 204), Name = "chkCommon", Text = "普通窗" };
            this.Controls.Add(this.chkCommon);
            this.ClientSize = new Size(262, 232);
            this.Name = "WindowOpening";
            this.Text = "窗洞口";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 窗台高度（毫米）
        /// </summary>
        public double LevelHeight
        {
            get { return txtLevelHeight.Text.ToDouble(); }
        }

        /// <summary>
        /// 普通窗（否则为异形洞口）
        /// </summary>
        public bool IsCommonWindow
        {
            get { return chkCommon.Checked; }
        }

        protected override StandardSteelType SteelType
        {
            get { return StandardSteelType.WindowColumn; }
        }

        protected override Autodesk.Revit.UI.Result Create()
        {
            return new WindowOpenCreate(wrapper, this).CreateOpeining();
        }
    }
}
