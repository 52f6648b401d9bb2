namespace ZENTANOR.RevitSlab.FloorModify
{
    partial class FloorUpDownForm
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
            this.txtNumber = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.radSingle = new System.Windows.Forms.RadioButton();
            this.radArea = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // txtNumber
            // 
            this.txtNumber.EnableContextMenu = true;
            this.txtNumber.EnablePaste = true;
            this.txtNumber.isintegral = false;
            this.txtNumber.IsNegativeNumber = true;
            this.txtNumber.Isreadonly = true;
            this.txtNumber.Location = new System.Drawing.Point(63, 10);
            this.txtNumber.MaxValue = null;
            this.txtNumber.MinValue = null;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.PointNumber = -1;
            this.txtNumber.Size = new System.Drawing.Size(100, 21);
            this.txtNumber.TabIndex = 1;
            this.txtNumber.Text = "0";
            this.txtNumber.Value = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "板升降值:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(169, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "(mm)";
            // 
            // radSingle
            // 
            this.radSingle.AutoSize = true;
            this.radSingle.Location = new System.Drawing.Point(51, 39);
            this.radSingle.Name = "radSingle";
            this.radSingle.Size = new System.Drawing.Size(47, 16);
            this.radSingle.TabIndex = 4;
            this.radSingle.TabStop = true;
            this.radSingle.Text = "点选";
            this.radSingle.UseVisualStyleBackColor = true;
            // 
            // radArea
            // 
            this.radArea.AutoSize = true;
            this.radArea.Location = new System.Drawing.Point(116, 39);
            this.radArea.Name = "radArea";
            this.radArea.Size = new System.Drawing.Size(47, 16);
            this.radArea.TabIndex = 5;
            this.radArea.TabStop = true;
            this.radArea.Text = "框选";
            this.radArea.UseVisualStyleBackColor = true;
            // 
            // FloorUpDownForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(201, 67);
            this.Controls.Add(this.radArea);
            this.Controls.Add(this.radSingle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FloorUpDownForm";
            this.Text = "升降板";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZENTANOR.DotNetDll.NumericTextBox txtNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radSingle;
        private System.Windows.Forms.RadioButton radArea;
    }
}
