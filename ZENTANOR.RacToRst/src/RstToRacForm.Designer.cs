namespace ZENTANOR.RacToRst
{
    partial class RstToRacForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.CheckBox chkReplace;
        public System.Windows.Forms.CheckBox chkWallOpening;
        public System.Windows.Forms.CheckBox chkFloorOpening;
        public System.Windows.Forms.CheckBox chkBeam;
        public System.Windows.Forms.CheckBox chkColumn;
        public System.Windows.Forms.CheckBox chkWall;
        public System.Windows.Forms.CheckBox chkFloor;
        private System.Windows.Forms.GroupBox groupBox1;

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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RstToRacForm));
            this.chkBeam = new System.Windows.Forms.CheckBox();
            this.chkColumn = new System.Windows.Forms.CheckBox();
            this.chkWall = new System.Windows.Forms.CheckBox();
            this.chkFloor = new System.Windows.Forms.CheckBox();
            this.chkReplace = new System.Windows.Forms.CheckBox();
            this.chkWallOpening = new System.Windows.Forms.CheckBox();
            this.chkFloorOpening = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkBeam
            // 
            this.chkBeam.AutoSize = true;
            this.chkBeam.Location = new System.Drawing.Point(19, 20);
            this.chkBeam.Name = "chkBeam";
            this.chkBeam.Size = new System.Drawing.Size(60, 16);
            this.chkBeam.TabIndex = 0;
            this.chkBeam.Tag = "0";
            this.chkBeam.Text = "梁 (0)";
            this.chkBeam.UseVisualStyleBackColor = true;
            // 
            // chkColumn
            // 
            this.chkColumn.AutoSize = true;
            this.chkColumn.Location = new System.Drawing.Point(19, 42);
            this.chkColumn.Name = "chkColumn";
            this.chkColumn.Size = new System.Drawing.Size(60, 16);
            this.chkColumn.TabIndex = 1;
            this.chkColumn.Tag = "0";
            this.chkColumn.Text = "柱 (0)";
            this.chkColumn.UseVisualStyleBackColor = true;
            this.chkColumn.CheckedChanged += new System.EventHandler(this.chkColumn_CheckedChanged);
            // 
            // chkWall
            // 
            this.chkWall.AutoSize = true;
            this.chkWall.Location = new System.Drawing.Point(19, 64);
            this.chkWall.Name = "chkWall";
            this.chkWall.Size = new System.Drawing.Size(60, 16);
            this.chkWall.TabIndex = 2;
            this.chkWall.Tag = "0";
            this.chkWall.Text = "墙 (0)";
            this.chkWall.UseVisualStyleBackColor = true;
            this.chkWall.CheckedChanged += new System.EventHandler(this.chkColumn_CheckedChanged);
            // 
            // chkFloor
            // 
            this.chkFloor.AutoSize = true;
            this.chkFloor.Location = new System.Drawing.Point(19, 86);
            this.chkFloor.Name = "chkFloor";
            this.chkFloor.Size = new System.Drawing.Size(60, 16);
            this.chkFloor.TabIndex = 3;
            this.chkFloor.Tag = "0";
            this.chkFloor.Text = "板 (0)";
            this.chkFloor.UseVisualStyleBackColor = true;
            this.chkFloor.CheckedChanged += new System.EventHandler(this.chkColumn_CheckedChanged);
            // 
            // chkReplace
            // 
            this.chkReplace.AutoSize = true;
            this.chkReplace.Location = new System.Drawing.Point(108, 42);
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.Size = new System.Drawing.Size(48, 16);
            this.chkReplace.TabIndex = 4;
            this.chkReplace.Text = "替换";
            this.chkReplace.UseVisualStyleBackColor = true;
            // 
            // chkWallOpening
            // 
            this.chkWallOpening.AutoSize = true;
            this.chkWallOpening.Location = new System.Drawing.Point(108, 64);
            this.chkWallOpening.Name = "chkWallOpening";
            this.chkWallOpening.Size = new System.Drawing.Size(72, 16);
            this.chkWallOpening.TabIndex = 5;
            this.chkWallOpening.Tag = "0";
            this.chkWallOpening.Text = "墙洞 (0)";
            this.chkWallOpening.UseVisualStyleBackColor = true;
            // 
            // chkFloorOpening
            // 
            this.chkFloorOpening.AutoSize = true;
            this.chkFloorOpening.Location = new System.Drawing.Point(108, 86);
            this.chkFloorOpening.Name = "chkFloorOpening";
            this.chkFloorOpening.Size = new System.Drawing.Size(72, 16);
            this.chkFloorOpening.TabIndex = 6;
            this.chkFloorOpening.Tag = "0";
            this.chkFloorOpening.Text = "板洞 (0)";
            this.chkFloorOpening.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(51, 122);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(132, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkBeam);
            this.groupBox1.Controls.Add(this.chkWall);
            this.groupBox1.Controls.Add(this.chkReplace);
            this.groupBox1.Controls.Add(this.chkWallOpening);
            this.groupBox1.Controls.Add(this.chkFloorOpening);
            this.groupBox1.Controls.Add(this.chkFloor);
            this.groupBox1.Controls.Add(this.chkColumn);
            this.groupBox1.Location = new System.Drawing.Point(7, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 110);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选项";
            // 
            // RstToRacForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(212, 152);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RstToRacForm";
            this.Text = "导入选项";
            this.Load += new System.EventHandler(this.RstToRacForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
