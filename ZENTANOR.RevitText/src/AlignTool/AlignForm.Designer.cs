namespace ZENTANOR.RevitText.AlignTool
{
    partial class AlignForm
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
            this.rdoBorder = new System.Windows.Forms.RadioButton();
            this.rdoCenter = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rdoBorder
            // 
            this.rdoBorder.AutoSize = true;
            this.rdoBorder.Checked = true;
            this.rdoBorder.Location = new System.Drawing.Point(27, 13);
            this.rdoBorder.Name = "rdoBorder";
            this.rdoBorder.Size = new System.Drawing.Size(59, 16);
            this.rdoBorder.TabIndex = 0;
            this.rdoBorder.TabStop = true;
            this.rdoBorder.Text = "边对齐";
            this.rdoBorder.UseVisualStyleBackColor = true;
            this.rdoBorder.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // rdoCenter
            // 
            this.rdoCenter.AutoSize = true;
            this.rdoCenter.Location = new System.Drawing.Point(115, 13);
            this.rdoCenter.Name = "rdoCenter";
            this.rdoCenter.Size = new System.Drawing.Size(59, 16);
            this.rdoCenter.TabIndex = 0;
            this.rdoCenter.TabStop = true;
            this.rdoCenter.Text = "中对齐";
            this.rdoCenter.UseVisualStyleBackColor = true;
            this.rdoCenter.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // AlignForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 42);
            this.Controls.Add(this.rdoCenter);
            this.Controls.Add(this.rdoBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "AlignForm";
            this.Text = "对齐工具";
            this.Shown += new System.EventHandler(this.AlignForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rdoBorder;
        private System.Windows.Forms.RadioButton rdoCenter;
    }
}
