namespace ZENTANOR.FamilyDB.ServerConfig
{
    partial class ServerConfig
    {
        /// <summary>
        /// 设计器变量。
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerConfig));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.文件FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.工具TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnCreateDb = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.drpListDbs = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRefrensh = new System.Windows.Forms.Button();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.txtUsrName = new System.Windows.Forms.TextBox();
            this.drpListServer = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tvwSavePaths = new System.Windows.Forms.TreeView();
            this.contextMenuSavePaths = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuItemAddPathServerLocal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemAddPathPublic = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemAddPathPrivate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuItemSplite1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuItemDeletePath = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyMenus = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.contextMenuSavePaths.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.notifyMenus.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 312);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(594, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件FToolStripMenuItem,
            this.工具TToolStripMenuItem,
            this.帮助HToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(594, 25);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 文件FToolStripMenuItem
            // 
            this.文件FToolStripMenuItem.Name = "文件FToolStripMenuItem";
            this.文件FToolStripMenuItem.Size = new System.Drawing.Size(58, 21);
            this.文件FToolStripMenuItem.Text = "文件(&F)";
            // 
            // 工具TToolStripMenuItem
            // 
            this.工具TToolStripMenuItem.Name = "工具TToolStripMenuItem";
            this.工具TToolStripMenuItem.Size = new System.Drawing.Size(59, 21);
            this.工具TToolStripMenuItem.Text = "工具(&T)";
            // 
            // 帮助HToolStripMenuItem
            // 
            this.帮助HToolStripMenuItem.Name = "帮助HToolStripMenuItem";
            this.帮助HToolStripMenuItem.Size = new System.Drawing.Size(61, 21);
            this.帮助HToolStripMenuItem.Text = "帮助(&H)";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(594, 287);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.btnCreateDb);
            this.tabPage1.Controls.Add(this.btnSave);
            this.tabPage1.Controls.Add(this.drpListDbs);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.btnRefrensh);
            this.tabPage1.Controls.Add(this.txtPwd);
            this.tabPage1.Controls.Add(this.txtUsrName);
            this.tabPage1.Controls.Add(this.drpListServer);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.btnConnect);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(586, 261);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "服务器数据库配置";
            // 
            // btnCreateDb
            // 
            this.btnCreateDb.Location = new System.Drawing.Point(459, 87);
            this.btnCreateDb.Name = "btnCreateDb";
            this.btnCreateDb.Size = new System.Drawing.Size(92, 23);
            this.btnCreateDb.TabIndex = 22;
            this.btnCreateDb.Text = "还没有？创建";
            this.btnCreateDb.UseVisualStyleBackColor = true;
            this.btnCreateDb.Click += new System.EventHandler(this.btnCreateDb_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(240, 206);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(92, 23);
            this.btnSave.TabIndex = 21;
            this.btnSave.Text = "保存设置";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // drpListDbs
            // 
            this.drpListDbs.FormattingEnabled = true;
            this.drpListDbs.Location = new System.Drawing.Point(174, 87);
            this.drpListDbs.Name = "drpListDbs";
            this.drpListDbs.Size = new System.Drawing.Size(269, 20);
            this.drpListDbs.TabIndex = 20;
            this.drpListDbs.DropDown += new System.EventHandler(this.drpListDbs_DropDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(105, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "数据库：";
            // 
            // btnRefrensh
            // 
            this.btnRefrensh.Location = new System.Drawing.Point(459, 50);
            this.btnRefrensh.Name = "btnRefrensh";
            this.btnRefrensh.Size = new System.Drawing.Size(92, 23);
            this.btnRefrensh.TabIndex = 18;
            this.btnRefrensh.Text = "刷新数据源";
            this.btnRefrensh.UseVisualStyleBackColor = true;
            this.btnRefrensh.Click += new System.EventHandler(this.btnRefrensh_Click);
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(174, 156);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(269, 21);
            this.txtPwd.TabIndex = 17;
            // 
            // txtUsrName
            // 
            this.txtUsrName.Location = new System.Drawing.Point(174, 121);
            this.txtUsrName.Name = "txtUsrName";
            this.txtUsrName.Size = new System.Drawing.Size(269, 21);
            this.txtUsrName.TabIndex = 16;
            // 
            // drpListServer
            // 
            this.drpListServer.FormattingEnabled = true;
            this.drpListServer.Location = new System.Drawing.Point(174, 52);
            this.drpListServer.Name = "drpListServer";
            this.drpListServer.Size = new System.Drawing.Size(269, 20);
            this.drpListServer.TabIndex = 15;
            this.drpListServer.SelectedIndexChanged += new System.EventHandler(this.drpListServer_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(117, 162);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "密码：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(105, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "登录名：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(81, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "服务器名称：";
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(351, 206);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(92, 23);
            this.btnConnect.TabIndex = 10;
            this.btnConnect.Text = "测试连接";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.tvwSavePaths);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(586, 261);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "族库存储路径配置";
            // 
            // tvwSavePaths
            // 
            this.tvwSavePaths.ContextMenuStrip = this.contextMenuSavePaths;
            this.tvwSavePaths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwSavePaths.Location = new System.Drawing.Point(3, 3);
            this.tvwSavePaths.Name = "tvwSavePaths";
            this.tvwSavePaths.Size = new System.Drawing.Size(580, 255);
            this.tvwSavePaths.TabIndex = 0;
            this.tvwSavePaths.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvwSavePaths_MouseClick);
            // 
            // contextMenuSavePaths
            // 
            this.contextMenuSavePaths.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemAddPathPublic,
            this.mnuItemAddPathPrivate,
            this.mnuItemAddPathServerLocal,
            this.mnuItemSplite1,
            this.mnuItemDeletePath});
            this.contextMenuSavePaths.Name = "contextMenuSavePaths";
            this.contextMenuSavePaths.Size = new System.Drawing.Size(197, 120);
            this.contextMenuSavePaths.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuSavePaths_Opening);
            this.contextMenuSavePaths.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuSavePaths_ItemClicked);
            // 
            // mnuItemAddPathServerLocal
            // 
            this.mnuItemAddPathServerLocal.Name = "mnuItemAddPathServerLocal";
            this.mnuItemAddPathServerLocal.Size = new System.Drawing.Size(196, 22);
            this.mnuItemAddPathServerLocal.Text = "新建系统族库存储路径";
            this.mnuItemAddPathServerLocal.Visible = false;
            // 
            // mnuItemAddPathPublic
            // 
            this.mnuItemAddPathPublic.Name = "mnuItemAddPathPublic";
            this.mnuItemAddPathPublic.Size = new System.Drawing.Size(196, 22);
            this.mnuItemAddPathPublic.Text = "新建公共族库存储路径";
            // 
            // mnuItemAddPathPrivate
            // 
            this.mnuItemAddPathPrivate.Name = "mnuItemAddPathPrivate";
            this.mnuItemAddPathPrivate.Size = new System.Drawing.Size(196, 22);
            this.mnuItemAddPathPrivate.Text = "新建私有族库存储路径";
            // 
            // mnuItemSplite1
            // 
            this.mnuItemSplite1.Name = "mnuItemSplite1";
            this.mnuItemSplite1.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuItemDeletePath
            // 
            this.mnuItemDeletePath.Name = "mnuItemDeletePath";
            this.mnuItemDeletePath.Size = new System.Drawing.Size(196, 22);
            this.mnuItemDeletePath.Text = "删除存储路径";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.flowLayoutPanel1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(586, 261);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "探索者服务管理";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(580, 255);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.flowLayoutPanel2);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(586, 261);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "MS数据库服务管理";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(580, 255);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.notifyMenus;
            this.notifyIcon1.Text = "探索者族库管理服务端";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // notifyMenus
            // 
            this.notifyMenus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuItemExit});
            this.notifyMenus.Name = "notifyMenus";
            this.notifyMenus.Size = new System.Drawing.Size(125, 26);
            this.notifyMenus.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.notifyMenus_ItemClicked);
            // 
            // mnuItemExit
            // 
            this.mnuItemExit.Name = "mnuItemExit";
            this.mnuItemExit.Size = new System.Drawing.Size(124, 22);
            this.mnuItemExit.Text = "退出系统";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Dir.gif");
            // 
            // ServerConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 334);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "ServerConfig";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "探索者族库管理配置服务端";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ServerConfig_FormClosing);
            this.Load += new System.EventHandler(this.ServerConfig_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.contextMenuSavePaths.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.notifyMenus.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 文件FToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工具TToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助HToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnRefrensh;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.TextBox txtUsrName;
        private System.Windows.Forms.ComboBox drpListServer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox drpListDbs;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TreeView tvwSavePaths;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip notifyMenus;
        private System.Windows.Forms.ToolStripMenuItem mnuItemExit;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ContextMenuStrip contextMenuSavePaths;
        private System.Windows.Forms.ToolStripMenuItem mnuItemAddPathPrivate;
        private System.Windows.Forms.ToolStripSeparator mnuItemSplite1;
        private System.Windows.Forms.ToolStripMenuItem mnuItemDeletePath;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem mnuItemAddPathServerLocal;
        private System.Windows.Forms.ToolStripMenuItem mnuItemAddPathPublic;
        private System.Windows.Forms.Button btnCreateDb;
    }
}
