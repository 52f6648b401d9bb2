namespace ZENTANOR.DotNetDll.WinForms
{
    partial class DataGridViewPageable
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataGridViewPageable));
            this.OnwerGridView = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnLast = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.drpListPages = new System.Windows.Forms.ToolStripComboBox();
            this.btnPrev = new System.Windows.Forms.ToolStripButton();
            this.btnFirst = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.drpListPageSizes = new System.Windows.Forms.ToolStripComboBox();
            this.txtPageInfo = new System.Windows.Forms.ToolStripLabel();
            this.txtMessage = new System.Windows.Forms.ToolStripLabel();
            this.progressBarData = new System.Windows.Forms.ToolStripProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.OnwerGridView)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OnwerGridView
            // 
            this.OnwerGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OnwerGridView.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.OnwerGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.OnwerGridView.Location = new System.Drawing.Point(9, 4);
            this.OnwerGridView.Name = "OnwerGridView";
            this.OnwerGridView.RowTemplate.Height = 23;
            this.OnwerGridView.Size = new System.Drawing.Size(773, 307);
            this.OnwerGridView.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLast,
            this.btnNext,
            this.drpListPages,
            this.btnPrev,
            this.btnFirst,
            this.toolStripSeparator2,
            this.drpListPageSizes,
            this.txtPageInfo,
            this.txtMessage,
            this.progressBarData});
            this.toolStrip1.Location = new System.Drawing.Point(0, 316);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(790, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnLast
            // 
            this.btnLast.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
            this.btnLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(23, 22);
            this.btnLast.Text = "toolStripButton4";
            this.btnLast.Click += new System.EventHandler(this.btnItem_Click);
            // 
            // btnNext
            // 
            this.btnNext.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 22);
            this.btnNext.Text = "toolStripButton3";
            this.btnNext.Click += new System.EventHandler(this.btnItem_Click);
            // 
            // drpListPages
            // 
            this.drpListPages.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.drpListPages.Name = "drpListPages";
            this.drpListPages.Size = new System.Drawing.Size(75, 25);
            this.drpListPages.SelectedIndexChanged += new System.EventHandler(this.drpListPages_SelectedIndexChanged);
            // 
            // btnPrev
            // 
            this.btnPrev.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
            this.btnPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(23, 22);
            this.btnPrev.Text = "toolStripButton2";
            this.btnPrev.Click += new System.EventHandler(this.btnItem_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
            this.btnFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(23, 22);
            this.btnFirst.Text = "toolStripButton1";
            this.btnFirst.Click += new System.EventHandler(this.btnItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // drpListPageSizes
            // 
            this.drpListPageSizes.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.drpListPageSizes.DropDownWidth = 121;
            this.drpListPageSizes.Name = "drpListPageSizes";
            this.drpListPageSizes.Size = new System.Drawing.Size(75, 25);
            this.drpListPageSizes.SelectedIndexChanged += new System.EventHandler(this.drpListPageSizes_SelectedIndexChanged);
            // 
            // txtPageInfo
            // 
            this.txtPageInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.txtPageInfo.Name = "txtPageInfo";
            this.txtPageInfo.Size = new System.Drawing.Size(118, 22);
            this.txtPageInfo.Text = "当前第0页，总共0页";
            // 
            // txtMessage
            // 
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(56, 22);
            this.txtMessage.Text = "准备就绪";
            this.txtMessage.Visible = false;
            // 
            // progressBarData
            // 
            this.progressBarData.Name = "progressBarData";
            this.progressBarData.Size = new System.Drawing.Size(140, 22);
            this.progressBarData.Visible = false;
            // 
            // DataGridViewPageable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.OnwerGridView);
            this.Name = "DataGridViewPageable";
            this.Size = new System.Drawing.Size(790, 341);
            this.Load += new System.EventHandler(this.DataGridViewPageable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OnwerGridView)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.DataGridView OnwerGridView;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel txtMessage;
        private System.Windows.Forms.ToolStripProgressBar progressBarData;
        private System.Windows.Forms.ToolStripLabel txtPageInfo;
        private System.Windows.Forms.ToolStripComboBox drpListPages;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnFirst;
        private System.Windows.Forms.ToolStripButton btnPrev;
        private System.Windows.Forms.ToolStripComboBox drpListPageSizes;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripButton btnLast;
    }
}
