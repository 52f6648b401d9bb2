using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.UserControls;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitSign.SectionTag
{
    /// <summary>
    /// 剖面: the number, depth and height of the section views to draw and the style of their
    /// heads; each cut line picked in the plan gives a section view (SectionTagManage.Execute),
    /// or a reference to an existing one, until the user cancels.
    /// </summary>
    public class SectionTagForm : ModelessForm
    {
        public SectionTagForm()
            : base()
        {
            InitializeComponent();
            AutoConfigForm();
            cboTitleType.SelectedIndex = 0;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadFormData();
            ExecuteCommand(() =>
            {
                SectionTagManage manage = new SectionTagManage(this, wrapper);
                return manage.Execute();
            });
        }

        /// <summary>Whether the section refers to an existing section view instead of making one.</summary>
        public bool IsReference { get { return rdoReference.Checked; } }

        /// <summary>The number of the new section (empty: the host's default name).</summary>
        public string ViewName { get { return txtViewName.Text.Trim(); } }

        /// <summary>How high the section view reaches, in mm.</summary>
        public double ViewOffset { get { return txtViewOffset.Text.ToDouble(); } }

        /// <summary>How deep the section view looks, in mm.</summary>
        public double ViewDeep { get { return txtViewDeep.Text.ToDouble(); } }

        public ETitleType TitleType { get { return (ETitleType)cboTitleType.SelectedIndex; } }

        /// <summary>The symbol of the head at the start of the cut line (set by Initial).</summary>
        public FamilySymbol StartSectionTitle { get; private set; }

        /// <summary>The symbol of the end of the cut line (set by Initial).</summary>
        public FamilySymbol EndSectionTitle { get; private set; }

        /// <summary>The family library's start and end head families, for the custom style.</summary>
        public DBFamilyLoad DbLoadStartCols { get { return dbLoadStart; } }
        public DBFamilyLoad DbLoadEndCols { get { return dbLoadEnd; } }

        /// <summary>
        /// Loads the head and end symbols of the chosen style into the document before a section
        /// is drawn, and shows their pictures.
        /// </summary>
        public void Initial()
        {
            SectionTagManage manage = new SectionTagManage(this, wrapper);
            Image img;
            StartSectionTitle = manage.GetFamilySymbol(true, TitleType, out img);
            picStart.Image = img;
            EndSectionTitle = manage.GetFamilySymbol(false, TitleType, out img);
            picEnd.Image = img;
        }

        private void cboTitleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool custom = TitleType == ETitleType.Custom;
            if (custom && dbLoadStart.Visible == false)
            {
                dbLoadStart.LoadData(DbClassGroups.SectionHead);
                dbLoadEnd.LoadData(DbClassGroups.SectionHead);
            }
            dbLoadStart.Visible = custom;
            dbLoadEnd.Visible = custom;
        }

        private void rdoReference_CheckedChanged(object sender, EventArgs e)
        {
            txtViewName.Enabled = !rdoReference.Checked;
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
            this.rdoNew = Place(new RadioButton(), "rdoNew", "新建剖面", 12, 10, 90, 16);
            this.rdoNew.Checked = true;
            this.rdoReference = Place(new RadioButton(), "rdoReference", "参照剖面", 110, 10, 90, 16);
            this.lblViewName = Place(new Label(), "lblViewName", "剖面编号：", 12, 38, 80, 16);
            this.txtViewName = Place(new TextBox(), "txtViewName", "", 100, 34, 120, 21);
            this.lblViewDeep = Place(new Label(), "lblViewDeep", "视图深度(mm)：", 12, 66, 90, 16);
            this.txtViewDeep = Place(new TextBox(), "txtViewDeep", "3000", 100, 62, 120, 21);
            this.lblViewOffset = Place(new Label(), "lblViewOffset", "视图高度(mm)：", 12, 94, 90, 16);
            this.txtViewOffset = Place(new TextBox(), "txtViewOffset", "10000", 100, 90, 120, 21);
            this.lblTitleType = Place(new Label(), "lblTitleType", "剖切符号：", 12, 122, 80, 16);
            this.cboTitleType = Place(new ComboBox(), "cboTitleType", "", 100, 118, 120, 20);
            this.cboTitleType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTitleType.Items.AddRange(new object[] { "国内剖面", "国际剖面", "断面", "自定义" });
            this.picStart = Place(new PictureBox(), "picStart", "", 232, 10, 80, 80);
            this.picEnd = Place(new PictureBox(), "picEnd", "", 318, 10, 80, 80);
            this.picStart.SizeMode = PictureBoxSizeMode.Zoom;
            this.picEnd.SizeMode = PictureBoxSizeMode.Zoom;
            this.dbLoadStart = Place(new DBFamilyLoad(), "dbLoadStart", "", 12, 146, 190, 110);
            this.dbLoadEnd = Place(new DBFamilyLoad(), "dbLoadEnd", "", 208, 146, 190, 110);
            this.dbLoadStart.Visible = false;
            this.dbLoadEnd.Visible = false;
            this.rdoReference.CheckedChanged += new System.EventHandler(this.rdoReference_CheckedChanged);
            this.cboTitleType.SelectedIndexChanged += new System.EventHandler(this.cboTitleType_SelectedIndexChanged);
            this.Controls.AddRange(new Control[] { rdoNew, rdoReference, lblViewName, txtViewName, lblViewDeep, txtViewDeep,
                lblViewOffset, txtViewOffset, lblTitleType, cboTitleType, picStart, picEnd, dbLoadStart, dbLoadEnd });
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 264);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SectionTagForm";
            this.Text = "剖面";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private RadioButton rdoNew;
        private RadioButton rdoReference;
        private Label lblViewName;
        private TextBox txtViewName;
        private Label lblViewDeep;
        private TextBox txtViewDeep;
        private Label lblViewOffset;
        private TextBox txtViewOffset;
        private Label lblTitleType;
        private ComboBox cboTitleType;
        private PictureBox picStart;
        private PictureBox picEnd;
        private DBFamilyLoad dbLoadStart;
        private DBFamilyLoad dbLoadEnd;
        #endregion
    }
}
