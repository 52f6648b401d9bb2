namespace ZENTANOR.Foundation.Forms
{
    partial class SupportSetup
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
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.drpSupportTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.editorPlan = new ZENTANOR.DotNetDll.WinForms.MultiEditor();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumnExtend1 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.drpTopLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.drpStepCounts = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkUseRange = new System.Windows.Forms.RadioButton();
            this.chkUseGrid = new System.Windows.Forms.RadioButton();
            this.chkUsePickPoint = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "承台类型";
            // 
            // drpSupportTypes
            // 
            this.drpSupportTypes.AllowCacheHistoryData = false;
            this.drpSupportTypes.AllowFireSelectedIndexChanged = true;
            this.drpSupportTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSupportTypes.FormattingEnabled = true;
            this.drpSupportTypes.HistoryDataCacheName = null;
            this.drpSupportTypes.Location = new System.Drawing.Point(62, 18);
            this.drpSupportTypes.MaxValue = null;
            this.drpSupportTypes.MinValue = null;
            this.drpSupportTypes.Name = "drpSupportTypes";
            this.drpSupportTypes.NumberOnly = false;
            this.drpSupportTypes.Size = new System.Drawing.Size(143, 20);
            this.drpSupportTypes.TabIndex = 3;
            this.drpSupportTypes.Value = null;
            this.drpSupportTypes.SelectedIndexChanged += new System.EventHandler(this.drpSupportTypes_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.editorPlan);
            this.groupBox3.Location = new System.Drawing.Point(223, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(216, 266);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "剖面参数";
            // 
            // editorPlan
            // 
            this.editorPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPlan.Location = new System.Drawing.Point(3, 17);
            this.editorPlan.Name = "editorPlan";
            this.editorPlan.Size = new System.Drawing.Size(210, 246);
            this.editorPlan.TabIndex = 1;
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "顶部标高";
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtBaseOffset.EnableContextMenu = true;
            this.txtBaseOffset.EnablePaste = true;
            this.txtBaseOffset.isintegral = false;
            this.txtBaseOffset.IsNegativeNumber = false;
            this.txtBaseOffset.Isreadonly = true;
            this.txtBaseOffset.Location = new System.Drawing.Point(62, 96);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(143, 21);
            this.txtBaseOffset.TabIndex = 12;
            this.txtBaseOffset.Text = "0";
            this.txtBaseOffset.Value = 0D;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "标高偏移";
            // 
            // drpTopLevels
            // 
            this.drpTopLevels.AllowCacheHistoryData = false;
            this.drpTopLevels.AllowFireSelectedIndexChanged = true;
            this.drpTopLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpTopLevels.FormattingEnabled = true;
            this.drpTopLevels.HistoryDataCacheName = null;
            this.drpTopLevels.Location = new System.Drawing.Point(62, 70);
            this.drpTopLevels.MaxValue = null;
            this.drpTopLevels.MinValue = null;
            this.drpTopLevels.Name = "drpTopLevels";
            this.drpTopLevels.NumberOnly = false;
            this.drpTopLevels.Size = new System.Drawing.Size(143, 20);
            this.drpTopLevels.TabIndex = 17;
            this.drpTopLevels.Value = null;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.drpStepCounts);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.drpSupportTypes);
            this.groupBox4.Controls.Add(this.drpTopLevels);
            this.groupBox4.Controls.Add(this.txtBaseOffset);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(8, 194);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(211, 124);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            // 
            // drpStepCounts
            // 
            this.drpStepCounts.AllowCacheHistoryData = false;
            this.drpStepCounts.AllowFireSelectedIndexChanged = true;
            this.drpStepCounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpStepCounts.FormattingEnabled = true;
            this.drpStepCounts.HistoryDataCacheName = null;
            this.drpStepCounts.Location = new System.Drawing.Point(62, 44);
            this.drpStepCounts.MaxValue = null;
            this.drpStepCounts.MinValue = null;
            this.drpStepCounts.Name = "drpStepCounts";
            this.drpStepCounts.NumberOnly = false;
            this.drpStepCounts.Size = new System.Drawing.Size(143, 20);
            this.drpStepCounts.TabIndex = 19;
            this.drpStepCounts.Value = null;
            this.drpStepCounts.SelectedIndexChanged += new System.EventHandler(this.drpStepCounts_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "承台阶数";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUseRange);
            this.groupBox1.Controls.Add(this.chkUseGrid);
            this.groupBox1.Controls.Add(this.chkUsePickPoint);
            this.groupBox1.Location = new System.Drawing.Point(223, 274);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(216, 44);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "操作方式";
            // 
            // chkUseRange
            // 
            this.chkUseRange.AutoSize = true;
            this.chkUseRange.Location = new System.Drawing.Point(151, 20);
            this.chkUseRange.Name = "chkUseRange";
            this.chkUseRange.Size = new System.Drawing.Size(47, 16);
            this.chkUseRange.TabIndex = 2;
            this.chkUseRange.Text = "区域";
            this.chkUseRange.UseVisualStyleBackColor = true;
            // 
            // chkUseGrid
            // 
            this.chkUseGrid.AutoSize = true;
            this.chkUseGrid.Location = new System.Drawing.Point(81, 20);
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
            this.chkUsePickPoint.Location = new System.Drawing.Point(12, 20);
            this.chkUsePickPoint.Name = "chkUsePickPoint";
            this.chkUsePickPoint.Size = new System.Drawing.Size(47, 16);
            this.chkUsePickPoint.TabIndex = 0;
            this.chkUsePickPoint.TabStop = true;
            this.chkUsePickPoint.Text = "单点";
            this.chkUsePickPoint.UseVisualStyleBackColor = true;
            // 
            // SupportSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 318);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.picPlanView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SupportSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "承台参数设定";
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox picPlanView;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSupportTypes;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend dataGridViewComboBoxColumnExtend1;
        private System.Windows.Forms.Label label3;
        private ZENTANOR.DotNetDll.NumericTextBox txtBaseOffset;
        private System.Windows.Forms.Label label4;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTopLevels;
        private System.Windows.Forms.GroupBox groupBox4;
        private ZENTANOR.DotNetDll.WinForms.MultiEditor editorPlan;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton chkUseRange;
        private System.Windows.Forms.RadioButton chkUseGrid;
        private System.Windows.Forms.RadioButton chkUsePickPoint;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStepCounts;
        private System.Windows.Forms.Label label2;
    }
}
