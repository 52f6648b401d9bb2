namespace ZENTANOR.RevitBaseDll.UserControls
{
    partial class SelectControl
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
            this.scLeft = new System.Windows.Forms.SplitContainer();
            this.rbSingle = new System.Windows.Forms.RadioButton();
            this.scRight = new System.Windows.Forms.SplitContainer();
            this.rbMulti = new System.Windows.Forms.RadioButton();
            this.rbFrame = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.scLeft)).BeginInit();
            this.scLeft.Panel1.SuspendLayout();
            this.scLeft.Panel2.SuspendLayout();
            this.scLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scRight)).BeginInit();
            this.scRight.Panel1.SuspendLayout();
            this.scRight.Panel2.SuspendLayout();
            this.scRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // scLeft
            // 
            this.scLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scLeft.Location = new System.Drawing.Point(0, 0);
            this.scLeft.Name = "scLeft";
            // 
            // scLeft.Panel1
            // 
            this.scLeft.Panel1.Controls.Add(this.rbSingle);
            this.scLeft.Panel1MinSize = 0;
            // 
            // scLeft.Panel2
            // 
            this.scLeft.Panel2.Controls.Add(this.scRight);
            this.scLeft.Panel2MinSize = 0;
            this.scLeft.Size = new System.Drawing.Size(221, 45);
            this.scLeft.SplitterDistance = 26;
            this.scLeft.SplitterWidth = 1;
            this.scLeft.TabIndex = 0;
            this.scLeft.Resize += new System.EventHandler(this.scLeft_Resize);
            // 
            // rbSingle
            // 
            this.rbSingle.AutoSize = true;
            this.rbSingle.Checked = true;
            this.rbSingle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbSingle.Location = new System.Drawing.Point(0, 0);
            this.rbSingle.Name = "rbSingle";
            this.rbSingle.Size = new System.Drawing.Size(26, 45);
            this.rbSingle.TabIndex = 1;
            this.rbSingle.TabStop = true;
            this.rbSingle.Text = "单选";
            this.rbSingle.UseVisualStyleBackColor = true;
            this.rbSingle.CheckedChanged += new System.EventHandler(this.rbSingle_Click);
            // 
            // scRight
            // 
            this.scRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scRight.Location = new System.Drawing.Point(0, 0);
            this.scRight.Name = "scRight";
            // 
            // scRight.Panel1
            // 
            this.scRight.Panel1.Controls.Add(this.rbMulti);
            this.scRight.Panel1MinSize = 0;
            // 
            // scRight.Panel2
            // 
            this.scRight.Panel2.Controls.Add(this.rbFrame);
            this.scRight.Panel2MinSize = 0;
            this.scRight.Size = new System.Drawing.Size(194, 45);
            this.scRight.SplitterDistance = 28;
            this.scRight.SplitterWidth = 1;
            this.scRight.TabIndex = 0;
            // 
            // rbMulti
            // 
            this.rbMulti.AutoSize = true;
            this.rbMulti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbMulti.Location = new System.Drawing.Point(0, 0);
            this.rbMulti.Name = "rbMulti";
            this.rbMulti.Size = new System.Drawing.Size(28, 45);
            this.rbMulti.TabIndex = 1;
            this.rbMulti.Text = "多选";
            this.rbMulti.UseVisualStyleBackColor = true;
            this.rbMulti.CheckedChanged += new System.EventHandler(this.rbSingle_Click);
            // 
            // rbFrame
            // 
            this.rbFrame.AutoSize = true;
            this.rbFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbFrame.Location = new System.Drawing.Point(0, 0);
            this.rbFrame.Name = "rbFrame";
            this.rbFrame.Size = new System.Drawing.Size(165, 45);
            this.rbFrame.TabIndex = 1;
            this.rbFrame.TabStop = true;
            this.rbFrame.Text = "框选";
            this.rbFrame.UseVisualStyleBackColor = true;
            this.rbFrame.CheckedChanged += new System.EventHandler(this.rbSingle_Click);
            // 
            // SelectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scLeft);
            this.Name = "SelectControl";
            this.Size = new System.Drawing.Size(218, 45);
            this.scLeft.Panel1.ResumeLayout(false);
            this.scLeft.Panel1.PerformLayout();
            this.scLeft.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scLeft)).EndInit();
            this.scLeft.ResumeLayout(false);
            this.scRight.Panel1.ResumeLayout(false);
            this.scRight.Panel1.PerformLayout();
            this.scRight.Panel2.ResumeLayout(false);
            this.scRight.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scRight)).EndInit();
            this.scRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer scLeft;
        private System.Windows.Forms.SplitContainer scRight;
        private System.Windows.Forms.RadioButton rbMulti;
        private System.Windows.Forms.RadioButton rbFrame;
        private System.Windows.Forms.RadioButton rbSingle;
    }
}
