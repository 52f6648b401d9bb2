namespace ZENTANOR.RevitSlab.Verandah
{
    partial class VerandahSecBeam
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSection;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgvSectionPara;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParamName;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend ParamValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox picPlanView;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.drpSection = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvSectionPara = new System.Windows.Forms.DataGridView();
            this.ParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParamValue = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.label1 = new System.Windows.Forms.Label();
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.SuspendLayout();
            // 
            // drpSection
            // 
            this.drpSection.AllowCacheHistoryData = false;
            this.drpSection.AllowFireSelectedIndexChanged = true;
            this.drpSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSection.FormattingEnabled = true;
            this.drpSection.HistoryDataCacheName = null;
            this.drpSection.Items.AddRange(new object[] {
            "矩形",
            "L形"});
            this.drpSection.Location = new System.Drawing.Point(243, 3);
            this.drpSection.MaxValue = null;
            this.drpSection.MinValue = null;
            this.drpSection.Name = "drpSection";
            this.drpSection.NumberOnly = false;
            this.drpSection.Size = new System.Drawing.Size(116, 20);
            this.drpSection.TabIndex = 30;
            this.drpSection.Value = null;
            this.drpSection.SelectedIndexChanged += new System.EventHandler(this.drpSection_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvSectionPara);
            this.groupBox2.Location = new System.Drawing.Point(180, 29);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(179, 153);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "平面参数";
            // 
            // dgvSectionPara
            // 
            this.dgvSectionPara.AllowUserToAddRows = false;
            this.dgvSectionPara.AllowUserToDeleteRows = false;
            this.dgvSectionPara.AllowUserToResizeRows = false;
            this.dgvSectionPara.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSectionPara.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvSectionPara.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSectionPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSectionPara.ColumnHeadersVisible = false;
            this.dgvSectionPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ParamName,
            this.ParamValue});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSectionPara.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSectionPara.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSectionPara.Location = new System.Drawing.Point(3, 17);
            this.dgvSectionPara.MultiSelect = false;
            this.dgvSectionPara.Name = "dgvSectionPara";
            this.dgvSectionPara.RowHeadersVisible = false;
            this.dgvSectionPara.RowTemplate.Height = 23;
            this.dgvSectionPara.Size = new System.Drawing.Size(173, 133);
            this.dgvSectionPara.TabIndex = 0;
            // 
            // ParamName
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ParamName.DefaultCellStyle = dataGridViewCellStyle2;
            this.ParamName.FillWeight = 100.4367F;
            this.ParamName.HeaderText = "参数名";
            this.ParamName.Name = "ParamName";
            this.ParamName.ReadOnly = true;
            // 
            // ParamValue
            // 
            this.ParamValue.AutoComplete = false;
            this.ParamValue.DataSource = null;
            this.ParamValue.DisplayMember = null;
            this.ParamValue.FillWeight = 99.56332F;
            this.ParamValue.HeaderText = "参数值";
            this.ParamValue.Name = "ParamValue";
            this.ParamValue.Numeric = null;
            this.ParamValue.ValueMember = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(196, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 28;
            this.label1.Text = "样式";
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.White;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Location = new System.Drawing.Point(1, 6);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(173, 176);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 27;
            this.picPlanView.TabStop = false;
            // 
            // VerandahSecBeam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 184);
            this.Controls.Add(this.drpSection);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picPlanView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerandahSecBeam";
            this.Text = "阳台梁";
            this.MouseLeave += new System.EventHandler(this.VerandahWall_MouseLeave);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSectionPara)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
