namespace ZENTANOR.RevitBeam.Underprop
{
    partial class LinkForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboTopWidth = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.cboTopHeight = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cboDownWidth = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.cboDownHeight = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.grpCenter = new System.Windows.Forms.GroupBox();
            this.cboCenterWidth = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboLength = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Size = new System.Drawing.Size(143, 157);
            // 
            // picImg
            // 
            this.picImg.Size = new System.Drawing.Size(137, 137);
            this.picImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cboTopWidth);
            this.groupBox2.Controls.Add(this.cboTopHeight);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(154, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(157, 76);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "上连接板参数";
            // 
            // cboTopWidth
            // 
            this.cboTopWidth.AllowFireSelectedIndexChanged = true;
            this.cboTopWidth.FormattingEnabled = true;
            this.cboTopWidth.HistoryDataCacheName = null;
            this.cboTopWidth.Location = new System.Drawing.Point(71, 22);
            this.cboTopWidth.MaxValue = null;
            this.cboTopWidth.MinValue = null;
            this.cboTopWidth.Name = "cboTopWidth";
            this.cboTopWidth.NumberOnly = true;
            this.cboTopWidth.Size = new System.Drawing.Size(76, 20);
            this.cboTopWidth.TabIndex = 2;
            this.cboTopWidth.Value = null;
            // 
            // cboTopHeight
            // 
            this.cboTopHeight.AllowFireSelectedIndexChanged = true;
            this.cboTopHeight.FormattingEnabled = true;
            this.cboTopHeight.HistoryDataCacheName = null;
            this.cboTopHeight.Location = new System.Drawing.Point(71, 47);
            this.cboTopHeight.MaxValue = null;
            this.cboTopHeight.MinValue = null;
            this.cboTopHeight.Name = "cboTopHeight";
            this.cboTopHeight.NumberOnly = true;
            this.cboTopHeight.Size = new System.Drawing.Size(76, 20);
            this.cboTopHeight.TabIndex = 3;
            this.cboTopHeight.Value = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "剪裁后高";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "剪裁后宽";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cboDownWidth);
            this.groupBox3.Controls.Add(this.cboDownHeight);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new System.Drawing.Point(154, 88);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(157, 76);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "下连接板参数";
            // 
            // cboDownWidth
            // 
            this.cboDownWidth.AllowFireSelectedIndexChanged = true;
            this.cboDownWidth.FormattingEnabled = true;
            this.cboDownWidth.HistoryDataCacheName = null;
            this.cboDownWidth.Location = new System.Drawing.Point(71, 22);
            this.cboDownWidth.MaxValue = null;
            this.cboDownWidth.MinValue = null;
            this.cboDownWidth.Name = "cboDownWidth";
            this.cboDownWidth.NumberOnly = true;
            this.cboDownWidth.Size = new System.Drawing.Size(76, 20);
            this.cboDownWidth.TabIndex = 2;
            this.cboDownWidth.Value = null;
            // 
            // cboDownHeight
            // 
            this.cboDownHeight.AllowFireSelectedIndexChanged = true;
            this.cboDownHeight.FormattingEnabled = true;
            this.cboDownHeight.HistoryDataCacheName = null;
            this.cboDownHeight.Location = new System.Drawing.Point(71, 47);
            this.cboDownHeight.MaxValue = null;
            this.cboDownHeight.MinValue = null;
            this.cboDownHeight.Name = "cboDownHeight";
            this.cboDownHeight.NumberOnly = true;
            this.cboDownHeight.Size = new System.Drawing.Size(76, 20);
            this.cboDownHeight.TabIndex = 3;
            this.cboDownHeight.Value = null;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "剪裁后高";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "剪裁后宽";
            // 
            // grpCenter
            // 
            this.grpCenter.Controls.Add(this.cboCenterWidth);
            this.grpCenter.Controls.Add(this.label5);
            this.grpCenter.Controls.Add(this.cboLength);
            this.grpCenter.Controls.Add(this.label6);
            this.grpCenter.Location = new System.Drawing.Point(7, 170);
            this.grpCenter.Name = "grpCenter";
            this.grpCenter.Size = new System.Drawing.Size(304, 47);
            this.grpCenter.TabIndex = 26;
            this.grpCenter.TabStop = false;
            this.grpCenter.Text = "中间连接板参数";
            // 
            // cboCenterWidth
            // 
            this.cboCenterWidth.AllowFireSelectedIndexChanged = true;
            this.cboCenterWidth.FormattingEnabled = true;
            this.cboCenterWidth.HistoryDataCacheName = null;
            this.cboCenterWidth.Location = new System.Drawing.Point(218, 20);
            this.cboCenterWidth.MaxValue = null;
            this.cboCenterWidth.MinValue = null;
            this.cboCenterWidth.Name = "cboCenterWidth";
            this.cboCenterWidth.NumberOnly = true;
            this.cboCenterWidth.Size = new System.Drawing.Size(76, 20);
            this.cboCenterWidth.TabIndex = 3;
            this.cboCenterWidth.Value = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(159, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "剪裁宽度";
            // 
            // cboLength
            // 
            this.cboLength.AllowFireSelectedIndexChanged = true;
            this.cboLength.FormattingEnabled = true;
            this.cboLength.HistoryDataCacheName = null;
            this.cboLength.Location = new System.Drawing.Point(71, 20);
            this.cboLength.MaxValue = null;
            this.cboLength.MinValue = null;
            this.cboLength.Name = "cboLength";
            this.cboLength.NumberOnly = true;
            this.cboLength.Size = new System.Drawing.Size(76, 20);
            this.cboLength.TabIndex = 2;
            this.cboLength.Value = null;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "长    度";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(155, 222);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 27;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(236, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // LinkForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(316, 250);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpCenter);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "LinkForm";
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.grpCenter, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpCenter.ResumeLayout(false);
            this.grpCenter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.GroupBox groupBox2;
        protected ZENTANOR.DotNetDll.WinForms.NumericComBox cboTopWidth;
        protected ZENTANOR.DotNetDll.WinForms.NumericComBox cboTopHeight;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.GroupBox groupBox3;
        protected ZENTANOR.DotNetDll.WinForms.NumericComBox cboDownWidth;
        protected ZENTANOR.DotNetDll.WinForms.NumericComBox cboDownHeight;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.GroupBox grpCenter;
        protected ZENTANOR.DotNetDll.WinForms.NumericComBox cboLength;
        protected System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        protected ZENTANOR.DotNetDll.WinForms.NumericComBox cboCenterWidth;
        protected System.Windows.Forms.Label label5;
    }
}
