namespace ZENTANOR.Revit
{
    partial class SelectVersion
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
            this.components = new System.ComponentModel.Container();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbZentanor = new System.Windows.Forms.GroupBox();
            this.clbZentanorPro = new System.Windows.Forms.CheckedListBox();
            this.chkRevit = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmbRevit = new System.Windows.Forms.ComboBox();
            this.gbRevit = new System.Windows.Forms.GroupBox();
            this.gbZentanor.SuspendLayout();
            this.gbRevit.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(72, 238);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(167, 238);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbZentanor
            // 
            this.gbZentanor.Controls.Add(this.clbZentanorPro);
            this.gbZentanor.Location = new System.Drawing.Point(12, 12);
            this.gbZentanor.Name = "gbZentanor";
            this.gbZentanor.Size = new System.Drawing.Size(290, 162);
            this.gbZentanor.TabIndex = 5;
            this.gbZentanor.TabStop = false;
            this.gbZentanor.Text = "探索者BIM产品";
            // 
            // clbZentanorPro
            // 
            this.clbZentanorPro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbZentanorPro.FormattingEnabled = true;
            this.clbZentanorPro.Location = new System.Drawing.Point(3, 17);
            this.clbZentanorPro.Name = "clbZentanorPro";
            this.clbZentanorPro.Size = new System.Drawing.Size(284, 142);
            this.clbZentanorPro.TabIndex = 0;
            // 
            // chkRevit
            // 
            this.chkRevit.AutoSize = true;
            this.chkRevit.Location = new System.Drawing.Point(194, 22);
            this.chkRevit.Name = "chkRevit";
            this.chkRevit.Size = new System.Drawing.Size(90, 16);
            this.chkRevit.TabIndex = 7;
            this.chkRevit.Text = "随Revit启动";
            this.chkRevit.UseVisualStyleBackColor = true;
            // 
            // cmbRevit
            // 
            this.cmbRevit.FormattingEnabled = true;
            this.cmbRevit.Location = new System.Drawing.Point(6, 20);
            this.cmbRevit.Name = "cmbRevit";
            this.cmbRevit.Size = new System.Drawing.Size(182, 20);
            this.cmbRevit.TabIndex = 8;
            // 
            // gbRevit
            // 
            this.gbRevit.Controls.Add(this.cmbRevit);
            this.gbRevit.Controls.Add(this.chkRevit);
            this.gbRevit.Location = new System.Drawing.Point(12, 180);
            this.gbRevit.Name = "gbRevit";
            this.gbRevit.Size = new System.Drawing.Size(290, 52);
            this.gbRevit.TabIndex = 9;
            this.gbRevit.TabStop = false;
            this.gbRevit.Text = "Revit平台";
            // 
            // SelectVersion
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 272);
            this.Controls.Add(this.gbRevit);
            this.Controls.Add(this.gbZentanor);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectVersion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "探索者软件";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectVersion_FormClosing);
            this.Load += new System.EventHandler(this.SelectVersion_Load);
            this.gbZentanor.ResumeLayout(false);
            this.gbRevit.ResumeLayout(false);
            this.gbRevit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbZentanor;
        private System.Windows.Forms.CheckBox chkRevit;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckedListBox clbZentanorPro;
        private System.Windows.Forms.ComboBox cmbRevit;
        private System.Windows.Forms.GroupBox gbRevit;
    }
}
