namespace ZENTANOR.TsptToRevit.Column
{
    partial class ColumnNoEdit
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmbOrigionType = new System.Windows.Forms.ComboBox();
            this.cmbNewType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnEditCatagory = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnEditNo = new System.Windows.Forms.Button();
            this.txtNewNo = new System.Windows.Forms.TextBox();
            this.dataGridColumnNo = new System.Windows.Forms.DataGridView();
            this.groupMissNo = new System.Windows.Forms.GroupBox();
            this.txtLostNos = new System.Windows.Forms.TextBox();
            this.btnReSort = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridColumnNo)).BeginInit();
            this.groupMissNo.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "柱号类别：";
            // 
            // cmbOrigionType
            // 
            this.cmbOrigionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrigionType.FormattingEnabled = true;
            this.cmbOrigionType.Items.AddRange(new object[] {
            "KZ",
            "KZ-",
            "KZZ",
            "KZZ-",
            "LZ",
            "LZ-"});
            this.cmbOrigionType.Location = new System.Drawing.Point(90, 18);
            this.cmbOrigionType.Name = "cmbOrigionType";
            this.cmbOrigionType.Size = new System.Drawing.Size(117, 20);
            this.cmbOrigionType.TabIndex = 2;
            this.cmbOrigionType.SelectedIndexChanged += new System.EventHandler(this.cmbOrigionType_SelectedIndexChanged);
            // 
            // cmbNewType
            // 
            this.cmbNewType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewType.FormattingEnabled = true;
            this.cmbNewType.Items.AddRange(new object[] {
            "KZ",
            "KZ-",
            "KZZ",
            "KZZ-",
            "LZ",
            "LZ-"});
            this.cmbNewType.Location = new System.Drawing.Point(90, 46);
            this.cmbNewType.Name = "cmbNewType";
            this.cmbNewType.Size = new System.Drawing.Size(118, 20);
            this.cmbNewType.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnEditCatagory);
            this.groupBox1.Controls.Add(this.cmbOrigionType);
            this.groupBox1.Controls.Add(this.cmbNewType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(6, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(270, 76);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "编号类别";
            // 
            // btnEditCatagory
            // 
            this.btnEditCatagory.Location = new System.Drawing.Point(8, 44);
            this.btnEditCatagory.Name = "btnEditCatagory";
            this.btnEditCatagory.Size = new System.Drawing.Size(76, 23);
            this.btnEditCatagory.TabIndex = 4;
            this.btnEditCatagory.Text = "修改类别：";
            this.btnEditCatagory.UseVisualStyleBackColor = true;
            this.btnEditCatagory.Click += new System.EventHandler(this.btnEditCatagory_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnEditNo);
            this.groupBox3.Controls.Add(this.txtNewNo);
            this.groupBox3.Location = new System.Drawing.Point(7, 418);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(269, 45);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "序号修改";
            // 
            // btnEditNo
            // 
            this.btnEditNo.Location = new System.Drawing.Point(186, 16);
            this.btnEditNo.Name = "btnEditNo";
            this.btnEditNo.Size = new System.Drawing.Size(75, 23);
            this.btnEditNo.TabIndex = 0;
            this.btnEditNo.Text = "序号增减";
            this.btnEditNo.UseVisualStyleBackColor = true;
            this.btnEditNo.Click += new System.EventHandler(this.btnEditNo_Click);
            // 
            // txtNewNo
            // 
            this.txtNewNo.Location = new System.Drawing.Point(6, 19);
            this.txtNewNo.Name = "txtNewNo";
            this.txtNewNo.Size = new System.Drawing.Size(154, 21);
            this.txtNewNo.TabIndex = 0;
            // 
            // dataGridColumnNo
            // 
            this.dataGridColumnNo.AllowUserToAddRows = false;
            this.dataGridColumnNo.AllowUserToDeleteRows = false;
            this.dataGridColumnNo.AllowUserToResizeColumns = false;
            this.dataGridColumnNo.AllowUserToResizeRows = false;
            this.dataGridColumnNo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridColumnNo.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridColumnNo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridColumnNo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.ColumnNo});
            this.dataGridColumnNo.Location = new System.Drawing.Point(8, 89);
            this.dataGridColumnNo.Name = "dataGridColumnNo";
            this.dataGridColumnNo.ReadOnly = true;
            this.dataGridColumnNo.RowHeadersVisible = false;
            this.dataGridColumnNo.RowTemplate.Height = 23;
            this.dataGridColumnNo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridColumnNo.Size = new System.Drawing.Size(269, 323);
            this.dataGridColumnNo.TabIndex = 9;
            // 
            // groupMissNo
            // 
            this.groupMissNo.Controls.Add(this.txtLostNos);
            this.groupMissNo.Controls.Add(this.btnReSort);
            this.groupMissNo.Location = new System.Drawing.Point(7, 469);
            this.groupMissNo.Name = "groupMissNo";
            this.groupMissNo.Size = new System.Drawing.Size(269, 45);
            this.groupMissNo.TabIndex = 10;
            this.groupMissNo.TabStop = false;
            this.groupMissNo.Text = "漏号重排";
            // 
            // txtLostNos
            // 
            this.txtLostNos.Enabled = false;
            this.txtLostNos.Location = new System.Drawing.Point(7, 18);
            this.txtLostNos.Name = "txtLostNos";
            this.txtLostNos.Size = new System.Drawing.Size(153, 21);
            this.txtLostNos.TabIndex = 0;
            // 
            // btnReSort
            // 
            this.btnReSort.Location = new System.Drawing.Point(186, 16);
            this.btnReSort.Name = "btnReSort";
            this.btnReSort.Size = new System.Drawing.Size(75, 23);
            this.btnReSort.TabIndex = 11;
            this.btnReSort.Text = "重排";
            this.btnReSort.UseVisualStyleBackColor = true;
            this.btnReSort.Click += new System.EventHandler(this.btnReSort_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(193, 525);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(112, 525);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "ShowText";
            this.Column1.HeaderText = "柱编号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Count";
            this.Column2.HeaderText = "数量";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // ColumnNo
            // 
            this.ColumnNo.DataPropertyName = "OldColumnType";
            this.ColumnNo.HeaderText = "ColumnNo";
            this.ColumnNo.Name = "ColumnNo";
            this.ColumnNo.ReadOnly = true;
            this.ColumnNo.Visible = false;
            // 
            // ColumnNoEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(289, 560);
            this.Controls.Add(this.groupMissNo);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dataGridColumnNo);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "ColumnNoEdit";
            this.Text = "柱号编辑";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridColumnNo)).EndInit();
            this.groupMissNo.ResumeLayout(false);
            this.groupMissNo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbOrigionType;
        private System.Windows.Forms.ComboBox cmbNewType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView dataGridColumnNo;
        private System.Windows.Forms.GroupBox groupMissNo;
        private System.Windows.Forms.TextBox txtLostNos;
        private System.Windows.Forms.Button btnReSort;
        private System.Windows.Forms.Button btnEditCatagory;
        private System.Windows.Forms.Button btnEditNo;
        private System.Windows.Forms.TextBox txtNewNo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNo;
    }
}
