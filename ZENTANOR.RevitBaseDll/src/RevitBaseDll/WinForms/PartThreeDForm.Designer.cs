namespace ZENTANOR.RevitBaseDll.WinForms
{
    partial class PartThreeDForm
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
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtUp = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtDown = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnCencel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(285, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "m";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(285, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "m";
            // 
            // txtUp
            // 
            this.txtUp.EnableContextMenu = true;
            this.txtUp.EnablePaste = true;
            this.txtUp.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtUp.isintegral = false;
            this.txtUp.IsNegativeNumber = false;
            this.txtUp.Isreadonly = true;
            this.txtUp.Location = new System.Drawing.Point(175, 6);
            this.txtUp.MaxValue = null;
            this.txtUp.MinValue = null;
            this.txtUp.Name = "txtUp";
            this.txtUp.PointNumber = -1;
            this.txtUp.Size = new System.Drawing.Size(100, 21);
            this.txtUp.TabIndex = 1;
            this.txtUp.Tag = "向上偏移的高度";
            this.txtUp.Text = "3";
            this.txtUp.Value = 3D;
            // 
            // txtDown
            // 
            this.txtDown.EnableContextMenu = true;
            this.txtDown.EnablePaste = true;
            this.txtDown.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtDown.isintegral = false;
            this.txtDown.IsNegativeNumber = false;
            this.txtDown.Isreadonly = true;
            this.txtDown.Location = new System.Drawing.Point(175, 33);
            this.txtDown.MaxValue = null;
            this.txtDown.MinValue = null;
            this.txtDown.Name = "txtDown";
            this.txtDown.PointNumber = -1;
            this.txtDown.Size = new System.Drawing.Size(100, 21);
            this.txtDown.TabIndex = 4;
            this.txtDown.Tag = "向下偏移的高度";
            this.txtDown.Text = "3";
            this.txtDown.Value = 3D;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 12);
            this.label2.TabIndex = 3;
            this.label2.Tag = "";
            this.label2.Text = "基于此标高向下偏移的高度：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "基于此标高向上偏移的高度：";
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(140, 90);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 6;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCencel
            // 
            this.btnCencel.Location = new System.Drawing.Point(221, 90);
            this.btnCencel.Name = "btnCencel";
            this.btnCencel.Size = new System.Drawing.Size(75, 23);
            this.btnCencel.TabIndex = 7;
            this.btnCencel.Text = "取消";
            this.btnCencel.UseVisualStyleBackColor = true;
            this.btnCencel.Click += new System.EventHandler(this.btnCencel_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(59, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(113, 12);
            this.label5.TabIndex = 3;
            this.label5.Tag = "";
            this.label5.Text = "局部3D剖视图名称：";
            // 
            // txtName
            // 
            this.txtName.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtName.Location = new System.Drawing.Point(175, 59);
            this.txtName.Name = "numericTextBox1";
            this.txtName.Size = new System.Drawing.Size(100, 21);
            this.txtName.TabIndex = 4;
            // 
            // PartThreeDForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307, 127);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtUp);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtDown);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCencel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PartThreeDForm";
            this.Text = "局部3D剖视图";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private ZENTANOR.DotNetDll.NumericTextBox txtUp;
        private ZENTANOR.DotNetDll.NumericTextBox txtDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Button btnCencel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtName;
    }
}
