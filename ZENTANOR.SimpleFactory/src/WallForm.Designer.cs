namespace ZENTANOR.SimpleFactory
{
    partial class WallForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbTopLevel = new System.Windows.Forms.ComboBox();
            this.cmbBaseLevel = new System.Windows.Forms.ComboBox();
            this.txtTopOffSet = new System.Windows.Forms.TextBox();
            this.txtBaseOffSet = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboWidth = new System.Windows.Forms.ComboBox();
            this.cmbWallHeight = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbWallType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbWallKind = new System.Windows.Forms.ComboBox();
            this.labCateGory = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkSweep = new System.Windows.Forms.CheckBox();
            this.cmbSweepType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbTopLevel);
            this.groupBox1.Controls.Add(this.cmbBaseLevel);
            this.groupBox1.Controls.Add(this.txtTopOffSet);
            this.groupBox1.Controls.Add(this.txtBaseOffSet);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(5, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(402, 95);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "标高及偏移";
            // 
            // cmbTopLevel
            // 
            this.cmbTopLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTopLevel.FormattingEnabled = true;
            this.cmbTopLevel.Location = new System.Drawing.Point(77, 59);
            this.cmbTopLevel.Name = "cmbTopLevel";
            this.cmbTopLevel.Size = new System.Drawing.Size(138, 20);
            this.cmbTopLevel.TabIndex = 26;
            this.cmbTopLevel.SelectedIndexChanged += new System.EventHandler(this.cmbLevel_SelectedIndexChanged);
            // 
            // cmbBaseLevel
            // 
            this.cmbBaseLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaseLevel.FormattingEnabled = true;
            this.cmbBaseLevel.Location = new System.Drawing.Point(77, 26);
            this.cmbBaseLevel.Name = "cmbBaseLevel";
            this.cmbBaseLevel.Size = new System.Drawing.Size(138, 20);
            this.cmbBaseLevel.TabIndex = 25;
            this.cmbBaseLevel.SelectedIndexChanged += new System.EventHandler(this.cmbLevel_SelectedIndexChanged);
            // 
            // txtTopOffSet
            // 
            this.txtTopOffSet.Location = new System.Drawing.Point(299, 62);
            this.txtTopOffSet.Name = "txtTopOffSet";
            this.txtTopOffSet.Size = new System.Drawing.Size(91, 21);
            this.txtTopOffSet.TabIndex = 24;
            this.txtTopOffSet.TextChanged += new System.EventHandler(this.txtTopOffSet_TextChanged);
            // 
            // txtBaseOffSet
            // 
            this.txtBaseOffSet.Location = new System.Drawing.Point(299, 29);
            this.txtBaseOffSet.Name = "txtBaseOffSet";
            this.txtBaseOffSet.Size = new System.Drawing.Size(91, 21);
            this.txtBaseOffSet.TabIndex = 23;
            this.txtBaseOffSet.Text = "0";
            this.txtBaseOffSet.TextChanged += new System.EventHandler(this.txtBaseOffSet_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(232, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 17;
            this.label5.Text = "墙顶部偏移";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(232, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 16;
            this.label4.Text = "墙底部偏移";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "墙顶部标高";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "墙底部标高";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cboWidth);
            this.groupBox2.Controls.Add(this.cmbWallHeight);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cmbWallType);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cmbWallKind);
            this.groupBox2.Controls.Add(this.labCateGory);
            this.groupBox2.Location = new System.Drawing.Point(6, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(401, 85);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "基本设置";
            // 
            // cboWidth
            // 
            this.cboWidth.FormattingEnabled = true;
            this.cboWidth.Items.AddRange(new object[] {
            "140 ",
            "160 ",
            "180 ",
            "200 ",
            "250 ",
            "300",
            "350 ",
            "400",
            "450",
            "500 ",
            "600 ",
            "700 ",
            "800",
            "900"});
            this.cboWidth.Location = new System.Drawing.Point(284, 22);
            this.cboWidth.Name = "cboWidth";
            this.cboWidth.Size = new System.Drawing.Size(105, 20);
            this.cboWidth.TabIndex = 23;
            this.cboWidth.SelectedIndexChanged += new System.EventHandler(this.cboWidth_SelectedIndexChanged);
            this.cboWidth.TextChanged += new System.EventHandler(this.cboWidth_TextChanged);
            // 
            // cmbWallHeight
            // 
            this.cmbWallHeight.Enabled = false;
            this.cmbWallHeight.Location = new System.Drawing.Point(284, 57);
            this.cmbWallHeight.Name = "cmbWallHeight";
            this.cmbWallHeight.Size = new System.Drawing.Size(105, 21);
            this.cmbWallHeight.TabIndex = 22;
            this.cmbWallHeight.Text = "6000";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(250, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 21;
            this.label7.Text = "墙高";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(250, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 20;
            this.label6.Text = "墙宽";
            // 
            // cmbWallType
            // 
            this.cmbWallType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWallType.FormattingEnabled = true;
            this.cmbWallType.Location = new System.Drawing.Point(52, 57);
            this.cmbWallType.Name = "cmbWallType";
            this.cmbWallType.Size = new System.Drawing.Size(162, 20);
            this.cmbWallType.TabIndex = 19;
            this.cmbWallType.SelectedIndexChanged += new System.EventHandler(this.cmbWallType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "墙类型";
            // 
            // cmbWallKind
            // 
            this.cmbWallKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWallKind.FormattingEnabled = true;
            this.cmbWallKind.Location = new System.Drawing.Point(52, 22);
            this.cmbWallKind.Name = "cmbWallKind";
            this.cmbWallKind.Size = new System.Drawing.Size(162, 20);
            this.cmbWallKind.TabIndex = 17;
            this.cmbWallKind.SelectedIndexChanged += new System.EventHandler(this.cmbWallKind_SelectedIndexChanged);
            // 
            // labCateGory
            // 
            this.labCateGory.AutoSize = true;
            this.labCateGory.Location = new System.Drawing.Point(5, 25);
            this.labCateGory.Name = "labCateGory";
            this.labCateGory.Size = new System.Drawing.Size(41, 12);
            this.labCateGory.TabIndex = 16;
            this.labCateGory.Text = "墙类别";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(-15, -15);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(78, 16);
            this.checkBox1.TabIndex = 18;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkSweep);
            this.groupBox4.Controls.Add(this.cmbSweepType);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Location = new System.Drawing.Point(6, 204);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(401, 77);
            this.groupBox4.TabIndex = 19;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "散水";
            // 
            // chkSweep
            // 
            this.chkSweep.AutoSize = true;
            this.chkSweep.Location = new System.Drawing.Point(31, 20);
            this.chkSweep.Name = "chkSweep";
            this.chkSweep.Size = new System.Drawing.Size(54, 16);
            this.chkSweep.TabIndex = 12;
            this.chkSweep.Text = "有/无";
            this.chkSweep.UseVisualStyleBackColor = true;
            this.chkSweep.CheckedChanged += new System.EventHandler(this.chkSweep_CheckedChanged);
            // 
            // cmbSweepType
            // 
            this.cmbSweepType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSweepType.FormattingEnabled = true;
            this.cmbSweepType.Location = new System.Drawing.Point(64, 42);
            this.cmbSweepType.Name = "cmbSweepType";
            this.cmbSweepType.Size = new System.Drawing.Size(121, 20);
            this.cmbSweepType.TabIndex = 11;
            this.cmbSweepType.SelectedIndexChanged += new System.EventHandler(this.cmbSweepType_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(29, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 10;
            this.label8.Text = "类型";
            // 
            // WallForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "WallForm";
            this.Size = new System.Drawing.Size(410, 390);
            this.Load += new System.EventHandler(this.WallForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox cmbWallHeight;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbWallType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbWallKind;
        private System.Windows.Forms.Label labCateGory;
        private System.Windows.Forms.TextBox txtTopOffSet;
        private System.Windows.Forms.TextBox txtBaseOffSet;
        private System.Windows.Forms.ComboBox cmbTopLevel;
        private System.Windows.Forms.ComboBox cmbBaseLevel;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkSweep;
        private System.Windows.Forms.ComboBox cmbSweepType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboWidth;
    }
}
