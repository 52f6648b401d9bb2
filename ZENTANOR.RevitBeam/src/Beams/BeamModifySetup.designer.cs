namespace ZENTANOR.RevitBeam.Beams
{
    partial class BeamModifySetup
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvSectionPara = new System.Windows.Forms.DataGridView();
            this.ParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParamValue = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.drpPlanePlace = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.drpComponetTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpPlanTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.txtTopOffSet = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtBaseOffSet = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpList = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(278, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(360, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.Black;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Location = new System.Drawing.Point(15, 12);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(173, 151);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 4;
            this.picPlanView.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvSectionPara);
            this.groupBox2.Location = new System.Drawing.Point(194, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(249, 157);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "截面参数";
            // 
            // dgvSectionPara
            // 
            this.dgvSectionPara.AllowUserToAddRows = false;
            this.dgvSectionPara.AllowUserToDeleteRows = false;
            this.dgvSectionPara.AllowUserToResizeRows = false;
            this.dgvSectionPara.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSectionPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSectionPara.ColumnHeadersVisible = false;
            this.dgvSectionPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ParamName,
            this.ParamValue});
            this.dgvSectionPara.Location = new System.Drawing.Point(9, 20);
            this.dgvSectionPara.MultiSelect = false;
            this.dgvSectionPara.Name = "dgvSectionPara";
            this.dgvSectionPara.RowHeadersVisible = false;
            this.dgvSectionPara.RowTemplate.Height = 23;
            this.dgvSectionPara.Size = new System.Drawing.Size(232, 130);
            this.dgvSectionPara.TabIndex = 0;
            // 
            // ParamName
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ParamName.DefaultCellStyle = dataGridViewCellStyle1;
            this.ParamName.HeaderText = "参数名";
            this.ParamName.Name = "ParamName";
            this.ParamName.ReadOnly = true;
            this.ParamName.Width = 140;
            // 
            // ParamValue
            // 
            this.ParamValue.AutoComplete = false;
            this.ParamValue.DataSource = null;
            this.ParamValue.DisplayMember = null;
            this.ParamValue.HeaderText = "参数值";
            this.ParamValue.Name = "ParamValue";
            this.ParamValue.Numeric = null;
            this.ParamValue.ValueMember = null;
            this.ParamValue.Width = 70;
            // 
            // drpPlanePlace
            // 
            this.drpPlanePlace.AllowCacheHistoryData = false;
            this.drpPlanePlace.AllowFireSelectedIndexChanged = true;
            this.drpPlanePlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpPlanePlace.FormattingEnabled = true;
            this.drpPlanePlace.HistoryDataCacheName = null;
            this.drpPlanePlace.Location = new System.Drawing.Point(74, 244);
            this.drpPlanePlace.MaxValue = null;
            this.drpPlanePlace.MinValue = null;
            this.drpPlanePlace.Name = "drpPlanePlace";
            this.drpPlanePlace.NumberOnly = false;
            this.drpPlanePlace.Size = new System.Drawing.Size(110, 20);
            this.drpPlanePlace.TabIndex = 15;
            this.drpPlanePlace.Value = null;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 245);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 14;
            this.label3.Text = "放置平面";
            // 
            // drpComponetTypes
            // 
            this.drpComponetTypes.AllowCacheHistoryData = false;
            this.drpComponetTypes.AllowFireSelectedIndexChanged = true;
            this.drpComponetTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpComponetTypes.FormattingEnabled = true;
            this.drpComponetTypes.HistoryDataCacheName = null;
            this.drpComponetTypes.Location = new System.Drawing.Point(75, 196);
            this.drpComponetTypes.MaxValue = null;
            this.drpComponetTypes.MinValue = null;
            this.drpComponetTypes.Name = "drpComponetTypes";
            this.drpComponetTypes.NumberOnly = false;
            this.drpComponetTypes.Size = new System.Drawing.Size(109, 20);
            this.drpComponetTypes.TabIndex = 13;
            this.drpComponetTypes.Value = null;
            this.drpComponetTypes.SelectedIndexChanged += new System.EventHandler(this.drpComponetTypes_SelectedIndexChanged);
            // 
            // drpPlanTypes
            // 
            this.drpPlanTypes.AllowCacheHistoryData = false;
            this.drpPlanTypes.AllowFireSelectedIndexChanged = true;
            this.drpPlanTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpPlanTypes.FormattingEnabled = true;
            this.drpPlanTypes.HistoryDataCacheName = null;
            this.drpPlanTypes.Location = new System.Drawing.Point(74, 171);
            this.drpPlanTypes.MaxValue = null;
            this.drpPlanTypes.MinValue = null;
            this.drpPlanTypes.Name = "drpPlanTypes";
            this.drpPlanTypes.NumberOnly = false;
            this.drpPlanTypes.Size = new System.Drawing.Size(110, 20);
            this.drpPlanTypes.TabIndex = 12;
            this.drpPlanTypes.Value = null;
            this.drpPlanTypes.SelectedIndexChanged += new System.EventHandler(this.drpPlanTypes_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 199);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "构件区分";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 176);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "截面类型";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(201, 174);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 16;
            this.label4.Text = "起点标高偏移";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(198, 228);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 18;
            this.label5.Text = "终点标高偏移";
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(200, 196);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 21;
            this.btnNew.Text = "选择截面";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // txtTopOffSet
            // 
            this.txtTopOffSet.EnableContextMenu = true;
            this.txtTopOffSet.EnablePaste = true;
            this.txtTopOffSet.isintegral = false;
            this.txtTopOffSet.IsNegativeNumber = false;
            this.txtTopOffSet.Isreadonly = true;
            this.txtTopOffSet.Location = new System.Drawing.Point(284, 225);
            this.txtTopOffSet.MaxValue = null;
            this.txtTopOffSet.MinValue = null;
            this.txtTopOffSet.Name = "txtTopOffSet";
            this.txtTopOffSet.PointNumber = -1;
            this.txtTopOffSet.Size = new System.Drawing.Size(100, 21);
            this.txtTopOffSet.TabIndex = 22;
            this.txtTopOffSet.Value = null;
            // 
            // txtBaseOffSet
            // 
            this.txtBaseOffSet.EnableContextMenu = true;
            this.txtBaseOffSet.EnablePaste = true;
            this.txtBaseOffSet.isintegral = false;
            this.txtBaseOffSet.IsNegativeNumber = false;
            this.txtBaseOffSet.Isreadonly = true;
            this.txtBaseOffSet.Location = new System.Drawing.Point(284, 170);
            this.txtBaseOffSet.MaxValue = null;
            this.txtBaseOffSet.MinValue = null;
            this.txtBaseOffSet.Name = "txtBaseOffSet";
            this.txtBaseOffSet.PointNumber = -1;
            this.txtBaseOffSet.Size = new System.Drawing.Size(100, 21);
            this.txtBaseOffSet.TabIndex = 23;
            this.txtBaseOffSet.Value = null;
            // 
            // drpList
            // 
            this.drpList.AllowCacheHistoryData = false;
            this.drpList.AllowFireSelectedIndexChanged = true;
            this.drpList.Enabled = false;
            this.drpList.FormattingEnabled = true;
            this.drpList.HistoryDataCacheName = null;
            this.drpList.Location = new System.Drawing.Point(74, 220);
            this.drpList.MaxValue = null;
            this.drpList.MinValue = null;
            this.drpList.Name = "drpList";
            this.drpList.NumberOnly = false;
            this.drpList.Size = new System.Drawing.Size(110, 20);
            this.drpList.TabIndex = 25;
            this.drpList.Value = null;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 223);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 24;
            this.label6.Text = "梁砼强度";
            // 
            // BeamModifySetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 290);
            this.Controls.Add(this.drpList);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtBaseOffSet);
            this.Controls.Add(this.txtTopOffSet);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.picPlanView);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.drpPlanePlace);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.drpComponetTypes);
            this.Controls.Add(this.drpPlanTypes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(449, 318);
            this.MinimumSize = new System.Drawing.Size(449, 318);
            this.Name = "BeamModifySetup";
            this.Text = "梁编辑";
            this.Load += new System.EventHandler(this.BeamModifyForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox picPlanView;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgvSectionPara;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParamName;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend ParamValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnNew;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpPlanePlace;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpComponetTypes;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpPlanTypes;
        private ZENTANOR.DotNetDll.NumericTextBox txtTopOffSet;
        private ZENTANOR.DotNetDll.NumericTextBox txtBaseOffSet;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpList;
        private System.Windows.Forms.Label label6;


    }
}
