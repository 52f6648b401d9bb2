namespace ZENTANOR.RevitGrid.Forms
{
    partial class GridNumResetForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( GridNumResetForm ) );
            this.lblPrefix = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtNow = new System.Windows.Forms.TextBox();
            this.lblNow = new System.Windows.Forms.Label();
            this.txtPostfix = new System.Windows.Forms.TextBox();
            this.lblPostfix = new System.Windows.Forms.Label();
            this.dudNumber = new System.Windows.Forms.DomainUpDown();
            this.lblZerocount = new System.Windows.Forms.Label();
            this.lblMeans = new System.Windows.Forms.Label();
            this.cboMeans = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.chkBack = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblPrefix
            // 
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new System.Drawing.Point( 25, 9 );
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size( 29, 12 );
            this.lblPrefix.TabIndex = 5;
            this.lblPrefix.Text = "前缀";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point( 5, 24 );
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size( 71, 21 );
            this.txtPrefix.TabIndex = 4;
            this.txtPrefix.KeyUp += new System.Windows.Forms.KeyEventHandler( this.GridNumResetForm_KeyUp );
            // 
            // txtNow
            // 
            this.txtNow.Location = new System.Drawing.Point( 82, 24 );
            this.txtNow.Name = "txtNow";
            this.txtNow.Size = new System.Drawing.Size( 71, 21 );
            this.txtNow.TabIndex = 3;
            this.txtNow.Text = "1";
            this.txtNow.KeyUp += new System.Windows.Forms.KeyEventHandler( this.GridNumResetForm_KeyUp );
            this.txtNow.Leave += new System.EventHandler( this.txtNow_Leave );
            // 
            // lblNow
            // 
            this.lblNow.AutoSize = true;
            this.lblNow.Location = new System.Drawing.Point( 91, 9 );
            this.lblNow.Name = "lblNow";
            this.lblNow.Size = new System.Drawing.Size( 53, 12 );
            this.lblNow.TabIndex = 6;
            this.lblNow.Text = "当前序号";
            // 
            // txtPostfix
            // 
            this.txtPostfix.Location = new System.Drawing.Point( 159, 24 );
            this.txtPostfix.Name = "txtPostfix";
            this.txtPostfix.Size = new System.Drawing.Size( 71, 21 );
            this.txtPostfix.TabIndex = 2;
            this.txtPostfix.KeyUp += new System.Windows.Forms.KeyEventHandler( this.GridNumResetForm_KeyUp );
            // 
            // lblPostfix
            // 
            this.lblPostfix.AutoSize = true;
            this.lblPostfix.Location = new System.Drawing.Point( 178, 9 );
            this.lblPostfix.Name = "lblPostfix";
            this.lblPostfix.Size = new System.Drawing.Size( 29, 12 );
            this.lblPostfix.TabIndex = 7;
            this.lblPostfix.Text = "后缀";
            // 
            // dudNumber
            // 
            this.dudNumber.Location = new System.Drawing.Point( 110, 61 );
            this.dudNumber.Name = "dudNumber";
            this.dudNumber.Size = new System.Drawing.Size( 120, 21 );
            this.dudNumber.TabIndex = 1;
            this.dudNumber.TextChanged += new System.EventHandler( this.dudNumber_TextChanged );
            this.dudNumber.KeyUp += new System.Windows.Forms.KeyEventHandler( this.GridNumResetForm_KeyUp );
            this.dudNumber.Leave += new System.EventHandler( this.dudNumber_Leave );
            // 
            // lblZerocount
            // 
            this.lblZerocount.AutoSize = true;
            this.lblZerocount.Location = new System.Drawing.Point( 3, 63 );
            this.lblZerocount.Name = "lblZerocount";
            this.lblZerocount.Size = new System.Drawing.Size( 101, 12 );
            this.lblZerocount.TabIndex = 8;
            this.lblZerocount.Text = "序号前补零位数：";
            // 
            // lblMeans
            // 
            this.lblMeans.AutoSize = true;
            this.lblMeans.Location = new System.Drawing.Point( 27, 103 );
            this.lblMeans.Name = "lblMeans";
            this.lblMeans.Size = new System.Drawing.Size( 77, 12 );
            this.lblMeans.TabIndex = 9;
            this.lblMeans.Text = "编号重名时：";
            // 
            // cboMeans
            // 
            this.cboMeans.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMeans.FormattingEnabled = true;
            this.cboMeans.Location = new System.Drawing.Point( 109, 100 );
            this.cboMeans.MaxValue = null;
            this.cboMeans.MinValue = null;
            this.cboMeans.Name = "cboMeans";
            this.cboMeans.NumberOnly = false;
            this.cboMeans.Size = new System.Drawing.Size( 121, 20 );
            this.cboMeans.TabIndex = 0;
            this.cboMeans.KeyUp += new System.Windows.Forms.KeyEventHandler( this.GridNumResetForm_KeyUp );
            // 
            // chkBack
            // 
            this.chkBack.AutoSize = true;
            this.chkBack.Location = new System.Drawing.Point( 109, 132 );
            this.chkBack.Name = "chkBack";
            this.chkBack.Size = new System.Drawing.Size( 120, 16 );
            this.chkBack.TabIndex = 10;
            this.chkBack.Text = "每次修改单独回退";
            this.chkBack.UseVisualStyleBackColor = true;
            // 
            // GridNumResetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 240, 155 );
            this.Controls.Add( this.chkBack );
            this.Controls.Add( this.cboMeans );
            this.Controls.Add( this.lblMeans );
            this.Controls.Add( this.lblZerocount );
            this.Controls.Add( this.dudNumber );
            this.Controls.Add( this.txtPostfix );
            this.Controls.Add( this.lblPostfix );
            this.Controls.Add( this.txtNow );
            this.Controls.Add( this.lblNow );
            this.Controls.Add( this.txtPrefix );
            this.Controls.Add( this.lblPrefix );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GridNumResetForm";
            this.Text = "轴号编辑";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler( this.GridNumResetForm_KeyUp );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtNow;
        private System.Windows.Forms.Label lblNow;
        private System.Windows.Forms.TextBox txtPostfix;
        private System.Windows.Forms.Label lblPostfix;
        private System.Windows.Forms.DomainUpDown dudNumber;
        private System.Windows.Forms.Label lblZerocount;
        private System.Windows.Forms.Label lblMeans;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboMeans;
        private System.Windows.Forms.CheckBox chkBack;
    }
}
