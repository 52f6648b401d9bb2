namespace ZENTANOR.StStairies
{
    partial class StStairForfex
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
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Size = new System.Drawing.Size(141, 109);
            // 
            // cboTBtbTotal
            // 
            this.cboTBtbTotal.Location = new System.Drawing.Point(210, 64);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(151, 68);
            // 
            // cboTBtbSingle
            // 
            this.cboTBtbSingle.Location = new System.Drawing.Point(72, 72);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(1, 76);
            // 
            // StStairForfex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 511);
            this.Name = "StStairForfex";
            this.Text = "剪刀防火梯";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
