using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.TsptToRevit
{
    /// <summary>
    /// 手动输入图纸的绘制比例（图纸节点与模型节点对不上时）
    /// </summary>
    public class DwgDrawingScale : Form
    {
        private readonly TextBox txtScale = new TextBox { Name = "txtScale", Text = "100", Location = new Point(80, 12), Width = 100 };

        public DwgDrawingScale()
        {
            Text = "绘制比例";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(196, 80);
            Button btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(24, 46), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(108, 46), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = "比例 1：", Location = new Point(12, 15), AutoSize = true }, txtScale, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary> 输入的比例，如 100 表示 1:100 </summary>
        public double DrawingScale
        {
            get { return txtScale.Text.Trim().ToDouble(); }
        }
    }
}
