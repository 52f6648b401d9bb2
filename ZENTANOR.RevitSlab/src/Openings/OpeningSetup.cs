using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitSlab.Openings
{
    /// <summary>
    /// 板洞口：绘制闭合的洞口轮廓，或在点取处（点取方式）、离板角点（或参照点）偏移处（偏移方式）
    /// 开矩形或圆形洞口（尺寸按毫米输入），可带翻檐。对话框打开后即反复开洞，直到取消。
    /// </summary>
    public class OpeningSetup : ModelessForm
    {
        internal RadioButton rbDraw;
        internal RadioButton rbRect;
        internal RadioButton rbCircle;
        internal RadioButton rbFace;
        internal RadioButton rbVertical;
        internal RadioButton rdoPoint;
        internal RadioButton rdoOffset;
        internal CheckBox chkIsRefPoint;
        internal ComboBox cboLen;
        internal ComboBox cboWidth;
        internal ComboBox cboX;
        internal ComboBox cboY;
        internal CheckBox chkLBFY;
        internal ComboBox cboHeight_FY;
        internal ComboBox cboThick_FY;

        public OpeningSetup()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadFormData();
            ExecuteCommand(() => new OpenCreateParams(wrapper).Create(this) ? Result.Succeeded : Result.Cancelled);
        }

        private GroupBox AddGroup(string name, string text, int top, int height, params Control[] controls)
        {
            GroupBox box = new GroupBox { Location = new Point(8, top), Name = name, Size = new Size(268, height), Text = text };
            box.Controls.AddRange(controls);
            this.Controls.Add(box);
            return box;
        }

        private static RadioButton Radio(string name, string text, int left, int top, bool isChecked = false)
        {
            return new RadioButton { AutoSize = true, Checked = isChecked, Location = new Point(left, top), Name = name, Text = text };
        }

        private ComboBox SizeBox(string name, string text, int left, int top, string value, params object[] items)
        {
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(left, top + 4), Name = "lbl" + name.Substring(3), Text = text });
            ComboBox box = new ComboBox { Location = new Point(left + 70, top), Name = name, Size = new Size(60, 20), Text = value };
            box.Items.AddRange(items);
            this.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.rbDraw = Radio("rbDraw", "绘制", 10, 18, true);
            this.rbRect = Radio("rbRect", "矩形", 90, 18);
            this.rbCircle = Radio("rbCircle", "圆形", 170, 18);
            AddGroup("gbShape", "洞口形状", 6, 44, rbDraw, rbRect, rbCircle);
            this.rbFace = Radio("rbFace", "垂直于板面", 10, 18, true);
            this.rbVertical = Radio("rbVertical", "竖直", 130, 18);
            AddGroup("gbCut", "剪切方向", 54, 44, rbFace, rbVertical);
            this.rdoPoint = Radio("rdoPoint", "点取", 10, 18, true);
            this.rdoOffset = Radio("rdoOffset", "偏移", 70, 18);
            this.chkIsRefPoint = new CheckBox { AutoSize = true, Location = new Point(140, 18), Name = "chkIsRefPoint", Text = "参照点" };
            AddGroup("gbPlace", "定位方式", 102, 44, rdoPoint, rdoOffset, chkIsRefPoint);
            this.cboLen = SizeBox("cboLen", "长/直径(mm)", 10, 156, "1000", 500, 600, 800, 1000, 1200, 1500);
            this.cboWidth = SizeBox("cboWidth", "宽(mm)", 146, 156, "600", 300, 400, 500, 600, 800, 1000);
            this.cboX = SizeBox("cboX", "X偏移(mm)", 10, 184, "500", 0, 100, 200, 300, 500, 1000);
            this.cboY = SizeBox("cboY", "Y偏移(mm)", 146, 184, "500", 0, 100, 200, 300, 500, 1000);
            this.chkLBFY = new CheckBox { AutoSize = true, Location = new Point(10, 216), Name = "chkLBFY", Text = "洞口翻檐" };
            this.Controls.Add(this.chkLBFY);
            this.cboHeight_FY = SizeBox("cboHeight_FY", "翻檐高(mm)", 10, 240, "200", 100, 150, 200, 300);
            this.cboThick_FY = SizeBox("cboThick_FY", "挑出(mm)", 146, 240, "100", 50, 100, 150, 200);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 272);
            this.Name = "OpeningSetup";
            this.Text = "板洞口";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
