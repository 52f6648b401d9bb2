namespace ZENTANOR.FamilyDB.UIs
{
    partial class Preview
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvwViews = new System.Windows.Forms.TreeView();
            this.elementHostWPF = new System.Windows.Forms.Integration.ElementHost();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvwViews);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.elementHostWPF);
            this.splitContainer1.Size = new System.Drawing.Size(571, 337);
            this.splitContainer1.SplitterDistance = 147;
            this.splitContainer1.TabIndex = 0;
            // 
            // tvwViews
            // 
            this.tvwViews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwViews.Location = new System.Drawing.Point(0, 0);
            this.tvwViews.Name = "tvwViews";
            this.tvwViews.Size = new System.Drawing.Size(147, 337);
            this.tvwViews.TabIndex = 0;
            this.tvwViews.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwViews_AfterSelect);
            // 
            // elementHostWPF
            // 
            this.elementHostWPF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostWPF.Location = new System.Drawing.Point(0, 0);
            this.elementHostWPF.Name = "elementHostWPF";
            this.elementHostWPF.Size = new System.Drawing.Size(420, 337);
            this.elementHostWPF.TabIndex = 1;
            this.elementHostWPF.Child = null;
            // 
            // Preview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 337);
            this.Controls.Add(this.splitContainer1);
            this.MinimizeBox = false;
            this.Name = "Preview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "族文件预览";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Preview_FormClosed);
            this.Load += new System.EventHandler(this.Preview_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Integration.ElementHost elementHostWPF;
        private System.Windows.Forms.TreeView tvwViews;
    }
}
