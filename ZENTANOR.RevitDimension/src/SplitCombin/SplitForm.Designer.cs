namespace ZENTANOR.RevitDimension.SplitCombin
{
    partial class SplitForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoPick = new System.Windows.Forms.RadioButton();
            this.rdoPart = new System.Windows.Forms.RadioButton();
            this.txtPart = new ZENTANOR.DotNetDll.NumericTextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtPart);
            this.groupBox1.Controls.Add(this.rdoPart);
            this.groupBox1.Controls.Add(this.rdoPick);
            this.groupBox1.Location = new System.Drawing.Point(9, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(217, 54);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "操作方式";
            // 
            // rdoPick
            // 
            this.rdoPick.AutoSize = true;
            this.rdoPick.Checked = true;
            this.rdoPick.Location = new System.Drawing.Point(17, 24);
            this.rdoPick.Name = "rdoPick";
            this.rdoPick.Size = new System.Drawing.Size(47, 16);
            this.rdoPick.TabIndex = 2;
            this.rdoPick.TabStop = true;
            this.rdoPick.Text = "点选";
            this.rdoPick.UseVisualStyleBackColor = true;
            this.rdoPick.CheckedChanged += new System.EventHandler(this.rdoPick_CheckedChanged);
            // 
            // rdoPart
            // 
            this.rdoPart.AutoSize = true;
            this.rdoPart.Location = new System.Drawing.Point(87, 24);
            this.rdoPart.Name = "rdoPart";
            this.rdoPart.Size = new System.Drawing.Size(59, 16);
            this.rdoPart.TabIndex = 3;
            this.rdoPart.TabStop = true;
            this.rdoPart.Text = "等分：";
            this.rdoPart.UseVisualStyleBackColor = true;
            this.rdoPart.CheckedChanged += new System.EventHandler(this.rdoPick_CheckedChanged);
            // 
            // txtPart
            // 
            this.txtPart.EnableContextMenu = true;
            this.txtPart.Enabled = false;
            this.txtPart.EnablePaste = true;
            this.txtPart.isintegral = true;
            this.txtPart.IsNegativeNumber = false;
            this.txtPart.Isreadonly = true;
            this.txtPart.Location = new System.Drawing.Point(146, 22);
            this.txtPart.MaxValue = null;
            this.txtPart.MinValue = null;
            this.txtPart.Name = "txtPart";
            this.txtPart.PointNumber = -1;
            this.txtPart.Size = new System.Drawing.Size(57, 21);
            this.txtPart.TabIndex = 4;
            this.txtPart.Text = "10";
            this.txtPart.Value = new double?(10D);
            // 
            // SplitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 69);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SplitForm";
            this.Text = "尺寸断开";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoPart;
        private System.Windows.Forms.RadioButton rdoPick;
        private DotNetDll.NumericTextBox txtPart;

    }
}
