/*
 * Shows a small dialog where the user picks elements either one at a time or by area. CreateStyle
 * maps the radio selection to a CreateStyles value, and the two buttons store OK or Cancel in
 * DialogResult for the caller to read.
 */
namespace ZENTANOR.RevitWall.WallModify
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ZENTANOR.RevitBaseDll;
    using ZENTANOR.RevitBaseDll.WinForms;

    public class PickForm : ModelessForm
    {

        private IContainer components;

        private RadioButton radSingle;
        private RadioButton radArea;
        private Button btnOK;
        private Button btnCancel;


        /// <summary>
        /// 构造函数
        /// </summary>
        public PickForm()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }
        /// <summary>
        /// 创建模式
        /// </summary>
        public ZENTANOR.RevitBaseDll.CreateStyles CreateStyle
        {
            get
            {
                if (this.radArea.Checked)
                {
                    return CreateStyles.Area;
                }
                return CreateStyles.Single;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Checking radSingle on every load makes Single the default each time the form opens,
            // whatever was chosen before.
            this.radSingle.Checked = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.radSingle = new System.Windows.Forms.RadioButton();
            this.radArea = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radSingle
            // 
            this.radSingle.AutoSize = true;
            this.radSingle.Location = new System.Drawing.Point(12, 8);
            this.radSingle.Name = "radSingle";
            this.radSingle.Size = new System.Drawing.Size(47, 16);
            this.radSingle.TabIndex = 0;
            this.radSingle.TabStop = true;
            this.radSingle.Text = "单选";
            this.radSingle.UseVisualStyleBackColor = true;
            // 
            // radArea
            // 
            this.radArea.AutoSize = true;
            this.radArea.Location = new System.Drawing.Point(98, 8);
            this.radArea.Name = "radArea";
            this.radArea.Size = new System.Drawing.Size(47, 16);
            this.radArea.TabIndex = 1;
            this.radArea.TabStop = true;
            this.radArea.Text = "框选";
            this.radArea.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(26, 30);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(49, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(98, 30);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(47, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PickForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(157, 54);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.radArea);
            this.Controls.Add(this.radSingle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PickForm";
            this.Text = "选择方式";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
