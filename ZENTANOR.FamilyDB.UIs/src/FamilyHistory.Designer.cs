namespace ZENTANOR.FamilyDB.UIs
{
    partial class FamilyHistory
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
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gdvFamily = new ZENTANOR.DotNetDll.WinForms.DataGridViewPageable();
            this.contextMenuFamily = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuItemFamilyParams = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuItemFamilyDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemFamilyEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gdvSymbols = new ZENTANOR.DotNetDll.WinForms.DataGridViewPageable();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.contextMenuFamily.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(778, 410);
            this.splitContainer2.SplitterDistance = 588;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.groupBox2);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer3.Size = new System.Drawing.Size(588, 410);
            this.splitContainer3.SplitterDistance = 192;
            this.splitContainer3.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gdvFamily);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(588, 192);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "族";
            // 
            // gdvFamily
            // 
            this.gdvFamily.ContextMenuStrip = this.contextMenuFamily;
            this.gdvFamily.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdvFamily.Location = new System.Drawing.Point(3, 17);
            this.gdvFamily.Name = "gdvFamily";
            this.gdvFamily.Size = new System.Drawing.Size(582, 172);
            this.gdvFamily.TabIndex = 0;
            this.gdvFamily.TransferData = null;
            // 
            // contextMenuFamily
            // 
            this.contextMenuFamily.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemFamilyParams,
            this.toolStripMenuItem2,
            this.mnuItemFamilyDownload,
            this.mnuItemFamilyEdit});
            this.contextMenuFamily.Name = "contextMenuStrip1";
            this.contextMenuFamily.Size = new System.Drawing.Size(209, 98);
            this.contextMenuFamily.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuFamily_Opening);
            this.contextMenuFamily.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuFamily_ItemClicked);
            // 
            // mnuItemFamilyParams
            // 
            this.mnuItemFamilyParams.Name = "mnuItemFamilyParams";
            this.mnuItemFamilyParams.Size = new System.Drawing.Size(208, 22);
            this.mnuItemFamilyParams.Text = "族参数与族类型";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(205, 6);
            // 
            // mnuItemFamilyDownload
            // 
            this.mnuItemFamilyDownload.Name = "mnuItemFamilyDownload";
            this.mnuItemFamilyDownload.Size = new System.Drawing.Size(208, 22);
            this.mnuItemFamilyDownload.Text = "下载族";
            // 
            // mnuItemFamilyEdit
            // 
            this.mnuItemFamilyEdit.Name = "mnuItemFamilyEdit";
            this.mnuItemFamilyEdit.Size = new System.Drawing.Size(208, 22);
            this.mnuItemFamilyEdit.Text = "下载并编辑族（不锁定）";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.gdvSymbols);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(588, 214);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "类型";
            // 
            // gdvSymbols
            // 
            this.gdvSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdvSymbols.Location = new System.Drawing.Point(3, 17);
            this.gdvSymbols.Name = "gdvSymbols";
            this.gdvSymbols.Size = new System.Drawing.Size(582, 194);
            this.gdvSymbols.TabIndex = 1;
            this.gdvSymbols.TransferData = null;
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Name = "contextMenuStrip1";
            this.contextMenuStrip3.Size = new System.Drawing.Size(61, 4);
            // 
            // FamilyHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 410);
            this.Controls.Add(this.splitContainer2);
            this.Name = "FamilyHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "族历史版本";
            this.Load += new System.EventHandler(this.FamilyHistory_Load);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.contextMenuFamily.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.GroupBox groupBox2;
        private ZENTANOR.DotNetDll.WinForms.DataGridViewPageable gdvFamily;
        private System.Windows.Forms.GroupBox groupBox3;
        private ZENTANOR.DotNetDll.WinForms.DataGridViewPageable gdvSymbols;
        private System.Windows.Forms.ContextMenuStrip contextMenuFamily;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem mnuItemFamilyParams;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuItemFamilyDownload;
        private System.Windows.Forms.ToolStripMenuItem mnuItemFamilyEdit;
    }
}
