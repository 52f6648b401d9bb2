namespace ZENTANOR.RevitText.Text
{
    partial class FindAndReplace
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnReplaceAll = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnAll = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnReplaceAllCur = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbProject = new System.Windows.Forms.RadioButton();
            this.rbCurView = new System.Windows.Forms.RadioButton();
            this.rbCurSelection = new System.Windows.Forms.RadioButton();
            this.txtContent = new System.Windows.Forms.RichTextBox();
            this.btnFindValue = new System.Windows.Forms.Button();
            this.btnReplaceValue = new System.Windows.Forms.Button();
            this.dgvInsertParams = new System.Windows.Forms.DataGridView();
            this.TextNoteIndex = new System.Windows.Forms.TextBox();
            this.cboFindValue = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboReplaceValue = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.chkMatchCase = new System.Windows.Forms.CheckBox();
            this.chkWholeWord = new System.Windows.Forms.CheckBox();
            this.txtContentIgnore = new System.Windows.Forms.RichTextBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInsertParams)).BeginInit();
            this.SuspendLayout();
            // 
            // btnReplaceAll
            // 
            this.btnReplaceAll.Location = new System.Drawing.Point(391, 98);
            this.btnReplaceAll.Name = "btnReplaceAll";
            this.btnReplaceAll.Size = new System.Drawing.Size(102, 23);
            this.btnReplaceAll.TabIndex = 14;
            this.btnReplaceAll.Text = "全部替换";
            this.btnReplaceAll.UseVisualStyleBackColor = true;
            this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new System.Drawing.Point(391, 69);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(102, 23);
            this.btnReplace.TabIndex = 13;
            this.btnReplace.Text = "替换";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnAll
            // 
            this.btnAll.Enabled = false;
            this.btnAll.Location = new System.Drawing.Point(391, 40);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(102, 23);
            this.btnAll.TabIndex = 12;
            this.btnAll.Text = "查找全部";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(391, 12);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(102, 23);
            this.btnNext.TabIndex = 11;
            this.btnNext.Text = "查找下一个";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "替换为";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "查找";
            // 
            // btnReplaceAllCur
            // 
            this.btnReplaceAllCur.Location = new System.Drawing.Point(391, 268);
            this.btnReplaceAllCur.Name = "btnReplaceAllCur";
            this.btnReplaceAllCur.Size = new System.Drawing.Size(102, 23);
            this.btnReplaceAllCur.TabIndex = 15;
            this.btnReplaceAllCur.Text = "当前全部替换";
            this.btnReplaceAllCur.UseVisualStyleBackColor = true;
            this.btnReplaceAllCur.Click += new System.EventHandler(this.btnReplaceAllCur_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbProject);
            this.groupBox1.Controls.Add(this.rbCurView);
            this.groupBox1.Controls.Add(this.rbCurSelection);
            this.groupBox1.Location = new System.Drawing.Point(14, 84);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(358, 47);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "范围";
            // 
            // rbProject
            // 
            this.rbProject.AutoSize = true;
            this.rbProject.Location = new System.Drawing.Point(245, 17);
            this.rbProject.Name = "rbProject";
            this.rbProject.Size = new System.Drawing.Size(71, 16);
            this.rbProject.TabIndex = 5;
            this.rbProject.Text = "整个项目";
            this.rbProject.UseVisualStyleBackColor = true;
            this.rbProject.CheckedChanged += new System.EventHandler(this.rbCurView_CheckedChanged);
            // 
            // rbCurView
            // 
            this.rbCurView.AutoSize = true;
            this.rbCurView.Checked = true;
            this.rbCurView.Location = new System.Drawing.Point(140, 17);
            this.rbCurView.Name = "rbCurView";
            this.rbCurView.Size = new System.Drawing.Size(71, 16);
            this.rbCurView.TabIndex = 4;
            this.rbCurView.TabStop = true;
            this.rbCurView.Text = "当前视图";
            this.rbCurView.UseVisualStyleBackColor = true;
            this.rbCurView.CheckedChanged += new System.EventHandler(this.rbCurView_CheckedChanged);
            // 
            // rbCurSelection
            // 
            this.rbCurSelection.AutoSize = true;
            this.rbCurSelection.Location = new System.Drawing.Point(36, 17);
            this.rbCurSelection.Name = "rbCurSelection";
            this.rbCurSelection.Size = new System.Drawing.Size(71, 16);
            this.rbCurSelection.TabIndex = 3;
            this.rbCurSelection.Text = "当前选择";
            this.rbCurSelection.UseVisualStyleBackColor = true;
            this.rbCurSelection.CheckedChanged += new System.EventHandler(this.rbCurView_CheckedChanged);
            // 
            // txtContent
            // 
            this.txtContent.AcceptsTab = true;
            this.txtContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContent.EnableAutoDragDrop = true;
            this.txtContent.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtContent.Location = new System.Drawing.Point(14, 257);
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.Size = new System.Drawing.Size(357, 90);
            this.txtContent.TabIndex = 19;
            this.txtContent.Text = "";
            // 
            // btnFindValue
            // 
            this.btnFindValue.Font = new System.Drawing.Font("幼圆", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFindValue.Location = new System.Drawing.Point(323, 12);
            this.btnFindValue.Name = "btnFindValue";
            this.btnFindValue.Size = new System.Drawing.Size(49, 23);
            this.btnFindValue.TabIndex = 20;
            this.btnFindValue.Text = "...";
            this.btnFindValue.UseVisualStyleBackColor = true;
            this.btnFindValue.Click += new System.EventHandler(this.btnFindValue_Click);
            // 
            // btnReplaceValue
            // 
            this.btnReplaceValue.Font = new System.Drawing.Font("幼圆", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReplaceValue.Location = new System.Drawing.Point(323, 40);
            this.btnReplaceValue.Name = "btnReplaceValue";
            this.btnReplaceValue.Size = new System.Drawing.Size(49, 23);
            this.btnReplaceValue.TabIndex = 21;
            this.btnReplaceValue.Text = "...";
            this.btnReplaceValue.UseVisualStyleBackColor = true;
            this.btnReplaceValue.Click += new System.EventHandler(this.btnReplaceValue_Click);
            // 
            // dgvInsertParams
            // 
            this.dgvInsertParams.AllowUserToAddRows = false;
            this.dgvInsertParams.AllowUserToDeleteRows = false;
            this.dgvInsertParams.AllowUserToResizeRows = false;
            this.dgvInsertParams.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInsertParams.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInsertParams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInsertParams.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInsertParams.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvInsertParams.Location = new System.Drawing.Point(14, 137);
            this.dgvInsertParams.MultiSelect = false;
            this.dgvInsertParams.Name = "dgvInsertParams";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInsertParams.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvInsertParams.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvInsertParams.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvInsertParams.RowTemplate.Height = 23;
            this.dgvInsertParams.Size = new System.Drawing.Size(358, 114);
            this.dgvInsertParams.TabIndex = 22;
            this.dgvInsertParams.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInsertParams_CellEnter);
            this.dgvInsertParams.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInsertParams_CellLeave);
            this.dgvInsertParams.SelectionChanged += new System.EventHandler(this.dgvInsertParams_SelectionChanged);
            // 
            // TextNoteIndex
            // 
            this.TextNoteIndex.Location = new System.Drawing.Point(259, 199);
            this.TextNoteIndex.Name = "TextNoteIndex";
            this.TextNoteIndex.Size = new System.Drawing.Size(100, 21);
            this.TextNoteIndex.TabIndex = 23;
            this.TextNoteIndex.TextChanged += new System.EventHandler(this.TextNoteIndex_TextChanged);
            // 
            // cboFindValue
            // 
            this.cboFindValue.AllowFireSelectedIndexChanged = true;
            this.cboFindValue.FormattingEnabled = true;
            this.cboFindValue.HistoryDataCacheName = null;
            this.cboFindValue.Location = new System.Drawing.Point(91, 13);
            this.cboFindValue.MaxValue = null;
            this.cboFindValue.MinValue = null;
            this.cboFindValue.Name = "cboFindValue";
            this.cboFindValue.NumberOnly = false;
            this.cboFindValue.Size = new System.Drawing.Size(226, 20);
            this.cboFindValue.TabIndex = 24;
            this.cboFindValue.Value = null;
            this.cboFindValue.TextChanged += new System.EventHandler(this.cboFindValue_TextChanged);
            // 
            // cboReplaceValue
            // 
            this.cboReplaceValue.AllowFireSelectedIndexChanged = true;
            this.cboReplaceValue.FormattingEnabled = true;
            this.cboReplaceValue.HistoryDataCacheName = null;
            this.cboReplaceValue.Location = new System.Drawing.Point(91, 41);
            this.cboReplaceValue.MaxValue = null;
            this.cboReplaceValue.MinValue = null;
            this.cboReplaceValue.Name = "cboReplaceValue";
            this.cboReplaceValue.NumberOnly = false;
            this.cboReplaceValue.Size = new System.Drawing.Size(226, 20);
            this.cboReplaceValue.TabIndex = 25;
            this.cboReplaceValue.Value = null;
            // 
            // chkMatchCase
            // 
            this.chkMatchCase.AutoSize = true;
            this.chkMatchCase.Location = new System.Drawing.Point(192, 67);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.Size = new System.Drawing.Size(84, 16);
            this.chkMatchCase.TabIndex = 27;
            this.chkMatchCase.Text = "区分大小写";
            this.chkMatchCase.UseVisualStyleBackColor = true;
            // 
            // chkWholeWord
            // 
            this.chkWholeWord.AutoSize = true;
            this.chkWholeWord.Location = new System.Drawing.Point(91, 67);
            this.chkWholeWord.Name = "chkWholeWord";
            this.chkWholeWord.Size = new System.Drawing.Size(72, 16);
            this.chkWholeWord.TabIndex = 26;
            this.chkWholeWord.Text = "全字匹配";
            this.chkWholeWord.UseVisualStyleBackColor = true;
            // 
            // txtContentIgnore
            // 
            this.txtContentIgnore.AcceptsTab = true;
            this.txtContentIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContentIgnore.EnableAutoDragDrop = true;
            this.txtContentIgnore.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtContentIgnore.Location = new System.Drawing.Point(28, 252);
            this.txtContentIgnore.Name = "txtContentIgnore";
            this.txtContentIgnore.ReadOnly = true;
            this.txtContentIgnore.Size = new System.Drawing.Size(357, 90);
            this.txtContentIgnore.TabIndex = 28;
            this.txtContentIgnore.Text = "";
            this.txtContentIgnore.Visible = false;
            // 
            // FindAndReplace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 354);
            this.Controls.Add(this.txtContentIgnore);
            this.Controls.Add(this.chkMatchCase);
            this.Controls.Add(this.chkWholeWord);
            this.Controls.Add(this.cboReplaceValue);
            this.Controls.Add(this.cboFindValue);
            this.Controls.Add(this.dgvInsertParams);
            this.Controls.Add(this.btnReplaceValue);
            this.Controls.Add(this.btnFindValue);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnReplaceAllCur);
            this.Controls.Add(this.btnReplaceAll);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TextNoteIndex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FindAndReplace";
            this.Text = "查找/替换";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInsertParams)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnReplaceAll;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Button btnAll;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnReplaceAllCur;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton rbCurSelection;
        public System.Windows.Forms.RadioButton rbProject;
        public System.Windows.Forms.RadioButton rbCurView;
        private System.Windows.Forms.RichTextBox txtContent;
        private System.Windows.Forms.Button btnFindValue;
        private System.Windows.Forms.Button btnReplaceValue;
        private System.Windows.Forms.DataGridView dgvInsertParams;
        private System.Windows.Forms.TextBox TextNoteIndex;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboFindValue;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboReplaceValue;
        private System.Windows.Forms.CheckBox chkMatchCase;
        private System.Windows.Forms.CheckBox chkWholeWord;
        private System.Windows.Forms.RichTextBox txtContentIgnore;
    }
}
