using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitBeam.Underprop
{
    /// <summary>
    /// 支撑参数对话框的基类（柱间支撑、上柱支撑、屋面支撑）：左边示意图，中间支撑的钢材、
    /// 截面和连接板尺寸，右边 a～e 定位尺寸。尺寸按毫米输入，以 Revit 内部单位给出。
    /// 对话框打开后即按这些参数反复布置支撑（BaseManage.CreateUnderprop）。
    /// </summary>
    public class BaseUnderpropForm : ModelessForm
    {
        protected IntPtr handle;

        protected GroupBox groupBox1;
        protected PictureBox picImg;
        protected GroupBox groupBox2;
        protected Label label1;
        protected ComboBoxEx cboGangCai;
        protected Label label11;
        protected ComboBoxEx txtFamilyName;
        protected Label label2;
        protected ComboBoxEx cboSection;
        protected Label label3;
        protected NumericComBox cboLength;
        protected Label label4;
        protected NumericComBox cboThickness;
        protected Label label5;
        protected NumericComBox cboCenterLength;
        protected GroupBox groupBox3;
        protected Label label10;
        protected NumericComBox cboALength;
        protected Label label9;
        protected NumericComBox cboBLength;
        protected Label label8;
        protected NumericComBox cboCLength;
        protected Label label7;
        protected NumericComBox cboDLength;
        protected Label label6;
        protected NumericComBox cboELength;

        public BaseUnderpropForm()
        {
            InitializeComponent();
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.picImg = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboGangCai = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label11 = new System.Windows.Forms.Label();
            this.txtFamilyName = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.cboSection = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.cboLength = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboThickness = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboCenterLength = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cboALength = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cboBLength = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboCLength = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboDLength = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboELength = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // groupBox1
            this.groupBox1.Controls.Add(this.picImg);
            this.groupBox1.Location = new System.Drawing.Point(4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(128, 179);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "示意图";
            // picImg
            this.picImg.Location = new System.Drawing.Point(3, 17);
            this.picImg.Name = "picImg";
            this.picImg.Size = new System.Drawing.Size(122, 159);
            this.picImg.TabIndex = 0;
            this.picImg.TabStop = false;
            // groupBox2
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cboGangCai);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.txtFamilyName);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cboSection);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cboLength);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.cboThickness);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cboCenterLength);
            this.groupBox2.Location = new System.Drawing.Point(138, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(147, 179);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "支撑参数";
            // 钢材
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Text = "钢    材";
            this.cboGangCai.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGangCai.Location = new System.Drawing.Point(65, 23);
            this.cboGangCai.Name = "cboGangCai";
            this.cboGangCai.Size = new System.Drawing.Size(76, 20);
            this.cboGangCai.TabIndex = 1;
            // 型钢
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 51);
            this.label11.Name = "label11";
            this.label11.Text = "型    钢";
            this.txtFamilyName.Location = new System.Drawing.Point(65, 48);
            this.txtFamilyName.Name = "txtFamilyName";
            this.txtFamilyName.Size = new System.Drawing.Size(76, 20);
            this.txtFamilyName.TabIndex = 2;
            // 截面
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 77);
            this.label2.Name = "label2";
            this.label2.Text = "截    面";
            this.cboSection.Location = new System.Drawing.Point(65, 74);
            this.cboSection.Name = "cboSection";
            this.cboSection.Size = new System.Drawing.Size(76, 20);
            this.cboSection.TabIndex = 3;
            this.cboSection.TextChanged += new System.EventHandler(this.cboSection_TextChanged);
            // 搭接长度
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 103);
            this.label3.Name = "label3";
            this.label3.Text = "搭接长度";
            this.cboLength.Location = new System.Drawing.Point(65, 100);
            this.cboLength.Name = "cboLength";
            this.cboLength.Size = new System.Drawing.Size(76, 20);
            this.cboLength.TabIndex = 4;
            // 板厚
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 129);
            this.label4.Name = "label4";
            this.label4.Text = "板    厚";
            this.cboThickness.Location = new System.Drawing.Point(65, 126);
            this.cboThickness.Name = "cboThickness";
            this.cboThickness.Size = new System.Drawing.Size(76, 20);
            this.cboThickness.TabIndex = 5;
            // 边距形心
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 155);
            this.label5.Name = "label5";
            this.label5.Text = "边距形心";
            this.cboCenterLength.Location = new System.Drawing.Point(65, 152);
            this.cboCenterLength.Name = "cboCenterLength";
            this.cboCenterLength.Size = new System.Drawing.Size(76, 20);
            this.cboCenterLength.TabIndex = 6;
            // groupBox3
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.cboALength);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.cboBLength);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.cboCLength);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.cboDLength);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.cboELength);
            this.groupBox3.Location = new System.Drawing.Point(291, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(118, 155);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "定位尺寸";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 25);
            this.label10.Name = "label10";
            this.label10.Text = "a";
            this.cboALength.Location = new System.Drawing.Point(33, 22);
            this.cboALength.Name = "cboALength";
            this.cboALength.Size = new System.Drawing.Size(76, 20);
            this.cboALength.TabIndex = 1;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 51);
            this.label9.Name = "label9";
            this.label9.Text = "b";
            this.cboBLength.Location = new System.Drawing.Point(33, 48);
            this.cboBLength.Name = "cboBLength";
            this.cboBLength.Size = new System.Drawing.Size(76, 20);
            this.cboBLength.TabIndex = 2;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 77);
            this.label8.Name = "label8";
            this.label8.Text = "c";
            this.cboCLength.Location = new System.Drawing.Point(33, 74);
            this.cboCLength.Name = "cboCLength";
            this.cboCLength.Size = new System.Drawing.Size(76, 20);
            this.cboCLength.TabIndex = 3;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 103);
            this.label7.Name = "label7";
            this.label7.Text = "d";
            this.cboDLength.Location = new System.Drawing.Point(33, 100);
            this.cboDLength.Name = "cboDLength";
            this.cboDLength.Size = new System.Drawing.Size(76, 20);
            this.cboDLength.TabIndex = 4;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 129);
            this.label6.Name = "label6";
            this.label6.Text = "e";
            this.cboELength.Location = new System.Drawing.Point(33, 126);
            this.cboELength.Name = "cboELength";
            this.cboELength.Size = new System.Drawing.Size(76, 20);
            this.cboELength.TabIndex = 5;
            // BaseUnderpropForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 188);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Name = "BaseUnderpropForm";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// 连接板参数对话框
        /// </summary>
        public BaseLinkForm Link { get; set; }

        /// <summary>
        /// 支撑截面型号（如 2L80x5）
        /// </summary>
        public string Section
        {
            get { return cboSection.Text; }
        }

        /// <summary>
        /// 支撑型钢的截面类型
        /// </summary>
        public SectionEnum SecEnum
        {
            get { return SectionDefinition.ToEnum(txtFamilyName.Text); }
        }

        /// <summary>
        /// 搭接长度
        /// </summary>
        public double Length { get { return ToAPI(cboLength); } }

        /// <summary>
        /// 连接板厚度
        /// </summary>
        public double Thickness { get { return ToAPI(cboThickness); } }

        /// <summary>
        /// 边距形心
        /// </summary>
        public double CenterLength { get { return ToAPI(cboCenterLength); } }

        public double A { get { return ToAPI(cboALength); } }
        public double B { get { return ToAPI(cboBLength); } }
        public double C { get { return ToAPI(cboCLength); } }
        public double D { get { return ToAPI(cboDLength); } }
        public double E { get { return ToAPI(cboELength); } }

        /// <summary>
        /// 支撑（型钢）宽度，布置时由截面取得
        /// </summary>
        public double UnderpropWidth { get; set; }

        /// <summary>
        /// 柱距，布置时由柱的位置取得
        /// </summary>
        public double ColumnWidth { get; set; }

        /// <summary>
        /// 柱高，布置时由柱的位置取得
        /// </summary>
        public double ColumnHeight { get; set; }

        /// <summary>
        /// Text that is not a number counts as 0.
        /// </summary>
        private static double ToAPI(ComboBox box)
        {
            double value;
            double.TryParse(box.Text, out value);
            return value.ConvertToAPI();
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            InitData();
        }

        /// <summary>
        /// 填入选项，取保存的数据或缺省值，再开始布置
        /// </summary>
        protected virtual void InitData()
        {
        }

        /// <summary>
        /// 按对话框的参数反复布置支撑，直到取消
        /// </summary>
        protected void ExecuteCommand()
        {
            ExecuteCommand(() => new BaseManage(wrapper, this).CreateUnderprop());
        }

        /// <summary>
        /// 截面选“更多..”时，从标准型钢规格中选一个型号
        /// </summary>
        protected void cboSection_TextChanged(object sender, EventArgs e)
        {
            ComboBox box = sender as ComboBox ?? cboSection;
            if (box.Text != "更多..")
            {
                return;
            }
            StandardSteelType steelType = StandardSteelType.ColumnZhiCheng;
            if (this is TopUnderpropForm)
            {
                steelType = StandardSteelType.TopColumnZhiCheng;
            }
            else if (this is PlaneUnderpropForm)
            {
                steelType = StandardSteelType.RoofZhiCheng;
            }
            StandrdSteelDatailForm steelForm = new StandrdSteelDatailForm(steelType, null);
            steelForm.SteelTypeName = txtFamilyName.Text;
            if (steelForm.ShowDialog() == DialogResult.OK)
            {
                box.Text = steelForm.SteelModelNo;
            }
            else
            {
                box.SelectedIndex = 0;
            }
        }
    }
}
