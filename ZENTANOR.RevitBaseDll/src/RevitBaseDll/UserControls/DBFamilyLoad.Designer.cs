namespace ZENTANOR.RevitBaseDll.UserControls
{
    partial class DBFamilyLoad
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
            this.dgPara = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.gbTypePara = new System.Windows.Forms.GroupBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.cboType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblType = new System.Windows.Forms.Label();
            this.gbClassView = new System.Windows.Forms.GroupBox();
            this.pbView = new System.Windows.Forms.PictureBox();
            this.cboFamily = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblFamily = new System.Windows.Forms.Label();
            this.cboClass = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblClass = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgPara)).BeginInit();
            this.gbTypePara.SuspendLayout();
            this.gbClassView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).BeginInit();
            this.SuspendLayout();
            // 
            // dgPara
            // 
            this.dgPara.AllowUserToAddRows = false;
            this.dgPara.AllowUserToDeleteRows = false;
            this.dgPara.AllowUserToResizeColumns = false;
            this.dgPara.AllowUserToResizeRows = false;
            this.dgPara.BackgroundColor = System.Drawing.Color.White;
            this.dgPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colValue});
            this.dgPara.Location = new System.Drawing.Point(6, 12);
            this.dgPara.MultiSelect = false;
            this.dgPara.Name = "dgPara";
            this.dgPara.RowHeadersVisible = false;
            this.dgPara.RowTemplate.Height = 23;
            this.dgPara.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgPara.Size = new System.Drawing.Size(240, 184);
            this.dgPara.TabIndex = 8;
            this.dgPara.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPara_CellValueChanged);
            // 
            // colName
            // 
            this.colName.HeaderText = "参数名";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 140;
            // 
            // colValue
            // 
            this.colValue.AutoComplete = false;
            this.colValue.DataSource = null;
            this.colValue.DisplayMember = null;
            this.colValue.HeaderText = "参数值";
            this.colValue.Name = "colValue";
            this.colValue.Numeric = null;
            this.colValue.ValueMember = null;
            this.colValue.Width = 80;
            // 
            // gbTypePara
            // 
            this.gbTypePara.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTypePara.Controls.Add(this.dgPara);
            this.gbTypePara.Controls.Add(this.btnLoad);
            this.gbTypePara.Controls.Add(this.cboType);
            this.gbTypePara.Controls.Add(this.lblType);
            this.gbTypePara.Location = new System.Drawing.Point(209, 3);
            this.gbTypePara.Name = "gbTypePara";
            this.gbTypePara.Size = new System.Drawing.Size(254, 239);
            this.gbTypePara.TabIndex = 11;
            this.gbTypePara.TabStop = false;
            // 
            // btnLoad
            // 
            this.btnLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoad.Location = new System.Drawing.Point(196, 207);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(50, 23);
            this.btnLoad.TabIndex = 13;
            this.btnLoad.Text = "族库";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // cboType
            // 
            this.cboType.AllowCacheHistoryData = false;
            this.cboType.AllowFireSelectedIndexChanged = true;
            this.cboType.FormattingEnabled = true;
            this.cboType.HistoryDataCacheName = null;
            this.cboType.Location = new System.Drawing.Point(65, 209);
            this.cboType.MaxValue = null;
            this.cboType.MinValue = null;
            this.cboType.Name = "cboType";
            this.cboType.NumberOnly = false;
            this.cboType.Size = new System.Drawing.Size(121, 20);
            this.cboType.TabIndex = 12;
            this.cboType.Value = null;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(6, 212);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(53, 12);
            this.lblType.TabIndex = 11;
            this.lblType.Text = "规格型号";
            // 
            // gbClassView
            // 
            this.gbClassView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbClassView.Controls.Add(this.pbView);
            this.gbClassView.Controls.Add(this.cboFamily);
            this.gbClassView.Controls.Add(this.lblFamily);
            this.gbClassView.Controls.Add(this.cboClass);
            this.gbClassView.Controls.Add(this.lblClass);
            this.gbClassView.Location = new System.Drawing.Point(3, 3);
            this.gbClassView.Name = "gbClassView";
            this.gbClassView.Size = new System.Drawing.Size(200, 239);
            this.gbClassView.TabIndex = 12;
            this.gbClassView.TabStop = false;
            // 
            // pbView
            // 
            this.pbView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbView.BackColor = System.Drawing.Color.Black;
            this.pbView.Location = new System.Drawing.Point(6, 12);
            this.pbView.Name = "pbView";
            this.pbView.Size = new System.Drawing.Size(188, 165);
            this.pbView.TabIndex = 10;
            this.pbView.TabStop = false;
            // 
            // cboFamily
            // 
            this.cboFamily.AllowCacheHistoryData = false;
            this.cboFamily.AllowFireSelectedIndexChanged = true;
            this.cboFamily.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboFamily.FormattingEnabled = true;
            this.cboFamily.HistoryDataCacheName = null;
            this.cboFamily.Location = new System.Drawing.Point(73, 209);
            this.cboFamily.MaxValue = null;
            this.cboFamily.MinValue = null;
            this.cboFamily.Name = "cboFamily";
            this.cboFamily.NumberOnly = false;
            this.cboFamily.Size = new System.Drawing.Size(121, 20);
            this.cboFamily.TabIndex = 7;
            this.cboFamily.Value = null;
            // 
            // lblFamily
            // 
            this.lblFamily.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFamily.AutoSize = true;
            this.lblFamily.Location = new System.Drawing.Point(14, 212);
            this.lblFamily.Name = "lblFamily";
            this.lblFamily.Size = new System.Drawing.Size(53, 12);
            this.lblFamily.TabIndex = 6;
            this.lblFamily.Text = "截面类型";
            // 
            // cboClass
            // 
            this.cboClass.AllowCacheHistoryData = false;
            this.cboClass.AllowFireSelectedIndexChanged = true;
            this.cboClass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboClass.FormattingEnabled = true;
            this.cboClass.HistoryDataCacheName = null;
            this.cboClass.Location = new System.Drawing.Point(73, 183);
            this.cboClass.MaxValue = null;
            this.cboClass.MinValue = null;
            this.cboClass.Name = "cboClass";
            this.cboClass.NumberOnly = false;
            this.cboClass.Size = new System.Drawing.Size(121, 20);
            this.cboClass.TabIndex = 5;
            this.cboClass.Value = null;
            // 
            // lblClass
            // 
            this.lblClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblClass.AutoSize = true;
            this.lblClass.Location = new System.Drawing.Point(14, 186);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(53, 12);
            this.lblClass.TabIndex = 4;
            this.lblClass.Text = "构件区分";
            // 
            // DBFamilyLoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClassView);
            this.Controls.Add(this.gbTypePara);
            this.Name = "DBFamilyLoad";
            this.Size = new System.Drawing.Size(468, 250);
            ((System.ComponentModel.ISupportInitialize)(this.dgPara)).EndInit();
            this.gbTypePara.ResumeLayout(false);
            this.gbTypePara.PerformLayout();
            this.gbClassView.ResumeLayout(false);
            this.gbClassView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbView)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgPara;
        private System.Windows.Forms.GroupBox gbTypePara;
        private System.Windows.Forms.GroupBox gbClassView;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboFamily;
        private System.Windows.Forms.Label lblFamily;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboClass;
        private System.Windows.Forms.Label lblClass;
        private System.Windows.Forms.Button btnLoad;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.PictureBox pbView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend colValue;
    }
}
