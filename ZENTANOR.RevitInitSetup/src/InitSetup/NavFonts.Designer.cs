namespace ZENTANOR.RevitInitSetup.InitSetup
{
    partial class NavFonts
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvFonts = new System.Windows.Forms.DataGridView();
            this.usedType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fontFamily = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.fontSize = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.fontScale = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFonts)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvFonts
            // 
            this.dgvFonts.AllowUserToAddRows = false;
            this.dgvFonts.AllowUserToDeleteRows = false;
            this.dgvFonts.AllowUserToResizeRows = false;
            this.dgvFonts.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvFonts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFonts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.usedType,
            this.fontFamily,
            this.fontSize,
            this.fontScale});
            this.dgvFonts.Location = new System.Drawing.Point(3, 3);
            this.dgvFonts.MultiSelect = false;
            this.dgvFonts.Name = "dgvFonts";
            this.dgvFonts.RowHeadersVisible = false;
            this.dgvFonts.RowTemplate.Height = 23;
            this.dgvFonts.Size = new System.Drawing.Size(323, 232);
            this.dgvFonts.TabIndex = 1;
            // 
            // usedType
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.usedType.DefaultCellStyle = dataGridViewCellStyle1;
            this.usedType.HeaderText = "用途";
            this.usedType.Name = "usedType";
            this.usedType.ReadOnly = true;
            this.usedType.Width = 60;
            // 
            // fontFamily
            // 
            this.fontFamily.HeaderText = "字体";
            this.fontFamily.Name = "fontFamily";
            this.fontFamily.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // fontSize
            // 
            this.fontSize.HeaderText = "字高";
            this.fontSize.Name = "fontSize";
            this.fontSize.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.fontSize.Width = 80;
            // 
            // fontScale
            // 
            this.fontScale.HeaderText = "高宽比";
            this.fontScale.Name = "fontScale";
            this.fontScale.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.fontScale.Width = 80;
            // 
            // NavFonts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvFonts);
            this.Name = "NavFonts";
            this.Size = new System.Drawing.Size(329, 238);
            this.Load += new System.EventHandler(this.NavFonts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFonts)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvFonts;
        private System.Windows.Forms.DataGridViewTextBoxColumn usedType;
        private System.Windows.Forms.DataGridViewComboBoxColumn fontFamily;
        private System.Windows.Forms.DataGridViewComboBoxColumn fontSize;
        private System.Windows.Forms.DataGridViewComboBoxColumn fontScale;
    }
}
