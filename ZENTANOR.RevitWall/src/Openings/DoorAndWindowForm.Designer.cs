namespace ZENTANOR.RevitWall.Openings
{
    partial class DoorAndWindowForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DoorAndWindowForm));
            this.picImage = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblStyleName = new System.Windows.Forms.Label();
            this.cboDoor = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblHeight = new System.Windows.Forms.Label();
            this.rdoLength = new System.Windows.Forms.RadioButton();
            this.rdoGrid = new System.Windows.Forms.RadioButton();
            this.rdoWall = new System.Windows.Forms.RadioButton();
            this.rdoPoint = new System.Windows.Forms.RadioButton();
            this.lblLength = new System.Windows.Forms.Label();
            this.cboLength = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.tlpMessage = new System.Windows.Forms.ToolTip(this.components);
            this.rdoSelectPoint = new System.Windows.Forms.RadioButton();
            this.lblType = new System.Windows.Forms.Label();
            this.cboType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cboHeight = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.txtHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // picImage
            //
            this.picImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImage.Location = new System.Drawing.Point(3, 17);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(138, 164);
            this.picImage.TabIndex = 21;
            this.picImage.TabStop = false;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(42, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 18;
            this.label4.Text = "高";
            // 
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "宽";
            // 
            // lblStyleName
            //
            this.lblStyleName.AutoSize = true;
            this.lblStyleName.Location = new System.Drawing.Point(18, 21);
            this.lblStyleName.Name = "lblStyleName";
            this.lblStyleName.Size = new System.Drawing.Size(41, 12);
            this.lblStyleName.TabIndex = 13;
            this.lblStyleName.Text = "门样式";
            // 
            // cboDoor
            //
            this.cboDoor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDoor.FormattingEnabled = true;
            this.cboDoor.Location = new System.Drawing.Point(65, 18);
            this.cboDoor.Name = "cboDoor";
            this.cboDoor.Size = new System.Drawing.Size(135, 20);
            this.cboDoor.TabIndex = 11;
            this.cboDoor.SelectedIndexChanged += new System.EventHandler(this.cboDoor_SelectedIndexChanged);
            // 
            // lblHeight
            //
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(6, 130);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(53, 12);
            this.lblHeight.TabIndex = 23;
            this.lblHeight.Text = "门槛高度";
            // 
            // rdoLength
            // 
            this.rdoLength.AutoSize = true;
            this.rdoLength.Location = new System.Drawing.Point(277, 20);
            this.rdoLength.Name = "rdoLength";
            this.rdoLength.Size = new System.Drawing.Size(71, 16);
            this.rdoLength.TabIndex = 24;
            this.rdoLength.Text = "固定间距";
            this.rdoLength.UseVisualStyleBackColor = true;
            this.rdoLength.Visible = false;
            this.rdoLength.CheckedChanged += new System.EventHandler(this.rdoPoint_CheckedChanged);
            // 
            // rdoGrid
            // 
            this.rdoGrid.AutoSize = true;
            this.rdoGrid.Location = new System.Drawing.Point(201, 20);
            this.rdoGrid.Name = "rdoGrid";
            this.rdoGrid.Size = new System.Drawing.Size(71, 16);
            this.rdoGrid.TabIndex = 25;
            this.rdoGrid.Text = "等分轴线";
            this.tlpMessage.SetToolTip(this.rdoGrid, "在轴网间的墙上平均分布");
            this.rdoGrid.UseVisualStyleBackColor = true;
            this.rdoGrid.CheckedChanged += new System.EventHandler(this.rdoPoint_CheckedChanged);
            // 
            // rdoWall
            // 
            this.rdoWall.AutoSize = true;
            this.rdoWall.Location = new System.Drawing.Point(137, 20);
            this.rdoWall.Name = "rdoWall";
            this.rdoWall.Size = new System.Drawing.Size(59, 16);
            this.rdoWall.TabIndex = 26;
            this.rdoWall.Text = "等分墙";
            this.tlpMessage.SetToolTip(this.rdoWall, "在墙上平均分布");
            this.rdoWall.UseVisualStyleBackColor = true;
            this.rdoWall.CheckedChanged += new System.EventHandler(this.rdoPoint_CheckedChanged);
            // 
            // rdoPoint
            // 
            this.rdoPoint.AutoSize = true;
            this.rdoPoint.Checked = true;
            this.rdoPoint.Location = new System.Drawing.Point(9, 20);
            this.rdoPoint.Name = "rdoPoint";
            this.rdoPoint.Size = new System.Drawing.Size(71, 16);
            this.rdoPoint.TabIndex = 27;
            this.rdoPoint.TabStop = true;
            this.rdoPoint.Text = "单点居中";
            this.tlpMessage.SetToolTip(this.rdoPoint, "轴网间的墙上居中放置");
            this.rdoPoint.UseVisualStyleBackColor = true;
            this.rdoPoint.CheckedChanged += new System.EventHandler(this.rdoPoint_CheckedChanged);
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(30, 157);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(29, 12);
            this.lblLength.TabIndex = 29;
            this.lblLength.Text = "间距";
            // 
            // cboLength
            // 
            this.cboLength.FormattingEnabled = true;
            this.cboLength.Location = new System.Drawing.Point(65, 154);
            this.cboLength.Name = "cboLength";
            this.cboLength.Size = new System.Drawing.Size(135, 20);
            this.cboLength.TabIndex = 28;
            this.cboLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboHeight_KeyPress);
            this.cboLength.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtHeight_KeyUp);
            this.cboLength.Leave += new System.EventHandler(this.cboHeight_Leave);
            // 
            // rdoSelectPoint
            // 
            this.rdoSelectPoint.AutoSize = true;
            this.rdoSelectPoint.Location = new System.Drawing.Point(85, 20);
            this.rdoSelectPoint.Name = "rdoSelectPoint";
            this.rdoSelectPoint.Size = new System.Drawing.Size(47, 16);
            this.rdoSelectPoint.TabIndex = 30;
            this.rdoSelectPoint.TabStop = true;
            this.rdoSelectPoint.Text = "选点";
            this.tlpMessage.SetToolTip(this.rdoSelectPoint, "在选择的位置插入实例");
            this.rdoSelectPoint.UseVisualStyleBackColor = true;
            this.rdoSelectPoint.CheckedChanged += new System.EventHandler(this.rdoPoint_CheckedChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(30, 47);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(29, 12);
            this.lblType.TabIndex = 32;
            this.lblType.Text = "类型";
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(65, 44);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(135, 20);
            this.cboType.TabIndex = 31;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.cboHeight);
            this.groupBox1.Controls.Add(this.cboDoor);
            this.groupBox1.Controls.Add(this.txtHeight);
            this.groupBox1.Controls.Add(this.lblStyleName);
            this.groupBox1.Controls.Add(this.txtWidth);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblType);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cboType);
            this.groupBox1.Controls.Add(this.lblHeight);
            this.groupBox1.Controls.Add(this.cboLength);
            this.groupBox1.Controls.Add(this.lblLength);
            this.groupBox1.Location = new System.Drawing.Point(156, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(211, 184);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "参数设置";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdoPoint);
            this.groupBox2.Controls.Add(this.rdoLength);
            this.groupBox2.Controls.Add(this.rdoSelectPoint);
            this.groupBox2.Controls.Add(this.rdoGrid);
            this.groupBox2.Controls.Add(this.rdoWall);
            this.groupBox2.Location = new System.Drawing.Point(6, 193);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(361, 44);
            this.groupBox2.TabIndex = 37;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "操作方式";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.picImage);
            this.groupBox3.Location = new System.Drawing.Point(6, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(144, 184);
            this.groupBox3.TabIndex = 38;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "预览图";
            // 
            // cboHeight
            //
            this.cboHeight.FormattingEnabled = true;
            this.cboHeight.Location = new System.Drawing.Point(65, 127);
            this.cboHeight.MaxValue = null;
            this.cboHeight.MinValue = null;
            this.cboHeight.Name = "cboHeight";
            this.cboHeight.Size = new System.Drawing.Size(135, 20);
            this.cboHeight.TabIndex = 35;
            // 
            // txtHeight
            //
            this.txtHeight.EnableContextMenu = true;
            this.txtHeight.EnablePaste = true;
            this.txtHeight.isintegral = false;
            this.txtHeight.IsNegativeNumber = false;
            this.txtHeight.Isreadonly = true;
            this.txtHeight.Location = new System.Drawing.Point(65, 99);
            this.txtHeight.MaxValue = null;
            this.txtHeight.MinValue = null;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.PointNumber = -1;
            this.txtHeight.Size = new System.Drawing.Size(135, 21);
            this.txtHeight.TabIndex = 34;
            this.txtHeight.Value = null;
            // 
            // txtWidth
            //
            this.txtWidth.EnableContextMenu = true;
            this.txtWidth.EnablePaste = true;
            this.txtWidth.isintegral = false;
            this.txtWidth.IsNegativeNumber = false;
            this.txtWidth.Isreadonly = true;
            this.txtWidth.Location = new System.Drawing.Point(65, 71);
            this.txtWidth.MaxValue = null;
            this.txtWidth.MinValue = null;
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.PointNumber = -1;
            this.txtWidth.Size = new System.Drawing.Size(135, 21);
            this.txtWidth.TabIndex = 33;
            this.txtWidth.Value = null;
            // 
            // DoorAndWindowForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 243);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DoorAndWindowForm";
            this.Text = "DoorAndWindowForm";
            this.Leave += new System.EventHandler(this.cboHeight_Leave);
            this.MouseLeave += new System.EventHandler(this.cboHeight_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblStyleName;
        public System.Windows.Forms.ComboBox cboDoor;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblLength;
        public System.Windows.Forms.ComboBox cboLength;
        public System.Windows.Forms.RadioButton rdoLength;
        public System.Windows.Forms.RadioButton rdoGrid;
        public System.Windows.Forms.RadioButton rdoWall;
        public System.Windows.Forms.RadioButton rdoPoint;
        private System.Windows.Forms.ToolTip tlpMessage;
        public System.Windows.Forms.RadioButton rdoSelectPoint;
        private System.Windows.Forms.Label lblType;
        public System.Windows.Forms.ComboBox cboType;
        private ZENTANOR.DotNetDll.NumericTextBox txtWidth;
        private ZENTANOR.DotNetDll.NumericTextBox txtHeight;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox cboHeight;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
    }
}
