using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitWall.Openings
{
    /// <summary>
    /// 墙洞口：在点取的墙上开矩形、圆形或拱形洞口，一个（距墙端）或一排（等分、等距），
    /// 尺寸按毫米输入。对话框打开后即反复点取开洞，直到取消。
    /// </summary>
    public class OpeningSetup : ModelessForm
    {
        /// <summary>
        /// 洞口形状
        /// </summary>
        public enum OpeningType
        {
            Rect,
            Circle,
            Vault
        }

        internal RadioButton rbRect;
        internal RadioButton rbCircle;
        internal RadioButton rdVault;
        internal RadioButton rdoPick;
        internal RadioButton rdoEquational;
        internal RadioButton rdoSeriation;
        internal RadioButton rdoTrue;
        internal RadioButton rdoFalse;
        internal RadioButton rdoLeft;
        internal RadioButton rdoRight;
        internal CheckBox chkDCWall;
        /// <summary>
        /// 参数框，按 GetParams 的索引：0 宽、1 高、2 洞底高度、3 个数、4 间距、5 圆洞直径、
        /// 8 洞深、9 拱高、10 距墙端距离
        /// </summary>
        private Dictionary<int, NumericTextBox> boxes = new Dictionary<int, NumericTextBox>();

        public OpeningSetup()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        public OpeningType CreateOpeningType
        {
            get
            {
                if (rbCircle.Checked) return OpeningType.Circle;
                if (rdVault.Checked) return OpeningType.Vault;
                return OpeningType.Rect;
            }
        }

        /// <summary>
        /// 距墙的哪一端量取
        /// </summary>
        public Dir Origion
        {
            get { return rdoRight.Checked ? Dir.Right : Dir.Left; }
        }

        /// <summary>
        /// 洞口参数（毫米，个数除外），索引见 boxes；6、7 不用，为 0。有一项不是数时为 null。
        /// </summary>
        public List<double> GetParams()
        {
            double value;
            if (boxes.Values.Any(b => !double.TryParse(b.Text, out value)))
            {
                return null;
            }
            return Enumerable.Range(0, 11).Select(i => boxes.ContainsKey(i) ? boxes[i].Text.ToDouble() : 0).ToList();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadFormData();
            ExecuteCommand(() => new OpenCreateParams(wrapper).Create(this) ? Result.Succeeded : Result.Cancelled);
        }

        private void AddGroup(string name, string text, int top, params Control[] controls)
        {
            GroupBox box = new GroupBox { Location = new Point(8, top), Name = name, Size = new Size(268, 44), Text = text };
            box.Controls.AddRange(controls);
            this.Controls.Add(box);
        }

        private static RadioButton Radio(string name, string text, int left, bool isChecked = false)
        {
            return new RadioButton { AutoSize = true, Checked = isChecked, Location = new Point(left, 18), Name = name, Text = text };
        }

        private void AddBox(int index, string name, string text, int left, int top, string value)
        {
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(left, top + 3), Name = "lbl" + name, Text = text });
            NumericTextBox box = new NumericTextBox { Location = new Point(left + 76, top), Name = "txt" + name, Size = new Size(52, 21), Text = value };
            this.Controls.Add(box);
            boxes.Add(index, box);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.rbRect = Radio("rbRect", "矩形", 10, true);
            this.rbCircle = Radio("rbCircle", "圆形", 90);
            this.rdVault = Radio("rdVault", "拱形", 170);
            AddGroup("gbShape", "洞口形状", 6, rbRect, rbCircle, rdVault);
            this.rdoPick = Radio("rdoPick", "距墙端", 10, true);
            this.rdoEquational = Radio("rdoEquational", "等分", 90);
            this.rdoSeriation = Radio("rdoSeriation", "等距", 170);
            AddGroup("gbLayout", "布置方式", 54, rdoPick, rdoEquational, rdoSeriation);
            this.rdoLeft = Radio("rdoLeft", "距左端", 10, true);
            this.rdoRight = Radio("rdoRight", "距右端", 90);
            AddGroup("gbOrigion", "量取端", 102, rdoLeft, rdoRight);
            this.rdoTrue = Radio("rdoTrue", "外侧", 10, true);
            this.rdoFalse = Radio("rdoFalse", "内侧", 90);
            this.chkDCWall = new CheckBox { AutoSize = true, Location = new Point(170, 18), Name = "chkDCWall", Text = "贯穿墙" };
            AddGroup("gbSide", "开洞面", 150, rdoTrue, rdoFalse, chkDCWall);
            AddBox(0, "Width", "宽(mm)", 10, 202, "1000");
            AddBox(1, "Height", "高(mm)", 146, 202, "1500");
            AddBox(2, "Elevation", "洞底高(mm)", 10, 228, "900");
            AddBox(5, "Diameter", "直径(mm)", 146, 228, "600");
            AddBox(3, "Count", "个数", 10, 254, "1");
            AddBox(4, "Space", "间距(mm)", 146, 254, "500");
            AddBox(8, "Depth", "洞深(mm)", 10, 280, "200");
            AddBox(9, "Vault", "拱高(mm)", 146, 280, "300");
            AddBox(10, "Distance", "距墙端(mm)", 10, 306, "600");
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 336);
            this.Name = "OpeningSetup";
            this.Text = "墙洞口";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
