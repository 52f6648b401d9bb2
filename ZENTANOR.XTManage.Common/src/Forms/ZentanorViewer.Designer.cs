namespace ZENTANOR.XTManage.Common.Forms
{
    partial class ZentanorViewer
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentanorViewer));
            this.axBravaDTXView1 = new AxBRAVADTXLib.AxBravaDTXView();
            ((System.ComponentModel.ISupportInitialize)(this.axBravaDTXView1)).BeginInit();
            this.SuspendLayout();
            // 
            // axBravaDTXView1
            // 
            this.axBravaDTXView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axBravaDTXView1.Enabled = true;
            this.axBravaDTXView1.Location = new System.Drawing.Point(0, 0);
            this.axBravaDTXView1.Name = "axBravaDTXView1";
            this.axBravaDTXView1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axBravaDTXView1.OcxState")));
            this.axBravaDTXView1.Size = new System.Drawing.Size(425, 321);
            this.axBravaDTXView1.TabIndex = 0;
            // 
            // ZentanorViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axBravaDTXView1);
            this.Name = "ZentanorViewer";
            this.Size = new System.Drawing.Size(425, 321);
            ((System.ComponentModel.ISupportInitialize)(this.axBravaDTXView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AxBRAVADTXLib.AxBravaDTXView axBravaDTXView1;
    }
}
