namespace ZENTANOR.RevitBeam.Underprop {
    partial class TopUnderpropForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboPlaneSection;
        protected System.Windows.Forms.Label label12;
        protected ZENTANOR.DotNetDll.WinForms.NumericComBox cboFLength;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rdoX;
        private System.Windows.Forms.RadioButton rdoPeopel;
        private System.Windows.Forms.Button btnLJParam;
        private System.Windows.Forms.Label label13;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.cboPlaneSection = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label12 = new System.Windows.Forms.Label();
            this.cboFLength = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rdoX = new System.Windows.Forms.RadioButton();
            this.rdoPeopel = new System.Windows.Forms.RadioButton();
            this.btnLJParam = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.cboPlaneSection);
            this.groupBox2.Location = new System.Drawing.Point(149, 5);
            this.groupBox2.Size = new System.Drawing.Size(147, 204);
            this.groupBox2.Controls.SetChildIndex(this.txtFamilyName, 0);
            this.groupBox2.Controls.SetChildIndex(this.cboLength, 0);
            this.groupBox2.Controls.SetChildIndex(this.cboThickness, 0);
            this.groupBox2.Controls.SetChildIndex(this.cboCenterLength, 0);
            this.groupBox2.Controls.SetChildIndex(this.label3, 0);
            this.groupBox2.Controls.SetChildIndex(this.label1, 0);
            this.groupBox2.Controls.SetChildIndex(this.cboSection, 0);
            this.groupBox2.Controls.SetChildIndex(this.label4, 0);
            this.groupBox2.Controls.SetChildIndex(this.label5, 0);
            this.groupBox2.Controls.SetChildIndex(this.cboGangCai, 0);
            this.groupBox2.Controls.SetChildIndex(this.cboPlaneSection, 0);
            this.groupBox2.Controls.SetChildIndex(this.label2, 0);
            this.groupBox2.Controls.SetChildIndex(this.label11, 0);
            this.groupBox2.Controls.SetChildIndex(this.label13, 0);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.cboFLength);
            this.groupBox3.Location = new System.Drawing.Point(302, 5);
            this.groupBox3.Size = new System.Drawing.Size(118, 179);
            this.groupBox3.Controls.SetChildIndex(this.cboCLength, 0);
            this.groupBox3.Controls.SetChildIndex(this.cboBLength, 0);
            this.groupBox3.Controls.SetChildIndex(this.cboALength, 0);
            this.groupBox3.Controls.SetChildIndex(this.cboELength, 0);
            this.groupBox3.Controls.SetChildIndex(this.label10, 0);
            this.groupBox3.Controls.SetChildIndex(this.label9, 0);
            this.groupBox3.Controls.SetChildIndex(this.label8, 0);
            this.groupBox3.Controls.SetChildIndex(this.label6, 0);
            this.groupBox3.Controls.SetChildIndex(this.cboDLength, 0);
            this.groupBox3.Controls.SetChildIndex(this.label7, 0);
            this.groupBox3.Controls.SetChildIndex(this.cboFLength, 0);
            this.groupBox3.Controls.SetChildIndex(this.label12, 0);
            // 
            // groupBox1
            // 
            this.groupBox1.Size = new System.Drawing.Size(139, 158);
            // 
            // cboGangCai
            // 
            this.cboGangCai.Location = new System.Drawing.Point(65, 23);
            // 
            // cboSection
            // 
            this.cboSection.Location = new System.Drawing.Point(65, 74);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 183);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 77);
            this.label2.Text = "支撑角钢";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 157);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 26);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 131);
            // 
            // cboCenterLength
            // 
            this.cboCenterLength.Location = new System.Drawing.Point(65, 179);
            // 
            // cboThickness
            // 
            this.cboThickness.Location = new System.Drawing.Point(65, 153);
            // 
            // cboLength
            // 
            this.cboLength.Location = new System.Drawing.Point(65, 127);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(11, 126);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(11, 102);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(11, 74);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(11, 48);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(11, 22);
            // 
            // cboELength
            // 
            this.cboELength.Location = new System.Drawing.Point(33, 126);
            // 
            // cboALength
            // 
            this.cboALength.Location = new System.Drawing.Point(33, 22);
            // 
            // cboDLength
            // 
            this.cboDLength.Location = new System.Drawing.Point(33, 100);
            // 
            // cboBLength
            // 
            this.cboBLength.Location = new System.Drawing.Point(33, 48);
            // 
            // cboCLength
            // 
            this.cboCLength.Location = new System.Drawing.Point(33, 74);
            // 
            // picImg
            // 
            this.picImg.Size = new System.Drawing.Size(133, 138);
            this.picImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(6, 51);
            // 
            // txtFamilyName
            // 
            this.txtFamilyName.Location = new System.Drawing.Point(65, 49);
            // 
            // cboPlaneSection
            // 
            this.cboPlaneSection.AllowFireSelectedIndexChanged = true;
            this.cboPlaneSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlaneSection.FormattingEnabled = true;
            this.cboPlaneSection.HistoryDataCacheName = null;
            this.cboPlaneSection.Location = new System.Drawing.Point(65, 100);
            this.cboPlaneSection.MaxValue = null;
            this.cboPlaneSection.MinValue = null;
            this.cboPlaneSection.Name = "cboPlaneSection";
            this.cboPlaneSection.NumberOnly = false;
            this.cboPlaneSection.Size = new System.Drawing.Size(76, 20);
            this.cboPlaneSection.TabIndex = 11;
            this.cboPlaneSection.Value = null;
            this.cboPlaneSection.TextChanged += new System.EventHandler(this.cboPlaneSection_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(11, 152);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(16, 16);
            this.label12.TabIndex = 18;
            this.label12.Text = "f";
            // 
            // cboFLength
            // 
            this.cboFLength.AllowFireSelectedIndexChanged = true;
            this.cboFLength.FormattingEnabled = true;
            this.cboFLength.HistoryDataCacheName = null;
            this.cboFLength.Location = new System.Drawing.Point(33, 152);
            this.cboFLength.MaxValue = null;
            this.cboFLength.MinValue = null;
            this.cboFLength.Name = "cboFLength";
            this.cboFLength.NumberOnly = true;
            this.cboFLength.Size = new System.Drawing.Size(76, 20);
            this.cboFLength.TabIndex = 17;
            this.cboFLength.Value = null;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rdoX);
            this.groupBox4.Controls.Add(this.rdoPeopel);
            this.groupBox4.Location = new System.Drawing.Point(4, 169);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(139, 40);
            this.groupBox4.TabIndex = 38;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "支撑类型";
            // 
            // rdoX
            // 
            this.rdoX.AutoSize = true;
            this.rdoX.Checked = true;
            this.rdoX.Location = new System.Drawing.Point(13, 16);
            this.rdoX.Name = "rdoX";
            this.rdoX.Size = new System.Drawing.Size(53, 16);
            this.rdoX.TabIndex = 39;
            this.rdoX.TabStop = true;
            this.rdoX.Text = "X形撑";
            this.rdoX.UseVisualStyleBackColor = true;
            this.rdoX.CheckedChanged += new System.EventHandler(this.rdoX_CheckedChanged);
            // 
            // rdoPeopel
            // 
            this.rdoPeopel.AutoSize = true;
            this.rdoPeopel.Location = new System.Drawing.Point(72, 16);
            this.rdoPeopel.Name = "rdoPeopel";
            this.rdoPeopel.Size = new System.Drawing.Size(59, 16);
            this.rdoPeopel.TabIndex = 40;
            this.rdoPeopel.Text = "人字撑";
            this.rdoPeopel.UseVisualStyleBackColor = true;
            this.rdoPeopel.CheckedChanged += new System.EventHandler(this.rdoX_CheckedChanged);
            // 
            // btnLJParam
            // 
            this.btnLJParam.Location = new System.Drawing.Point(345, 186);
            this.btnLJParam.Name = "btnLJParam";
            this.btnLJParam.Size = new System.Drawing.Size(75, 23);
            this.btnLJParam.TabIndex = 39;
            this.btnLJParam.Text = "连接板参数";
            this.btnLJParam.UseVisualStyleBackColor = true;
            this.btnLJParam.Click += new System.EventHandler(this.btnLJParam_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 103);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 40;
            this.label13.Text = "水平角钢";
            // 
            // TopUnderpropForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 212);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnLJParam);
            this.Name = "TopUnderpropForm";
            this.Text = "上柱支撑参数设定";
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.btnLJParam, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox4, 0);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion


    }
}
