using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitText.Text
{
    /// <summary>
    /// 多行文字: edits the text of a note (several lines) with its font, height, width factor,
    /// turning angle and alignment. OK closes with the values; "选取文字" closes with IsContinue
    /// and StringType "SelectCurText" so that the caller picks a note in the view and hands its
    /// text back in RepeaterString before showing the dialog again.
    /// </summary>
    public class MutiText : ModelessForm
    {
        /// <param name="text">The text to start with (null for none).</param>
        /// <param name="hasMuit">Several notes are being restyled: their texts stay, so the text cannot be edited.</param>
        /// <param name="isTextOnly">Only the text is asked for (no style, no picking).</param>
        public MutiText(string text, bool hasMuit, bool isTextOnly = false)
            : base()
        {
            InitializeComponent();
            AutoConfigForm();
            cboFont.Items.AddRange(PubMethod.GetFontFamilyNames());
            cboFont.Text = RevitUtils.GetZENTANORFontName();
            cboAlign.SelectedIndex = 0;
            txtContent.Text = text ?? string.Empty;
            txtContent.Enabled = !hasMuit;
            grpStyle.Visible = !isTextOnly;
            btnSelect.Visible = !isTextOnly && !hasMuit;
        }

        public string TextContent
        {
            get { return txtContent.Text; }
        }

        public string FontType { get { return cboFont.Text.Trim(); } }

        /// <summary>The height of the letters, in mm.</summary>
        public double NewFontHeight { get { return txtHeight.Text.ToDouble(); } }

        /// <summary>The width factor of the letters.</summary>
        public double HWRatio { get { return txtRatio.Text.ToDouble(); } }

        /// <summary>The turning angle, in degrees, counterclockwise.</summary>
        public double RotateAngle { get { return txtAngle.Text.ToDouble(); } }

        public HorizontalAlignment AlginFlag
        {
            get
            {
                switch (cboAlign.SelectedIndex)
                {
                    case 1: return HorizontalAlignment.Center;
                    case 2: return HorizontalAlignment.Right;
                    default: return HorizontalAlignment.Left;
                }
            }
        }

        /// <summary>True when the dialog closed to pick something in the view.</summary>
        public bool IsContinue { get; set; }

        /// <summary>What is to be picked ("SelectCurText": a text note).</summary>
        public string StringType { get; set; }

        /// <summary>The text picked in the view, put into the text box when the dialog shows again.</summary>
        public string RepeaterString { get; set; }

        /// <summary>
        /// Starts the dialog from a note: its font, height (mm), turning angle (degrees) and
        /// alignment (TextAlignFlags as an int).
        /// </summary>
        public void SetValue(string fontName, double recWidth, double angle, int flags)
        {
            if (!string.IsNullOrEmpty(fontName)) cboFont.Text = fontName;
            if (recWidth > 0) txtHeight.Text = recWidth.ToString();
            txtAngle.Text = angle.ToString();
            switch ((TextAlignFlags)flags)
            {
                case TextAlignFlags.TEF_ALIGN_CENTER: cboAlign.SelectedIndex = 1; break;
                case TextAlignFlags.TEF_ALIGN_RIGHT: cboAlign.SelectedIndex = 2; break;
                default: cboAlign.SelectedIndex = 0; break;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (RepeaterString != null)
            {
                txtContent.Text = RepeaterString;
                RepeaterString = null;
            }
            txtContent.Select();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            IsContinue = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            IsContinue = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            StringType = "SelectCurText";
            IsContinue = true;
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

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
            this.txtContent = Place(new TextBox(), "txtContent", "", 12, 12, 330, 120);
            this.txtContent.Multiline = true;
            this.txtContent.ScrollBars = ScrollBars.Vertical;
            this.txtContent.AcceptsReturn = true;
            this.grpStyle = Place(new GroupBox(), "grpStyle", "文字样式", 12, 138, 330, 104);
            this.grpStyle.Controls.Add(Place(new Label(), "lblFont", "字体：", 10, 22, 60, 16));
            this.cboFont = Place(new ComboBox(), "cboFont", "", 72, 18, 100, 20);
            this.grpStyle.Controls.Add(this.cboFont);
            this.grpStyle.Controls.Add(Place(new Label(), "lblHeight", "字高(mm)：", 180, 22, 70, 16));
            this.txtHeight = Place(new TextBox(), "txtHeight", "3.5", 252, 18, 66, 21);
            this.grpStyle.Controls.Add(this.txtHeight);
            this.grpStyle.Controls.Add(Place(new Label(), "lblRatio", "宽高比：", 10, 50, 60, 16));
            this.txtRatio = Place(new TextBox(), "txtRatio", "0.7", 72, 46, 100, 21);
            this.grpStyle.Controls.Add(this.txtRatio);
            this.grpStyle.Controls.Add(Place(new Label(), "lblAngle", "转角(度)：", 180, 50, 70, 16));
            this.txtAngle = Place(new TextBox(), "txtAngle", "0", 252, 46, 66, 21);
            this.grpStyle.Controls.Add(this.txtAngle);
            this.grpStyle.Controls.Add(Place(new Label(), "lblAlign", "对齐：", 10, 78, 60, 16));
            this.cboAlign = Place(new ComboBox(), "cboAlign", "", 72, 74, 100, 20);
            this.cboAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboAlign.Items.AddRange(new object[] { "左对齐", "居中", "右对齐" });
            this.grpStyle.Controls.Add(this.cboAlign);
            this.btnSelect = Place(new Button(), "btnSelect", "选取文字", 12, 250, 75, 23);
            this.btnOK = Place(new Button(), "btnOK", "确定", 186, 250, 75, 23);
            this.btnCancel = Place(new Button(), "btnCancel", "取消", 267, 250, 75, 23);
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.AddRange(new Control[] { txtContent, grpStyle, btnSelect, btnOK, btnCancel });
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 282);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MutiText";
            this.Text = "多行文字";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox txtContent;
        private GroupBox grpStyle;
        private ComboBox cboFont;
        private TextBox txtHeight;
        private TextBox txtRatio;
        private TextBox txtAngle;
        private ComboBox cboAlign;
        private Button btnSelect;
        private Button btnOK;
        private Button btnCancel;
        #endregion
    }
}
