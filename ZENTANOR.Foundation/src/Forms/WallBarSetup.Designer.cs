namespace ZENTANOR.Foundation.Forms
{
    partial class WallBarSetup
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
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.editorPlan = new ZENTANOR.DotNetDll.WinForms.MultiEditor();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumnExtend1 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkUseRange = new System.Windows.Forms.RadioButton();
            this.chkUseGrid = new System.Windows.Forms.RadioButton();
            this.chkUsePickPoint = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.drpSupportTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.Black;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Location = new System.Drawing.Point(7, 8);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(212, 180);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 0;
            this.picPlanView.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.editorPlan);
            this.groupBox2.Location = new System.Drawing.Point(223, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(221, 241);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "截面参数";
            // 
            // editorPlan
            // 
            this.editorPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPlan.Location = new System.Drawing.Point(3, 17);
            this.editorPlan.Name = "editorPlan";
            this.editorPlan.Size = new System.Drawing.Size(215, 221);
            this.editorPlan.TabIndex = 0;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 120;
            // 
            // dataGridViewComboBoxColumnExtend1
            // 
            this.dataGridViewComboBoxColumnExtend1.AutoComplete = false;
            this.dataGridViewComboBoxColumnExtend1.DataSource = null;
            this.dataGridViewComboBoxColumnExtend1.DisplayMember = null;
            this.dataGridViewComboBoxColumnExtend1.HeaderText = "参数值";
            this.dataGridViewComboBoxColumnExtend1.Name = "dataGridViewComboBoxColumnExtend1";
            this.dataGridViewComboBoxColumnExtend1.Numeric = null;
            this.dataGridViewComboBoxColumnExtend1.ValueMember = null;
            this.dataGridViewComboBoxColumnExtend1.Width = 70;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "参数值";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUseRange);
            this.groupBox1.Controls.Add(this.chkUseGrid);
            this.groupBox1.Controls.Add(this.chkUsePickPoint);
            this.groupBox1.Location = new System.Drawing.Point(7, 248);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(437, 44);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "操作方式";
            // 
            // chkUseRange
            // 
            this.chkUseRange.AutoSize = true;
            this.chkUseRange.Location = new System.Drawing.Point(162, 22);
            this.chkUseRange.Name = "chkUseRange";
            this.chkUseRange.Size = new System.Drawing.Size(47, 16);
            this.chkUseRange.TabIndex = 2;
            this.chkUseRange.Text = "区域";
            this.chkUseRange.UseVisualStyleBackColor = true;
            // 
            // chkUseGrid
            // 
            this.chkUseGrid.AutoSize = true;
            this.chkUseGrid.Location = new System.Drawing.Point(90, 22);
            this.chkUseGrid.Name = "chkUseGrid";
            this.chkUseGrid.Size = new System.Drawing.Size(47, 16);
            this.chkUseGrid.TabIndex = 1;
            this.chkUseGrid.Text = "轴线";
            this.chkUseGrid.UseVisualStyleBackColor = true;
            // 
            // chkUsePickPoint
            // 
            this.chkUsePickPoint.AutoSize = true;
            this.chkUsePickPoint.Checked = true;
            this.chkUsePickPoint.Location = new System.Drawing.Point(24, 22);
            this.chkUsePickPoint.Name = "chkUsePickPoint";
            this.chkUsePickPoint.Size = new System.Drawing.Size(47, 16);
            this.chkUsePickPoint.TabIndex = 0;
            this.chkUsePickPoint.TabStop = true;
            this.chkUsePickPoint.Text = "单点";
            this.chkUsePickPoint.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "基础类别";
            // 
            // drpSupportTypes
            // 
            this.drpSupportTypes.AllowCacheHistoryData = false;
            this.drpSupportTypes.AllowFireSelectedIndexChanged = true;
            this.drpSupportTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSupportTypes.FormattingEnabled = true;
            this.drpSupportTypes.HistoryDataCacheName = null;
            this.drpSupportTypes.Location = new System.Drawing.Point(62, 14);
            this.drpSupportTypes.MaxValue = null;
            this.drpSupportTypes.MinValue = null;
            this.drpSupportTypes.Name = "drpSupportTypes";
            this.drpSupportTypes.NumberOnly = false;
            this.drpSupportTypes.Size = new System.Drawing.Size(143, 20);
            this.drpSupportTypes.TabIndex = 3;
            this.drpSupportTypes.Value = null;
            this.drpSupportTypes.SelectedIndexChanged += new System.EventHandler(this.drpSupportTypes_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.drpSupportTypes);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(6, 192);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(211, 54);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            // 
            // WallBarSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 294);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.picPlanView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "WallBarSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "墙下条基参数设定";
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.PictureBox picPlanView;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend dataGridViewComboBoxColumnExtend1;
        private DotNetDll.WinForms.MultiEditor editorPlan;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton chkUseRange;
        private System.Windows.Forms.RadioButton chkUseGrid;
        private System.Windows.Forms.RadioButton chkUsePickPoint;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSupportTypes;
        private System.Windows.Forms.GroupBox groupBox4;
    }
}
