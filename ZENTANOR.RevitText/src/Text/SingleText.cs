using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitText.Text
{
    /// <summary>
    /// 单行文字: the text of one line with its font, height, width factor and turning angle;
    /// each point picked places it (TextOper.CreateSingleText), until the user cancels.
    /// </summary>
    public class SingleText : ModelessForm
    {
        public SingleText()
            : base()
        {
            InitializeComponent();
            AutoConfigForm();
            cboFont.Items.AddRange(PubMethod.GetFontFamilyNames());
            cboFont.Text = RevitUtils.GetZENTANORFontName();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadFormData();
            ExecuteCommand(() => new TextOper(wrapper).CreateSingleText(this));
        }

        public string TextContent { get { return txtContent.Text; } }

        public string FontType { get { return cboFont.Text.Trim(); } }

        /// <summary>The height of the letters, in mm.</summary>
        public double NewFontHeight { get { return txtHeight.Text.ToDouble(); } }

        /// <summary>The width factor of the letters.</summary>
        public double HWRatio { get { return txtRatio.Text.ToDouble(); } }

        /// <summary>The turning angle, in degrees, counterclockwise.</summary>
        public double RotateAngle { get { return txtAngle.Text.ToDouble(); } }

        #region 控件生成

        System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static T Place<T>(T control, string name, string text, int x, int y, int width, int height) where T : Control
        {
            control.Name = name;
            control.Text = text;
            control.Location = new System.Drawing.Point(x, y);
            control.Size = new Size(width, height);
            return control;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblContent = Place(new Label(), "lblContent", "文字：", 12, 16, 60, 16);
            this.txtContent = Place(new TextBox(), "txtContent", "", 74, 12, 244, 21);
            this.lblFont = Place(new Label(), "lblFont", "字体：", 12, 44, 60, 16);
            this.cboFont = Place(new ComboBox(), "cboFont", "", 74, 40, 90, 20);
            this.lblHeight = Place(new Label(), "lblHeight", "字高(mm)：", 170, 44, 70, 16);
            this.txtHeight = Place(new TextBox(), "txtHeight", "3.5", 252, 40, 66, 21);
            this.lblRatio = Place(new Label(), "lblRatio", "宽高比：", 12, 72, 60, 16);
            this.txtRatio = Place(new TextBox(), "txtRatio", "0.7", 74, 68, 90, 21);
            this.lblAngle = Place(new Label(), "lblAngle", "转角(度)：", 170, 72, 70, 16);
            this.txtAngle = Place(new TextBox(), "txtAngle", "0", 252, 68, 66, 21);
            this.Controls.AddRange(new Control[] { lblContent, txtContent, lblFont, cboFont, lblHeight, txtHeight, lblRatio, txtRatio, lblAngle, txtAngle });
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 100);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SingleText";
            this.Text = "单行文字";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblContent;
        private TextBox txtContent;
        private Label lblFont;
        private ComboBox cboFont;
        private Label lblHeight;
        private TextBox txtHeight;
        private Label lblRatio;
        private TextBox txtRatio;
        private Label lblAngle;
        private TextBox txtAngle;
        #endregion
    }
}
