namespace ZENTANOR.Roof
{
    partial class ArcSlopeRoofSetup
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtArcHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.chkYLine = new System.Windows.Forms.RadioButton();
            this.chkXLine = new System.Windows.Forms.RadioButton();
            this.lblSlope1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpBaseLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtThickness = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOffsetExtend = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpRoofTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkDrawLines = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkGrid = new System.Windows.Forms.CheckBox();
            this.chkPlan = new System.Windows.Forms.CheckBox();
            this.chkBeam = new System.Windows.Forms.CheckBox();
            this.chkWall = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(8, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(209, 132);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtArcHeight);
            this.groupBox3.Controls.Add(this.chkYLine);
            this.groupBox3.Controls.Add(this.chkXLine);
            this.groupBox3.Controls.Add(this.lblSlope1);
            this.groupBox3.Location = new System.Drawing.Point(8, 150);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(211, 73);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "屋顶标高";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "脊方向";
            // 
            // txtArcHeight
            // 
            this.txtArcHeight.EnableContextMenu = true;
            this.txtArcHeight.EnablePaste = true;
            this.txtArcHeight.isintegral = false;
            this.txtArcHeight.IsNegativeNumber = false;
            this.txtArcHeight.Isreadonly = true;
            this.txtArcHeight.Location = new System.Drawing.Point(60, 43);
            this.txtArcHeight.MaxValue = null;
            this.txtArcHeight.MinValue = null;
            this.txtArcHeight.Name = "txtArcHeight";
            this.txtArcHeight.PointNumber = -1;
            this.txtArcHeight.Size = new System.Drawing.Size(145, 21);
            this.txtArcHeight.TabIndex = 12;
            this.txtArcHeight.Value = null;
            // 
            // chkYLine
            // 
            this.chkYLine.AutoSize = true;
            this.chkYLine.Location = new System.Drawing.Point(125, 20);
            this.chkYLine.Name = "chkYLine";
            this.chkYLine.Size = new System.Drawing.Size(59, 16);
            this.chkYLine.TabIndex = 11;
            this.chkYLine.Text = "Y 方向";
            this.chkYLine.UseVisualStyleBackColor = true;
            // 
            // chkXLine
            // 
            this.chkXLine.AutoSize = true;
            this.chkXLine.Checked = true;
            this.chkXLine.Location = new System.Drawing.Point(60, 20);
            this.chkXLine.Name = "chkXLine";
            this.chkXLine.Size = new System.Drawing.Size(59, 16);
            this.chkXLine.TabIndex = 10;
            this.chkXLine.TabStop = true;
            this.chkXLine.Text = "X 方向";
            this.chkXLine.UseVisualStyleBackColor = true;
            // 
            // lblSlope1
            // 
            this.lblSlope1.AutoSize = true;
            this.lblSlope1.Location = new System.Drawing.Point(13, 47);
            this.lblSlope1.Name = "lblSlope1";
            this.lblSlope1.Size = new System.Drawing.Size(41, 12);
            this.lblSlope1.TabIndex = 4;
            this.lblSlope1.Text = "拱高度";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtBaseOffset);
            this.groupBox2.Controls.Add(this.drpBaseLevels);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(224, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(211, 77);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "屋顶标高";
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.EnableContextMenu = true;
            this.txtBaseOffset.EnablePaste = true;
            this.txtBaseOffset.isintegral = false;
            this.txtBaseOffset.IsNegativeNumber = false;
            this.txtBaseOffset.Isreadonly = true;
            this.txtBaseOffset.Location = new System.Drawing.Point(68, 49);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(137, 21);
            this.txtBaseOffset.TabIndex = 7;
            this.txtBaseOffset.Value = null;
            // 
            // drpBaseLevels
            // 
            this.drpBaseLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpBaseLevels.FormattingEnabled = true;
            this.drpBaseLevels.Location = new System.Drawing.Point(68, 21);
            this.drpBaseLevels.MaxValue = null;
            this.drpBaseLevels.MinValue = null;
            this.drpBaseLevels.Name = "drpBaseLevels";
            this.drpBaseLevels.NumberOnly = false;
            this.drpBaseLevels.Size = new System.Drawing.Size(137, 20);
            this.drpBaseLevels.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "偏移距离";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "底部标高";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtThickness);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtOffsetExtend);
            this.groupBox1.Controls.Add(this.drpRoofTypes);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(224, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(211, 106);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本参数";
            // 
            // txtThickness
            // 
            this.txtThickness.EnableContextMenu = true;
            this.txtThickness.EnablePaste = true;
            this.txtThickness.isintegral = false;
            this.txtThickness.IsNegativeNumber = false;
            this.txtThickness.Isreadonly = true;
            this.txtThickness.Location = new System.Drawing.Point(65, 76);
            this.txtThickness.MaxValue = null;
            this.txtThickness.MinValue = null;
            this.txtThickness.Name = "txtThickness";
            this.txtThickness.PointNumber = -1;
            this.txtThickness.Size = new System.Drawing.Size(140, 21);
            this.txtThickness.TabIndex = 7;
            this.txtThickness.Value = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "屋顶厚度";
            // 
            // txtOffsetExtend
            // 
            this.txtOffsetExtend.EnableContextMenu = true;
            this.txtOffsetExtend.EnablePaste = true;
            this.txtOffsetExtend.isintegral = false;
            this.txtOffsetExtend.IsNegativeNumber = false;
            this.txtOffsetExtend.Isreadonly = true;
            this.txtOffsetExtend.Location = new System.Drawing.Point(65, 49);
            this.txtOffsetExtend.MaxValue = null;
            this.txtOffsetExtend.MinValue = null;
            this.txtOffsetExtend.Name = "txtOffsetExtend";
            this.txtOffsetExtend.PointNumber = -1;
            this.txtOffsetExtend.Size = new System.Drawing.Size(142, 21);
            this.txtOffsetExtend.TabIndex = 3;
            this.txtOffsetExtend.Value = null;
            // 
            // drpRoofTypes
            // 
            this.drpRoofTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpRoofTypes.FormattingEnabled = true;
            this.drpRoofTypes.Location = new System.Drawing.Point(65, 21);
            this.drpRoofTypes.MaxValue = null;
            this.drpRoofTypes.MinValue = null;
            this.drpRoofTypes.Name = "drpRoofTypes";
            this.drpRoofTypes.NumberOnly = false;
            this.drpRoofTypes.Size = new System.Drawing.Size(142, 20);
            this.drpRoofTypes.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "悬挑长";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "屋顶类型";
            // 
            // chkDrawLines
            // 
            this.chkDrawLines.AutoSize = true;
            this.chkDrawLines.Location = new System.Drawing.Point(24, 229);
            this.chkDrawLines.Name = "chkDrawLines";
            this.chkDrawLines.Size = new System.Drawing.Size(96, 16);
            this.chkDrawLines.TabIndex = 29;
            this.chkDrawLines.Text = "手动绘制边界";
            this.chkDrawLines.UseVisualStyleBackColor = true;
            this.chkDrawLines.CheckedChanged += new System.EventHandler(this.chkDrawLines_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkGrid);
            this.groupBox4.Controls.Add(this.chkPlan);
            this.groupBox4.Controls.Add(this.chkBeam);
            this.groupBox4.Controls.Add(this.chkWall);
            this.groupBox4.Location = new System.Drawing.Point(224, 207);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(211, 46);
            this.groupBox4.TabIndex = 30;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "屋顶边界";
            // 
            // chkGrid
            // 
            this.chkGrid.AutoSize = true;
            this.chkGrid.Checked = true;
            this.chkGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGrid.Location = new System.Drawing.Point(86, 24);
            this.chkGrid.Name = "chkGrid";
            this.chkGrid.Size = new System.Drawing.Size(48, 16);
            this.chkGrid.TabIndex = 21;
            this.chkGrid.Text = "轴线";
            this.chkGrid.UseVisualStyleBackColor = true;
            this.chkGrid.CheckedChanged += new System.EventHandler(this.chkWall_CheckedChanged);
            // 
            // chkPlan
            // 
            this.chkPlan.AutoSize = true;
            this.chkPlan.Location = new System.Drawing.Point(135, 24);
            this.chkPlan.Name = "chkPlan";
            this.chkPlan.Size = new System.Drawing.Size(72, 16);
            this.chkPlan.TabIndex = 22;
            this.chkPlan.Text = "参照平面";
            this.chkPlan.UseVisualStyleBackColor = true;
            this.chkPlan.CheckedChanged += new System.EventHandler(this.chkWall_CheckedChanged);
            // 
            // chkBeam
            // 
            this.chkBeam.AutoSize = true;
            this.chkBeam.Location = new System.Drawing.Point(48, 24);
            this.chkBeam.Name = "chkBeam";
            this.chkBeam.Size = new System.Drawing.Size(36, 16);
            this.chkBeam.TabIndex = 19;
            this.chkBeam.Text = "梁";
            this.chkBeam.UseVisualStyleBackColor = true;
            this.chkBeam.CheckedChanged += new System.EventHandler(this.chkWall_CheckedChanged);
            // 
            // chkWall
            // 
            this.chkWall.AutoSize = true;
            this.chkWall.Location = new System.Drawing.Point(9, 24);
            this.chkWall.Name = "chkWall";
            this.chkWall.Size = new System.Drawing.Size(36, 16);
            this.chkWall.TabIndex = 20;
            this.chkWall.Text = "墙";
            this.chkWall.UseVisualStyleBackColor = true;
            this.chkWall.CheckedChanged += new System.EventHandler(this.chkWall_CheckedChanged);
            // 
            // ArcSlopeRoofSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 253);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.chkDrawLines);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pictureBox1);
            this.Name = "ArcSlopeRoofSetup";
            this.Text = "弧形屋顶参数设置";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblSlope1;
        private System.Windows.Forms.RadioButton chkYLine;
        private System.Windows.Forms.RadioButton chkXLine;
        private DotNetDll.NumericTextBox txtArcHeight;
        private System.Windows.Forms.GroupBox groupBox2;
        private DotNetDll.NumericTextBox txtBaseOffset;
        private DotNetDll.WinForms.ComboBoxEx drpBaseLevels;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private DotNetDll.NumericTextBox txtOffsetExtend;
        private DotNetDll.WinForms.ComboBoxEx drpRoofTypes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox chkDrawLines;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.CheckBox chkGrid;
        public System.Windows.Forms.CheckBox chkPlan;
        public System.Windows.Forms.CheckBox chkBeam;
        public System.Windows.Forms.CheckBox chkWall;
        private DotNetDll.NumericTextBox txtThickness;
        private System.Windows.Forms.Label label5;
    }
}
