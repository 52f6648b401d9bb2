namespace ZENTANOR.T3ptToRevit.Forms
{
	partial class SelectLevelForm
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
		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.chklbPlan = new System.Windows.Forms.CheckedListBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSure = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gbBoundary = new System.Windows.Forms.GroupBox();
			this.chkColumn = new System.Windows.Forms.CheckBox();
			this.chkBeam = new System.Windows.Forms.CheckBox();
			this.chkWall = new System.Windows.Forms.CheckBox();
			this.chkFloor = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.gbBoundary.SuspendLayout();
			this.SuspendLayout();
			// 
			// chklbPlan
			// 
			this.chklbPlan.CheckOnClick = true;
			this.chklbPlan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chklbPlan.FormattingEnabled = true;
			this.chklbPlan.Location = new System.Drawing.Point(4, 22);
			this.chklbPlan.Margin = new System.Windows.Forms.Padding(4);
			this.chklbPlan.Name = "chklbPlan";
			this.chklbPlan.Size = new System.Drawing.Size(329, 256);
			this.chklbPlan.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(189, 398);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 29);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSure
			// 
			this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSure.Location = new System.Drawing.Point(37, 398);
			this.btnSure.Margin = new System.Windows.Forms.Padding(4);
			this.btnSure.Name = "btnSure";
			this.btnSure.Size = new System.Drawing.Size(100, 29);
			this.btnSure.TabIndex = 0;
			this.btnSure.Text = "确定";
			this.btnSure.UseVisualStyleBackColor = true;
			this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chklbPlan);
			this.groupBox1.Location = new System.Drawing.Point(3, 5);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
			this.groupBox1.Size = new System.Drawing.Size(337, 282);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "平面列表";
			// 
			// gbBoundary
			// 
			this.gbBoundary.Controls.Add(this.chkColumn);
			this.gbBoundary.Controls.Add(this.chkBeam);
			this.gbBoundary.Controls.Add(this.chkWall);
			this.gbBoundary.Controls.Add(this.chkFloor);
			this.gbBoundary.Location = new System.Drawing.Point(3, 308);
			this.gbBoundary.Margin = new System.Windows.Forms.Padding(4);
			this.gbBoundary.Name = "gbBoundary";
			this.gbBoundary.Padding = new System.Windows.Forms.Padding(4);
			this.gbBoundary.Size = new System.Drawing.Size(333, 82);
			this.gbBoundary.TabIndex = 5;
			this.gbBoundary.TabStop = false;
			this.gbBoundary.Text = "标记构件";
			// 
			// chkColumn
			// 
			this.chkColumn.AutoSize = true;
			this.chkColumn.Location = new System.Drawing.Point(187, 41);
			this.chkColumn.Margin = new System.Windows.Forms.Padding(4);
			this.chkColumn.Name = "chkColumn";
			this.chkColumn.Size = new System.Drawing.Size(44, 19);
			this.chkColumn.TabIndex = 27;
			this.chkColumn.Text = "柱";
			this.chkColumn.UseVisualStyleBackColor = true;
			// 
			// chkBeam
			// 
			this.chkBeam.AutoSize = true;
			this.chkBeam.Checked = true;
			this.chkBeam.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBeam.Location = new System.Drawing.Point(111, 41);
			this.chkBeam.Margin = new System.Windows.Forms.Padding(4);
			this.chkBeam.Name = "chkBeam";
			this.chkBeam.Size = new System.Drawing.Size(44, 19);
			this.chkBeam.TabIndex = 10;
			this.chkBeam.Text = "梁";
			this.chkBeam.UseVisualStyleBackColor = true;
			// 
			// chkWall
			// 
			this.chkWall.AutoSize = true;
			this.chkWall.Checked = true;
			this.chkWall.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkWall.Location = new System.Drawing.Point(35, 41);
			this.chkWall.Margin = new System.Windows.Forms.Padding(4);
			this.chkWall.Name = "chkWall";
			this.chkWall.Size = new System.Drawing.Size(44, 19);
			this.chkWall.TabIndex = 11;
			this.chkWall.Text = "墙";
			this.chkWall.UseVisualStyleBackColor = true;
			// 
			// chkFloor
			// 
			this.chkFloor.AutoSize = true;
			this.chkFloor.Location = new System.Drawing.Point(263, 41);
			this.chkFloor.Margin = new System.Windows.Forms.Padding(4);
			this.chkFloor.Name = "chkFloor";
			this.chkFloor.Size = new System.Drawing.Size(44, 19);
			this.chkFloor.TabIndex = 12;
			this.chkFloor.Text = "板";
			this.chkFloor.UseVisualStyleBackColor = true;
			// 
			// SelectLevelForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(345, 441);
			this.Controls.Add(this.gbBoundary);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnSure);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "SelectLevelForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "选择创建平面";
			this.groupBox1.ResumeLayout(false);
			this.gbBoundary.ResumeLayout(false);
			this.gbBoundary.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.CheckedListBox chklbPlan;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSure;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox gbBoundary;
		private System.Windows.Forms.CheckBox chkColumn;
		private System.Windows.Forms.CheckBox chkBeam;
		private System.Windows.Forms.CheckBox chkWall;
		private System.Windows.Forms.CheckBox chkFloor;
	}
}
