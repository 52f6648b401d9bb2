namespace ZENTANOR.RevitBaseDll.UserControls
{
    partial class PickPointSelect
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gbSelect = new System.Windows.Forms.GroupBox();
            this.rdoArea = new System.Windows.Forms.RadioButton();
            this.rdoGrid = new System.Windows.Forms.RadioButton();
            this.rdoPoint = new System.Windows.Forms.RadioButton();
            this.gbSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSelect
            // 
            this.gbSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSelect.Controls.Add(this.rdoArea);
            this.gbSelect.Controls.Add(this.rdoGrid);
            this.gbSelect.Controls.Add(this.rdoPoint);
            this.gbSelect.Location = new System.Drawing.Point(3, 3);
            this.gbSelect.Name = "gbSelect";
            this.gbSelect.Size = new System.Drawing.Size(201, 47);
            this.gbSelect.TabIndex = 9;
            this.gbSelect.TabStop = false;
            this.gbSelect.Text = "操作方式";
            // 
            // rdoArea
            // 
            this.rdoArea.AutoSize = true;
            this.rdoArea.Location = new System.Drawing.Point(148, 20);
            this.rdoArea.Name = "rdoArea";
            this.rdoArea.Size = new System.Drawing.Size(47, 16);
            this.rdoArea.TabIndex = 2;
            this.rdoArea.Text = "区域";
            this.rdoArea.UseVisualStyleBackColor = true;
            // 
            // rdoGrid
            // 
            this.rdoGrid.AutoSize = true;
            this.rdoGrid.Location = new System.Drawing.Point(75, 20);
            this.rdoGrid.Name = "rdoGrid";
            this.rdoGrid.Size = new System.Drawing.Size(47, 16);
            this.rdoGrid.TabIndex = 1;
            this.rdoGrid.Text = "轴线";
            this.rdoGrid.UseVisualStyleBackColor = true;
            // 
            // rdoPoint
            // 
            this.rdoPoint.AutoSize = true;
            this.rdoPoint.Checked = true;
            this.rdoPoint.Location = new System.Drawing.Point(6, 20);
            this.rdoPoint.Name = "rdoPoint";
            this.rdoPoint.Size = new System.Drawing.Size(47, 16);
            this.rdoPoint.TabIndex = 0;
            this.rdoPoint.TabStop = true;
            this.rdoPoint.Text = "单点";
            this.rdoPoint.UseVisualStyleBackColor = true;
            // 
            // PickPointSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbSelect);
            this.Name = "PickPointSelect";
            this.Size = new System.Drawing.Size(207, 53);
            this.gbSelect.ResumeLayout(false);
            this.gbSelect.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbSelect;
        private System.Windows.Forms.RadioButton rdoArea;
        private System.Windows.Forms.RadioButton rdoGrid;
        private System.Windows.Forms.RadioButton rdoPoint;
    }
}
