using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.Underprop
{
    /// <summary>
    /// 人字形上柱支撑的连接板参数：上连接板的高和宽，下连接板剪裁后的宽和高。上连接板剪裁后的宽
    /// 由上柱支撑给定。尺寸按毫米输入，以 Revit 内部单位给出。
    /// </summary>
    public class TopLinkForm : BaseLinkForm
    {
        private IContainer components = null;
        private double topWidth;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboLJBWidth = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.cboLJBHeight = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cboDownWidth = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.cboDownHeight = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // picImg
            this.picImg.Image = global::ZENTANOR.RevitBeam.Properties.Resources.topColumnZCRLink;
            this.picImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // groupBox2
            this.groupBox2.Controls.Add(this.cboLJBWidth);
            this.groupBox2.Controls.Add(this.cboLJBHeight);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(153, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(157, 76);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "上连接板参数";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Text = "连接板宽";
            this.cboLJBWidth.Location = new System.Drawing.Point(71, 22);
            this.cboLJBWidth.Name = "cboLJBWidth";
            this.cboLJBWidth.Size = new System.Drawing.Size(76, 20);
            this.cboLJBWidth.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 51);
            this.label2.Name = "label2";
            this.label2.Text = "连接板高";
            this.cboLJBHeight.Location = new System.Drawing.Point(71, 47);
            this.cboLJBHeight.Name = "cboLJBHeight";
            this.cboLJBHeight.Size = new System.Drawing.Size(76, 20);
            this.cboLJBHeight.TabIndex = 2;
            // groupBox3
            this.groupBox3.Controls.Add(this.cboDownWidth);
            this.groupBox3.Controls.Add(this.cboDownHeight);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new System.Drawing.Point(153, 86);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(157, 76);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "下连接板参数";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 25);
            this.label4.Name = "label4";
            this.label4.Text = "剪裁后宽";
            this.cboDownWidth.Location = new System.Drawing.Point(71, 22);
            this.cboDownWidth.Name = "cboDownWidth";
            this.cboDownWidth.Size = new System.Drawing.Size(76, 20);
            this.cboDownWidth.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 51);
            this.label3.Name = "label3";
            this.label3.Text = "剪裁后高";
            this.cboDownHeight.Location = new System.Drawing.Point(71, 47);
            this.cboDownHeight.Name = "cboDownHeight";
            this.cboDownHeight.Size = new System.Drawing.Size(76, 20);
            this.cboDownHeight.TabIndex = 2;
            // btnOk
            this.btnOk.Location = new System.Drawing.Point(153, 168);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 168);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // TopLinkForm
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(316, 196);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Name = "TopLinkForm";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private GroupBox groupBox2;
        private NumericComBox cboLJBWidth;
        private NumericComBox cboLJBHeight;
        private Label label1;
        private Label label2;
        private GroupBox groupBox3;
        private NumericComBox cboDownWidth;
        private NumericComBox cboDownHeight;
        private Label label3;
        private Label label4;
        private Button btnOk;
        private Button btnCancel;

        /// <param name="topWidth">上连接板剪裁后的宽（毫米）</param>
        public TopLinkForm(double topWidth)
        {
            this.topWidth = topWidth;
            InitializeComponent();
            AutoConfigForm();
        }

        protected override void InitData()
        {
            object[] widths = new object[] { 105, 115, 120, 125, 130, 135, 140, 145, 150, 160, 210, 225, 240 };
            object[] heights = new object[] { 185, 190, 200, 205, 210, 220, 225, 230, 235, 240, 265, 295, 305, 310 };
            cboLJBWidth.Items.Clear();
            cboLJBWidth.Items.AddRange(widths);
            cboLJBHeight.Items.Clear();
            cboLJBHeight.Items.AddRange(heights);
            cboDownWidth.Items.Clear();
            cboDownWidth.Items.AddRange(widths);
            cboDownHeight.Items.Clear();
            cboDownHeight.Items.AddRange(heights);
            if (!LoadFormData())
            {
                cboLJBWidth.Text = "210";
                cboLJBHeight.Text = "265";
                cboDownWidth.Text = "210";
                cboDownHeight.Text = "265";
            }
        }

        /// <summary>
        /// 上连接板剪裁后的宽
        /// </summary>
        public double TopWidth
        {
            get { return topWidth.ConvertToAPI(); }
        }

        /// <summary>
        /// 上连接板的宽；不是数字时为 210
        /// </summary>
        public double LJBWidth
        {
            get { return ToAPI(cboLJBWidth, 210); }
        }

        /// <summary>
        /// 上连接板的高；不是数字时为 265
        /// </summary>
        public double LJBHeight
        {
            get { return ToAPI(cboLJBHeight, 265); }
        }

        /// <summary>
        /// 下连接板剪裁后的宽；不是数字时为 210
        /// </summary>
        public double DownWidth
        {
            get { return ToAPI(cboDownWidth, 210); }
        }

        /// <summary>
        /// 下连接板剪裁后的高；不是数字时为 265
        /// </summary>
        public double DownHeight
        {
            get { return ToAPI(cboDownHeight, 265); }
        }

        private static double ToAPI(ComboBox box, double fallback)
        {
            double value;
            if (!double.TryParse(box.Text, out value))
            {
                value = fallback;
            }
            return value.ConvertToAPI();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }
    }
}
