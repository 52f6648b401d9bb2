namespace ZENTANOR.T3ptToRevit.Forms
{
    partial class SelectViewSheetForm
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

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstBox = new System.Windows.Forms.ListBox();
            this.txtSize = new System.Windows.Forms.TextBox();
            this.rdoAuto = new System.Windows.Forms.RadioButton();
            this.rdoA4 = new System.Windows.Forms.RadioButton();
            this.rdoA3 = new System.Windows.Forms.RadioButton();
            this.rdoA2 = new System.Windows.Forms.RadioButton();
            this.rdoA1 = new System.Windows.Forms.RadioButton();
            this.rdoA0 = new System.Windows.Forms.RadioButton();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chklbJointType = new System.Windows.Forms.CheckedListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBox1.Controls.Add(this.lstBox);
            this.groupBox1.Controls.Add(this.txtSize);
            this.groupBox1.Controls.Add(this.rdoAuto);
            this.groupBox1.Controls.Add(this.rdoA4);
            this.groupBox1.Controls.Add(this.rdoA3);
            this.groupBox1.Controls.Add(this.rdoA2);
            this.groupBox1.Controls.Add(this.rdoA1);
            this.groupBox1.Controls.Add(this.rdoA0);
            this.groupBox1.Location = new System.Drawing.Point(179, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(210, 180);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "图幅尺寸";
            // 
            // lstBox
            // 
            this.lstBox.FormattingEnabled = true;
            this.lstBox.ItemHeight = 12;
            this.lstBox.Location = new System.Drawing.Point(65, 17);
            this.lstBox.Name = "lstBox";
            this.lstBox.Size = new System.Drawing.Size(139, 112);
            this.lstBox.TabIndex = 9;
            this.lstBox.SelectedIndexChanged += new System.EventHandler(this.lstBox_SelectedIndexChanged);
            // 
            // txtSize
            // 
            this.txtSize.Location = new System.Drawing.Point(89, 140);
            this.txtSize.Name = "txtSize";
            this.txtSize.Size = new System.Drawing.Size(115, 21);
            this.txtSize.TabIndex = 2;
            // 
            // rdoAuto
            // 
            this.rdoAuto.AutoSize = true;
            this.rdoAuto.Location = new System.Drawing.Point(24, 141);
            this.rdoAuto.Name = "rdoAuto";
            this.rdoAuto.Size = new System.Drawing.Size(59, 16);
            this.rdoAuto.TabIndex = 8;
            this.rdoAuto.TabStop = true;
            this.rdoAuto.Text = "自定义";
            this.rdoAuto.UseVisualStyleBackColor = true;
            this.rdoAuto.CheckedChanged += new System.EventHandler(this.rdoA0_CheckedChanged);
            // 
            // rdoA4
            // 
            this.rdoA4.AutoSize = true;
            this.rdoA4.Location = new System.Drawing.Point(24, 111);
            this.rdoA4.Name = "rdoA4";
            this.rdoA4.Size = new System.Drawing.Size(35, 16);
            this.rdoA4.TabIndex = 7;
            this.rdoA4.TabStop = true;
            this.rdoA4.Tag = "";
            this.rdoA4.Text = "A4";
            this.rdoA4.UseVisualStyleBackColor = true;
            this.rdoA4.CheckedChanged += new System.EventHandler(this.rdoA0_CheckedChanged);
            // 
            // rdoA3
            // 
            this.rdoA3.AutoSize = true;
            this.rdoA3.Location = new System.Drawing.Point(24, 89);
            this.rdoA3.Name = "rdoA3";
            this.rdoA3.Size = new System.Drawing.Size(35, 16);
            this.rdoA3.TabIndex = 6;
            this.rdoA3.TabStop = true;
            this.rdoA3.Text = "A3";
            this.rdoA3.UseVisualStyleBackColor = true;
            this.rdoA3.CheckedChanged += new System.EventHandler(this.rdoA0_CheckedChanged);
            // 
            // rdoA2
            // 
            this.rdoA2.AutoSize = true;
            this.rdoA2.Location = new System.Drawing.Point(24, 67);
            this.rdoA2.Name = "rdoA2";
            this.rdoA2.Size = new System.Drawing.Size(35, 16);
            this.rdoA2.TabIndex = 5;
            this.rdoA2.TabStop = true;
            this.rdoA2.Text = "A2";
            this.rdoA2.UseVisualStyleBackColor = true;
            this.rdoA2.CheckedChanged += new System.EventHandler(this.rdoA0_CheckedChanged);
            // 
            // rdoA1
            // 
            this.rdoA1.AutoSize = true;
            this.rdoA1.Location = new System.Drawing.Point(24, 45);
            this.rdoA1.Name = "rdoA1";
            this.rdoA1.Size = new System.Drawing.Size(35, 16);
            this.rdoA1.TabIndex = 4;
            this.rdoA1.TabStop = true;
            this.rdoA1.Text = "A1";
            this.rdoA1.UseVisualStyleBackColor = true;
            this.rdoA1.CheckedChanged += new System.EventHandler(this.rdoA0_CheckedChanged);
            // 
            // rdoA0
            // 
            this.rdoA0.AutoSize = true;
            this.rdoA0.Location = new System.Drawing.Point(24, 23);
            this.rdoA0.Name = "rdoA0";
            this.rdoA0.Size = new System.Drawing.Size(35, 16);
            this.rdoA0.TabIndex = 2;
            this.rdoA0.TabStop = true;
            this.rdoA0.Text = "A0";
            this.rdoA0.UseVisualStyleBackColor = true;
            this.rdoA0.CheckedChanged += new System.EventHandler(this.rdoA0_CheckedChanged);
            // 
            // btnSure
            // 
            this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSure.Location = new System.Drawing.Point(233, 198);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 0;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(314, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chklbJointType
            // 
            this.chklbJointType.CheckOnClick = true;
            this.chklbJointType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chklbJointType.FormattingEnabled = true;
            this.chklbJointType.Location = new System.Drawing.Point(3, 17);
            this.chklbJointType.Name = "chklbJointType";
            this.chklbJointType.Size = new System.Drawing.Size(164, 160);
            this.chklbJointType.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chklbJointType);
            this.groupBox2.Location = new System.Drawing.Point(3, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(170, 180);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "节点类型";
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Checked = true;
            this.chkSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectAll.Location = new System.Drawing.Point(6, 202);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(48, 16);
            this.chkSelectAll.TabIndex = 16;
            this.chkSelectAll.Text = "全选";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // SelectViewSheetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 226);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SelectViewSheetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图框选择";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtSize;
        private System.Windows.Forms.RadioButton rdoAuto;
        private System.Windows.Forms.RadioButton rdoA4;
        private System.Windows.Forms.RadioButton rdoA3;
        private System.Windows.Forms.RadioButton rdoA2;
        private System.Windows.Forms.RadioButton rdoA1;
        private System.Windows.Forms.RadioButton rdoA0;
        private System.Windows.Forms.ListBox lstBox;
        private System.Windows.Forms.CheckedListBox chklbJointType;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkSelectAll;
    }
}
