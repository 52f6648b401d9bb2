namespace ZENTANOR.XTManage.Common.Forms
{
    partial class UserSelect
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabUserSelect = new ZENTANOR.Win.UI.ZentanorPageView();
            this.tabSpecDept = new ZENTANOR.Win.UI.ZentanorPageViewPage();
            this.treeDepartUser = new ZENTANOR.Win.UI.ZentanorTreeView();
            this.cmbSpec = new ZENTANOR.Win.UI.ZentanorDropDownList();
            this.zentanorLabel3 = new ZENTANOR.Win.UI.ZentanorLabel();
            this.tabSearchSelect = new ZENTANOR.Win.UI.ZentanorPageViewPage();
            this.treeSelectUser = new ZENTANOR.Win.UI.ZentanorTreeView();
            this.zentanorGroupBox1 = new ZENTANOR.Win.UI.ZentanorGroupBox();
            this.txtUserName = new ZENTANOR.Win.UI.ZentanorTextBox();
            this.txtDepartName = new ZENTANOR.Win.UI.ZentanorTextBox();
            this.zentanorLabel2 = new ZENTANOR.Win.UI.ZentanorLabel();
            this.zentanorLabel1 = new ZENTANOR.Win.UI.ZentanorLabel();
            this.btnSearch = new ZENTANOR.Win.UI.ZentanorButton();
            this.tabGroupUser = new ZENTANOR.Win.UI.ZentanorPageViewPage();
            this.btnModfity = new ZENTANOR.Win.UI.ZentanorButton();
            this.treeGroupUser = new ZENTANOR.Win.UI.ZentanorTreeView();
            this.btnConfirm = new ZENTANOR.Win.UI.ZentanorButton();
            this.btnCancel = new ZENTANOR.Win.UI.ZentanorButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabUserSelect)).BeginInit();
            this.tabUserSelect.SuspendLayout();
            this.tabSpecDept.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeDepartUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSpec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel3)).BeginInit();
            this.tabSearchSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeSelectUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorGroupBox1)).BeginInit();
            this.zentanorGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepartName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            this.tabGroupUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnModfity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeGroupUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabUserSelect
            // 
            this.tabUserSelect.Controls.Add(this.tabSpecDept);
            this.tabUserSelect.Controls.Add(this.tabSearchSelect);
            this.tabUserSelect.Controls.Add(this.tabGroupUser);
            this.tabUserSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabUserSelect.Location = new System.Drawing.Point(0, 0);
            this.tabUserSelect.Name = "tabUserSelect";
            this.tabUserSelect.SelectedPage = this.tabSpecDept;
            this.tabUserSelect.Size = new System.Drawing.Size(471, 281);
            this.tabUserSelect.TabIndex = 0;
            this.tabUserSelect.SelectedPageChanged += new System.EventHandler(this.tabUserSelect_SelectedPageChanged);
            ((ZENTANOR.Win.UI.ZentanorPageViewStripElement)(this.tabUserSelect.GetChildAt(0))).StripButtons = ((ZENTANOR.Win.UI.StripViewButtons)(-1));
            // 
            // tabSpecDept
            // 
            this.tabSpecDept.Controls.Add(this.treeDepartUser);
            this.tabSpecDept.Controls.Add(this.cmbSpec);
            this.tabSpecDept.Controls.Add(this.zentanorLabel3);
            this.tabSpecDept.Location = new System.Drawing.Point(10, 37);
            this.tabSpecDept.Name = "tabSpecDept";
            this.tabSpecDept.Size = new System.Drawing.Size(450, 233);
            this.tabSpecDept.Text = "按专业部门选择";
            // 
            // treeDepartUser
            // 
            this.treeDepartUser.BackColor = System.Drawing.SystemColors.Window;
            this.treeDepartUser.CheckBoxes = true;
            this.treeDepartUser.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeDepartUser.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.treeDepartUser.ForeColor = System.Drawing.Color.Black;
            this.treeDepartUser.Location = new System.Drawing.Point(4, 41);
            this.treeDepartUser.Name = "treeDepartUser";
            this.treeDepartUser.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.treeDepartUser.RootElement.ForeColor = System.Drawing.Color.Black;
            this.treeDepartUser.Size = new System.Drawing.Size(443, 189);
            this.treeDepartUser.TabIndex = 2;
            this.treeDepartUser.Text = "zentanorTreeView1";
            this.treeDepartUser.TriStateMode = true;
            // 
            // cmbSpec
            // 
            this.cmbSpec.FilterExpression = null;
            this.cmbSpec.Location = new System.Drawing.Point(100, 13);
            this.cmbSpec.Name = "cmbSpec";
            this.cmbSpec.Size = new System.Drawing.Size(179, 20);
            this.cmbSpec.TabIndex = 1;
            this.cmbSpec.Text = "zentanorDropDownList1";
            this.cmbSpec.SelectedIndexChanged += new ZENTANOR.Win.UI.Data.PositionChangedEventHandler(this.cmbSpec_SelectedIndexChanged);
            // 
            // zentanorLabel3
            // 
            this.zentanorLabel3.BackColor = System.Drawing.Color.FromArgb(233, 240, 249);
            this.zentanorLabel3.Location = new System.Drawing.Point(19, 16);
            this.zentanorLabel3.Name = "zentanorLabel3";
            this.zentanorLabel3.Size = new System.Drawing.Size(63, 18);
            this.zentanorLabel3.TabIndex = 0;
            this.zentanorLabel3.Text = "所属专业：";
            // 
            // tabSearchSelect
            // 
            this.tabSearchSelect.Controls.Add(this.treeSelectUser);
            this.tabSearchSelect.Controls.Add(this.zentanorGroupBox1);
            this.tabSearchSelect.Location = new System.Drawing.Point(10, 37);
            this.tabSearchSelect.Name = "tabSearchSelect";
            this.tabSearchSelect.Size = new System.Drawing.Size(450, 233);
            this.tabSearchSelect.Text = "快速查询选择";
            // 
            // treeSelectUser
            // 
            this.treeSelectUser.BackColor = System.Drawing.SystemColors.Window;
            this.treeSelectUser.CheckBoxes = true;
            this.treeSelectUser.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeSelectUser.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.treeSelectUser.ForeColor = System.Drawing.Color.Black;
            this.treeSelectUser.Location = new System.Drawing.Point(3, 60);
            this.treeSelectUser.Name = "treeSelectUser";
            this.treeSelectUser.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.treeSelectUser.RootElement.ForeColor = System.Drawing.Color.Black;
            this.treeSelectUser.ShowLines = true;
            this.treeSelectUser.Size = new System.Drawing.Size(444, 170);
            this.treeSelectUser.TabIndex = 3;
            this.treeSelectUser.Text = "zentanorTreeView1";
            // 
            // zentanorGroupBox1
            // 
            this.zentanorGroupBox1.BackColor = System.Drawing.Color.White;
            this.zentanorGroupBox1.Controls.Add(this.txtUserName);
            this.zentanorGroupBox1.Controls.Add(this.txtDepartName);
            this.zentanorGroupBox1.Controls.Add(this.zentanorLabel2);
            this.zentanorGroupBox1.Controls.Add(this.zentanorLabel1);
            this.zentanorGroupBox1.Controls.Add(this.btnSearch);
            this.zentanorGroupBox1.FooterImageIndex = -1;
            this.zentanorGroupBox1.FooterImageKey = "";
            this.zentanorGroupBox1.HeaderImageIndex = -1;
            this.zentanorGroupBox1.HeaderImageKey = "";
            this.zentanorGroupBox1.HeaderMargin = new System.Windows.Forms.Padding(0);
            this.zentanorGroupBox1.HeaderText = "查询条件";
            this.zentanorGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.zentanorGroupBox1.Name = "zentanorGroupBox1";
            this.zentanorGroupBox1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.zentanorGroupBox1.RootElement.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.zentanorGroupBox1.Size = new System.Drawing.Size(444, 51);
            this.zentanorGroupBox1.TabIndex = 2;
            this.zentanorGroupBox1.Text = "查询条件";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(241, 23);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(100, 20);
            this.txtUserName.TabIndex = 4;
            this.txtUserName.TabStop = false;
            // 
            // txtDepartName
            // 
            this.txtDepartName.Location = new System.Drawing.Point(77, 23);
            this.txtDepartName.Name = "txtDepartName";
            this.txtDepartName.Size = new System.Drawing.Size(100, 20);
            this.txtDepartName.TabIndex = 2;
            this.txtDepartName.TabStop = false;
            // 
            // zentanorLabel2
            // 
            this.zentanorLabel2.BackColor = System.Drawing.Color.White;
            this.zentanorLabel2.Location = new System.Drawing.Point(183, 24);
            this.zentanorLabel2.Name = "zentanorLabel2";
            this.zentanorLabel2.Size = new System.Drawing.Size(52, 18);
            this.zentanorLabel2.TabIndex = 3;
            this.zentanorLabel2.Text = "用户名：";
            // 
            // zentanorLabel1
            // 
            this.zentanorLabel1.BackColor = System.Drawing.Color.White;
            this.zentanorLabel1.Location = new System.Drawing.Point(13, 24);
            this.zentanorLabel1.Name = "zentanorLabel1";
            this.zentanorLabel1.Size = new System.Drawing.Size(63, 18);
            this.zentanorLabel1.TabIndex = 1;
            this.zentanorLabel1.Text = "所属部门：";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(370, 21);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(60, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tabGroupUser
            // 
            this.tabGroupUser.Controls.Add(this.btnModfity);
            this.tabGroupUser.Controls.Add(this.treeGroupUser);
            this.tabGroupUser.Location = new System.Drawing.Point(10, 37);
            this.tabGroupUser.Name = "tabGroupUser";
            this.tabGroupUser.Size = new System.Drawing.Size(450, 233);
            this.tabGroupUser.Text = "从自定义分组中选择";
            // 
            // btnModfity
            // 
            this.btnModfity.Location = new System.Drawing.Point(16, 204);
            this.btnModfity.Name = "btnModfity";
            this.btnModfity.Size = new System.Drawing.Size(95, 23);
            this.btnModfity.TabIndex = 1;
            this.btnModfity.Text = "维护个人分组";
            this.btnModfity.Click += new System.EventHandler(this.btnModfity_Click);
            // 
            // treeGroupUser
            // 
            this.treeGroupUser.BackColor = System.Drawing.SystemColors.Window;
            this.treeGroupUser.CheckBoxes = true;
            this.treeGroupUser.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeGroupUser.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.treeGroupUser.ForeColor = System.Drawing.Color.Black;
            this.treeGroupUser.Location = new System.Drawing.Point(4, 4);
            this.treeGroupUser.Name = "treeGroupUser";
            this.treeGroupUser.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.treeGroupUser.RootElement.ForeColor = System.Drawing.Color.Black;
            this.treeGroupUser.ShowLines = true;
            this.treeGroupUser.Size = new System.Drawing.Size(443, 194);
            this.treeGroupUser.TabIndex = 0;
            this.treeGroupUser.Text = "zentanorTreeView1";
            this.treeGroupUser.TriStateMode = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(320, 290);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(60, 23);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(397, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // UserSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 325);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.tabUserSelect);
            this.Name = "UserSelect";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择用户";
            this.Load += new System.EventHandler(this.UserSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabUserSelect)).EndInit();
            this.tabUserSelect.ResumeLayout(false);
            this.tabSpecDept.ResumeLayout(false);
            this.tabSpecDept.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeDepartUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSpec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel3)).EndInit();
            this.tabSearchSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeSelectUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorGroupBox1)).EndInit();
            this.zentanorGroupBox1.ResumeLayout(false);
            this.zentanorGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepartName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zentanorLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            this.tabGroupUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnModfity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeGroupUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private ZENTANOR.Win.UI.ZentanorPageView tabUserSelect;
        private ZENTANOR.Win.UI.ZentanorPageViewPage tabSpecDept;
        private ZENTANOR.Win.UI.ZentanorPageViewPage tabSearchSelect;
        private ZENTANOR.Win.UI.ZentanorPageViewPage tabGroupUser;
        private ZENTANOR.Win.UI.ZentanorGroupBox zentanorGroupBox1;
        private ZENTANOR.Win.UI.ZentanorTextBox txtUserName;
        private ZENTANOR.Win.UI.ZentanorTextBox txtDepartName;
        private ZENTANOR.Win.UI.ZentanorLabel zentanorLabel2;
        private ZENTANOR.Win.UI.ZentanorLabel zentanorLabel1;
        private ZENTANOR.Win.UI.ZentanorButton btnSearch;
        private ZENTANOR.Win.UI.ZentanorLabel zentanorLabel3;
        private ZENTANOR.Win.UI.ZentanorDropDownList cmbSpec;
        private ZENTANOR.Win.UI.ZentanorButton btnModfity;
        private ZENTANOR.Win.UI.ZentanorButton btnConfirm;
        private ZENTANOR.Win.UI.ZentanorButton btnCancel;
        private ZENTANOR.Win.UI.ZentanorTreeView treeDepartUser;
        private ZENTANOR.Win.UI.ZentanorTreeView treeSelectUser;
        private ZENTANOR.Win.UI.ZentanorTreeView treeGroupUser;
    }
}
