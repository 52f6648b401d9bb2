namespace ZENTANOR.RevitBaseDll.WinForms
{
    partial class ElementSelect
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
            this.gbSelectType = new System.Windows.Forms.GroupBox();
            rdoMutilPick = new System.Windows.Forms.RadioButton();
            rdoWindow = new System.Windows.Forms.RadioButton();
            rdoSingle = new System.Windows.Forms.RadioButton();
            gbSelectType.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSelectType
            // 
            this.gbSelectType.Controls.Add(rdoMutilPick);
            this.gbSelectType.Controls.Add(rdoWindow);
            this.gbSelectType.Controls.Add(rdoSingle);
            this.gbSelectType.Location = new System.Drawing.Point(12, 12);
            this.gbSelectType.Name = "gbSelectType";
            this.gbSelectType.Size = new System.Drawing.Size(273, 53);
            this.gbSelectType.TabIndex = 0;
            this.gbSelectType.TabStop = false;
            this.gbSelectType.Text = "选择方式";
            // 
            // rdoMutilPick
            // 
            rdoMutilPick.AutoSize = true;
            rdoMutilPick.Location = new System.Drawing.Point(186, 20);
            rdoMutilPick.Name = "rdoMutilPick";
            rdoMutilPick.Size = new System.Drawing.Size(47, 16);
            rdoMutilPick.TabIndex = 2;
            rdoMutilPick.TabStop = true;
            rdoMutilPick.Text = "多选";
            rdoMutilPick.UseVisualStyleBackColor = true;
            rdoMutilPick.CheckedChanged += new System.EventHandler(rdo_CheckedChanged);
            // 
            // rdoWindow
            // 
            rdoWindow.AutoSize = true;
            rdoWindow.Location = new System.Drawing.Point(106, 20);
            rdoWindow.Name = "rdoWindow";
            rdoWindow.Size = new System.Drawing.Size(47, 16);
            rdoWindow.TabIndex = 1;
            rdoWindow.TabStop = true;
            rdoWindow.Text = "框选";
            rdoWindow.UseVisualStyleBackColor = true;
            rdoWindow.CheckedChanged += new System.EventHandler(rdo_CheckedChanged);
            // 
            // rdoSingle
            // 
            rdoSingle.AutoSize = true;
            rdoSingle.Location = new System.Drawing.Point(34, 20);
            rdoSingle.Name = "rdoSingle";
            rdoSingle.Size = new System.Drawing.Size(47, 16);
            rdoSingle.TabIndex = 0;
            rdoSingle.TabStop = true;
            rdoSingle.Text = "单选";
            rdoSingle.UseVisualStyleBackColor = true;
            rdoSingle.CheckedChanged += new System.EventHandler(rdo_CheckedChanged);
            // 
            // ElementSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(298, 77);
            this.Controls.Add(this.gbSelectType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ElementSelect";
            this.Text = "图元选择";
            gbSelectType.ResumeLayout(false);
            gbSelectType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbSelectType;
        private System.Windows.Forms.RadioButton rdoMutilPick;
        private System.Windows.Forms.RadioButton rdoWindow;
        private System.Windows.Forms.RadioButton rdoSingle;

    }
}
