namespace ZENTANOR.RevitText.Text
{
    partial class TypeTagSetup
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
            this.selectControl1 = new ZENTANOR.RevitBaseDll.UserControls.SelectControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckFloor = new System.Windows.Forms.CheckBox();
            this.ckStColumn = new System.Windows.Forms.CheckBox();
            this.ckBeam = new System.Windows.Forms.CheckBox();
            this.ckWall = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectControl1
            // 
            this.selectControl1.HasFrame = true;
            this.selectControl1.HasMulti = true;
            this.selectControl1.HasSingle = true;
            this.selectControl1.Location = new System.Drawing.Point(19, 17);
            this.selectControl1.Name = "selectControl1";
            this.selectControl1.SelectStyle = ZENTANOR.RevitBaseDll.UserControls.SelectStyle.Multiple;
            this.selectControl1.Size = new System.Drawing.Size(219, 30);
            this.selectControl1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckFloor);
            this.groupBox1.Controls.Add(this.ckStColumn);
            this.groupBox1.Controls.Add(this.ckBeam);
            this.groupBox1.Controls.Add(this.ckWall);
            this.groupBox1.Location = new System.Drawing.Point(1, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(244, 57);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "构件";
            // 
            // ckFloor
            // 
            this.ckFloor.AutoSize = true;
            this.ckFloor.Checked = true;
            this.ckFloor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckFloor.Location = new System.Drawing.Point(184, 27);
            this.ckFloor.Name = "ckFloor";
            this.ckFloor.Size = new System.Drawing.Size(48, 16);
            this.ckFloor.TabIndex = 3;
            this.ckFloor.Text = "楼板";
            this.ckFloor.UseVisualStyleBackColor = true;
            // 
            // ckStColumn
            // 
            this.ckStColumn.AutoSize = true;
            this.ckStColumn.Checked = true;
            this.ckStColumn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckStColumn.Location = new System.Drawing.Point(113, 27);
            this.ckStColumn.Name = "ckStColumn";
            this.ckStColumn.Size = new System.Drawing.Size(60, 16);
            this.ckStColumn.TabIndex = 2;
            this.ckStColumn.Text = "结构柱";
            this.ckStColumn.UseVisualStyleBackColor = true;
            // 
            // ckBeam
            // 
            this.ckBeam.AutoSize = true;
            this.ckBeam.Checked = true;
            this.ckBeam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckBeam.Location = new System.Drawing.Point(66, 27);
            this.ckBeam.Name = "ckBeam";
            this.ckBeam.Size = new System.Drawing.Size(36, 16);
            this.ckBeam.TabIndex = 1;
            this.ckBeam.Text = "梁";
            this.ckBeam.UseVisualStyleBackColor = true;
            // 
            // ckWall
            // 
            this.ckWall.AutoSize = true;
            this.ckWall.Checked = true;
            this.ckWall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckWall.Location = new System.Drawing.Point(19, 27);
            this.ckWall.Name = "ckWall";
            this.ckWall.Size = new System.Drawing.Size(36, 16);
            this.ckWall.TabIndex = 0;
            this.ckWall.Text = "墙";
            this.ckWall.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.selectControl1);
            this.groupBox2.Location = new System.Drawing.Point(1, 89);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(244, 58);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选择方式";
            // 
            // TypeTagSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(249, 148);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TypeTagSetup";
            this.Text = "墙梁柱类型标记";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ZENTANOR.RevitBaseDll.UserControls.SelectControl selectControl1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckStColumn;
        private System.Windows.Forms.CheckBox ckBeam;
        private System.Windows.Forms.CheckBox ckWall;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox ckFloor;
    }
}
