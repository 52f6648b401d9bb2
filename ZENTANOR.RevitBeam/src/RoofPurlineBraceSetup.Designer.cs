namespace ZENTANOR.RevitBeam
{
    partial class RoofPurlineBraceSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmbSectionParam = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbBoltParam = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cmbSteelParam = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboDistance = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboAngle = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkUseRange = new System.Windows.Forms.RadioButton();
            this.chkUsePickPoint = new System.Windows.Forms.RadioButton();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmbSectionParam);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.cmbBoltParam);
            this.groupBox5.Controls.Add(this.cmbSteelParam);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Location = new System.Drawing.Point( 194, 12 );
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding( 5, 3, 5, 5 );
            this.groupBox5.Size = new System.Drawing.Size( 212, 107 );
            this.groupBox5.TabIndex = 17;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "截面参数";
            // 
            // cmbSectionParam
            // 
            this.cmbSectionParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSectionParam.FormattingEnabled = true;
            this.cmbSectionParam.Location = new System.Drawing.Point( 75, 21 );
            this.cmbSectionParam.MaxValue = null;
            this.cmbSectionParam.MinValue = null;
            this.cmbSectionParam.Name = "cmbSectionParam";
            this.cmbSectionParam.NumberOnly = false;
            this.cmbSectionParam.Size = new System.Drawing.Size( 122, 20 );
            this.cmbSectionParam.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 16, 24 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 53, 12 );
            this.label3.TabIndex = 3;
            this.label3.Text = "截面型号";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 16, 50 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 53, 12 );
            this.label4.TabIndex = 5;
            this.label4.Text = "螺栓直径";
            // 
            // cmbBoltParam
            // 
            this.cmbBoltParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoltParam.FormattingEnabled = true;
            this.cmbBoltParam.Location = new System.Drawing.Point( 75, 47 );
            this.cmbBoltParam.MaxValue = null;
            this.cmbBoltParam.MinValue = null;
            this.cmbBoltParam.Name = "cmbBoltParam";
            this.cmbBoltParam.NumberOnly = false;
            this.cmbBoltParam.Size = new System.Drawing.Size( 122, 20 );
            this.cmbBoltParam.TabIndex = 8;
            // 
            // cmbSteelParam
            // 
            this.cmbSteelParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSteelParam.FormattingEnabled = true;
            this.cmbSteelParam.Location = new System.Drawing.Point( 75, 73 );
            this.cmbSteelParam.MaxValue = null;
            this.cmbSteelParam.MinValue = null;
            this.cmbSteelParam.Name = "cmbSteelParam";
            this.cmbSteelParam.NumberOnly = false;
            this.cmbSteelParam.Size = new System.Drawing.Size( 122, 20 );
            this.cmbSteelParam.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 16, 76 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 53, 12 );
            this.label5.TabIndex = 7;
            this.label5.Text = "钢材型号";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.picPlanView);
            this.groupBox2.Location = new System.Drawing.Point( 8, 12 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 180, 253 );
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "预览图";
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.White;
            this.picPlanView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPlanView.Location = new System.Drawing.Point( 3, 17 );
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size( 174, 233 );
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPlanView.TabIndex = 20;
            this.picPlanView.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 22, 23 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 59, 12 );
            this.label1.TabIndex = 3;
            this.label1.Text = "连接孔距a";
            // 
            // cboDistance
            // 
            this.cboDistance.FormattingEnabled = true;
            this.cboDistance.Location = new System.Drawing.Point( 87, 20 );
            this.cboDistance.MaxValue = null;
            this.cboDistance.MinValue = null;
            this.cboDistance.Name = "cboDistance";
            this.cboDistance.NumberOnly = false;
            this.cboDistance.Size = new System.Drawing.Size( 106, 20 );
            this.cboDistance.TabIndex = 4;
            this.cboDistance.Text = "600";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboAngle);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cboDistance);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point( 194, 125 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding( 5, 3, 5, 5 );
            this.groupBox1.Size = new System.Drawing.Size( 212, 77 );
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "连接尺寸";
            // 
            // cboAngle
            // 
            this.cboAngle.FormattingEnabled = true;
            this.cboAngle.Items.AddRange(new object[] {
            "0",
            "15",
            "30",
            "45",
            "60",
            "75"});
            this.cboAngle.Location = new System.Drawing.Point( 86, 46 );
            this.cboAngle.MaxValue = null;
            this.cboAngle.MinValue = null;
            this.cboAngle.Name = "cboAngle";
            this.cboAngle.NumberOnly = false;
            this.cboAngle.Size = new System.Drawing.Size( 106, 20 );
            this.cboAngle.TabIndex = 6;
            this.cboAngle.Text = "45";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 28, 49 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 53, 12 );
            this.label2.TabIndex = 5;
            this.label2.Text = "连接角度";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkUseRange);
            this.groupBox3.Controls.Add(this.chkUsePickPoint);
            this.groupBox3.Location = new System.Drawing.Point( 194, 215 );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size( 212, 50 );
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "操作方式";
            // 
            // chkUseRange
            // 
            this.chkUseRange.AutoSize = true;
            this.chkUseRange.Location = new System.Drawing.Point( 145, 22 );
            this.chkUseRange.Name = "chkUseRange";
            this.chkUseRange.Size = new System.Drawing.Size( 47, 16 );
            this.chkUseRange.TabIndex = 2;
            this.chkUseRange.Text = "区域";
            this.chkUseRange.UseVisualStyleBackColor = true;
            // 
            // chkUsePickPoint
            // 
            this.chkUsePickPoint.AutoSize = true;
            this.chkUsePickPoint.Checked = true;
            this.chkUsePickPoint.Location = new System.Drawing.Point( 20, 22 );
            this.chkUsePickPoint.Name = "chkUsePickPoint";
            this.chkUsePickPoint.Size = new System.Drawing.Size( 107, 16 );
            this.chkUsePickPoint.TabIndex = 0;
            this.chkUsePickPoint.TabStop = true;
            this.chkUsePickPoint.Text = "屋面檩条和主梁";
            this.chkUsePickPoint.UseVisualStyleBackColor = true;
            // 
            // RoofPurlineBraceSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 412, 273 );
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox2);
            this.Name = "RoofPurlineBraceSetup";
            this.Text = "隅撑参数设定";
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox5;
        private DotNetDll.WinForms.ComboBoxEx cmbSectionParam;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DotNetDll.WinForms.ComboBoxEx cmbBoltParam;
        private DotNetDll.WinForms.ComboBoxEx cmbSteelParam;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox picPlanView;
        private System.Windows.Forms.Label label1;
        private DotNetDll.WinForms.ComboBoxEx cboDistance;
        private System.Windows.Forms.GroupBox groupBox1;
        private DotNetDll.WinForms.ComboBoxEx cboAngle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton chkUseRange;
        private System.Windows.Forms.RadioButton chkUsePickPoint;
    }
}
