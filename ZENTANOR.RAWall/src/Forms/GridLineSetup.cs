/*
 * A modeless dialog that collects four optional side offsets in millimetres and a creation mode,
 * and serves as the setup that GridLineCreate reads through the properties below. While open, it
 * is registered as CGridLineSetupCache.Default, and OnClosed sets that back to null.
 * InitializeData loads the saved form data and then runs the command. Clicking any mode button
 * runs it again through AnewExecuteDbl.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RAWall.Creation;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RAWall.Forms
{
    /// <summary>
    /// 幕墙网格线设置: the offsets (mm) of the lines added beside each grid line of the picked
    /// curtain walls; an empty box adds no line on that side.
    /// </summary>
    public class GridLineSetup : ModelessForm, IGridLineSetup
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.txtLeftWidth = new NumericTextBox { Name = "txtLeftWidth", Location = new System.Drawing.Point(70, 12), Width = 80 };
            this.txtRightWidth = new NumericTextBox { Name = "txtRightWidth", Location = new System.Drawing.Point(230, 12), Width = 80 };
            this.txtTopWidth = new NumericTextBox { Name = "txtTopWidth", Location = new System.Drawing.Point(70, 40), Width = 80 };
            this.txtBottomWidth = new NumericTextBox { Name = "txtBottomWidth", Location = new System.Drawing.Point(230, 40), Width = 80 };
            this.chkSingle = new RadioButton { Name = "chkSingle", Text = "单个", Checked = true, Location = new System.Drawing.Point(12, 72), AutoSize = true };
            this.chkGrid = new RadioButton { Name = "chkGrid", Text = "轴线", Location = new System.Drawing.Point(112, 72), AutoSize = true };
            this.chkArea = new RadioButton { Name = "chkArea", Text = "区域", Location = new System.Drawing.Point(212, 72), AutoSize = true };
            this.chkSingle.Click += new EventHandler(this.check_Clicked);
            this.chkGrid.Click += new EventHandler(this.check_Clicked);
            this.chkArea.Click += new EventHandler(this.check_Clicked);
            this.Controls.AddRange(new Control[] {
                new Label { Text = "左侧(mm)", Location = new System.Drawing.Point(12, 15), AutoSize = true }, this.txtLeftWidth,
                new Label { Text = "右侧(mm)", Location = new System.Drawing.Point(172, 15), AutoSize = true }, this.txtRightWidth,
                new Label { Text = "上方(mm)", Location = new System.Drawing.Point(12, 43), AutoSize = true }, this.txtTopWidth,
                new Label { Text = "下方(mm)", Location = new System.Drawing.Point(172, 43), AutoSize = true }, this.txtBottomWidth,
                this.chkSingle, this.chkGrid, this.chkArea });
            this.ClientSize = new System.Drawing.Size(324, 100);
            this.Name = "GridLineSetup";
            this.Text = "幕墙网格线";
        }

        private NumericTextBox txtLeftWidth;
        private NumericTextBox txtRightWidth;
        private NumericTextBox txtTopWidth;
        private NumericTextBox txtBottomWidth;
        private RadioButton chkSingle;
        private RadioButton chkGrid;
        private RadioButton chkArea;

        public GridLineSetup()
        {
            InitializeComponent();
            this.AutoConfigForm();
            // This is set after the controls exist, so anything reading the cache gets a fully
            // built form.
            CGridLineSetupCache.Default = this;
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            LoadFormData();
            // LoadFormData runs first, so the command sees the loaded values when it reads this
            // form's properties.
            ExecuteCommand(() => new GridLineCreate(wrapper, this).Execute());
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            CGridLineSetupCache.Default = null;
        }

        private void check_Clicked(object sender, EventArgs e)
        {
            AnewExecuteDbl();
        }

        /// <summary>
        /// Each width is null when its box has no value, and ValidateParams relies on that.
        /// </summary>
        public double? LeftWidth { get { return txtLeftWidth.Value; } }

        public double? RightWidth { get { return txtRightWidth.Value; } }

        public double? TopWidth { get { return txtTopWidth.Value; } }

        public double? BottomWidth { get { return txtBottomWidth.Value; } }

        /// <summary>
        /// Each read returns a new, empty set.
        /// </summary>
        public NamedParamSet Parameters { get { return new NamedParamSet(); } }

        public CreateStyles CreateType
        {
            get
            {
                // Grid is checked before area; if neither is checked, the result is UsePoint,
                // which matches chkSingle being checked by default.
                if (this.chkGrid.Checked) return CreateStyles.UseGrid;
                if (this.chkArea.Checked) return CreateStyles.UseArea;
                return CreateStyles.UsePoint;
            }
        }

        public Form OwnerForm
        {
            get { return this; }
        }

        /// <summary>
        /// 检验输入参数: at least one offset must be given.
        /// </summary>
        public bool ValidateParams()
        {
            // Only the case where all four widths are null fails; one given offset is enough.
            if (LeftWidth == null && RightWidth == null && TopWidth == null && BottomWidth == null)
            {
                MessageShowBase.Infomation("请输入网格线的偏移距离！");
                return false;
            }
            return true;
        }
    }
}
