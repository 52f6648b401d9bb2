using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitSign.Signs
{
    /// <summary>
    /// 模数标注: the lines of text of the label and how they are drawn; each leader picked in the
    /// view gets the label (ModusLabelManage.Create), until the user cancels.
    /// </summary>
    public class ModusLabelForm : ModelessForm
    {
        public ModusLabelForm()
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
            ExecuteCommand(() =>
            {
                ModusLabelManage manage = new ModusLabelManage(wrapper, this);
                return manage.Create();
            });
        }

        /// <summary>The lines of the label, top first, empty lines left out (a new list each time).</summary>
        public List<string> ContextText
        {
            get { return txtContext.Lines.Select(p => p.Trim()).Where(p => p.Length > 0).ToList(); }
        }

        public string FontType { get { return cboFont.Text.Trim(); } }

        /// <summary>The height of the letters, in mm.</summary>
        public double FontSize { get { return txtFontSize.Text.ToDouble(); } }

        /// <summary>The width factor of the letters.</summary>
        public double WidthHeightScale { get { return txtScale.Text.ToDouble(); } }

        /// <summary>True: the text stands on its base line; false: at the end of it.</summary>
        public bool IsTop { get { return rdoTop.Checked; } }

        /// <summary>Whether more leaders are picked, all meeting at the end of the first.</summary>
        public bool IsMultiLine { get { return chkMultiLine.Checked; } }

        /// <summary>Whether marker points are picked on the leaders.</summary>
        public bool IsPoint { get { return chkPoint.Checked; } }

        /// <summary>The diameter of the marker points, in internal units (entered in mm).</summary>
        public double D { get { return txtD.Text.ToDouble().ConvertToAPI(); } }

        /// <summary>How many letters' width the base lines reach past the text.</summary>
        public double LineOffset { get { return txtLineOffset.Text.ToDouble(); } }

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
            this.lblContext = Place(new Label(), "lblContext", "标注文字(每行一条)：", 12, 10, 200, 16);
            this.txtContext = Place(new TextBox(), "txtContext", "", 12, 28, 300, 80);
            this.txtContext.Multiline = true;
            this.txtContext.ScrollBars = ScrollBars.Vertical;
            this.lblFont = Place(new Label(), "lblFont", "字体：", 12, 120, 60, 16);
            this.cboFont = Place(new ComboBox(), "cboFont", "", 74, 116, 80, 20);
            this.lblFontSize = Place(new Label(), "lblFontSize", "字高(mm)：", 162, 120, 70, 16);
            this.txtFontSize = Place(new TextBox(), "txtFontSize", "3.5", 246, 116, 66, 21);
            this.lblScale = Place(new Label(), "lblScale", "宽高比：", 12, 148, 60, 16);
            this.txtScale = Place(new TextBox(), "txtScale", "0.7", 74, 144, 80, 21);
            this.lblLineOffset = Place(new Label(), "lblLineOffset", "线延长(字)：", 162, 148, 80, 16);
            this.txtLineOffset = Place(new TextBox(), "txtLineOffset", "1", 246, 144, 66, 21);
            this.rdoTop = Place(new RadioButton(), "rdoTop", "文字在线上", 12, 176, 100, 16);
            this.rdoTop.Checked = true;
            this.rdoEnd = Place(new RadioButton(), "rdoEnd", "文字在线端", 120, 176, 100, 16);
            this.chkMultiLine = Place(new CheckBox(), "chkMultiLine", "多引出线", 12, 202, 100, 16);
            this.chkPoint = Place(new CheckBox(), "chkPoint", "标注点", 120, 202, 70, 16);
            this.lblD = Place(new Label(), "lblD", "点径(mm)：", 196, 204, 60, 16);
            this.txtD = Place(new TextBox(), "txtD", "1", 256, 200, 56, 21);
            this.Controls.AddRange(new Control[] { lblContext, txtContext, lblFont, cboFont, lblFontSize, txtFontSize, lblScale, txtScale,
                lblLineOffset, txtLineOffset, rdoTop, rdoEnd, chkMultiLine, chkPoint, lblD, txtD });
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 232);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ModusLabelForm";
            this.Text = "模数标注";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblContext;
        private TextBox txtContext;
        private Label lblFont;
        private ComboBox cboFont;
        private Label lblFontSize;
        private TextBox txtFontSize;
        private Label lblScale;
        private TextBox txtScale;
        private Label lblLineOffset;
        private TextBox txtLineOffset;
        private RadioButton rdoTop;
        private RadioButton rdoEnd;
        private CheckBox chkMultiLine;
        private CheckBox chkPoint;
        private Label lblD;
        private TextBox txtD;
        #endregion
    }
}
