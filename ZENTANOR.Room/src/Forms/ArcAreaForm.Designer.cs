using System;
using System.Windows.Forms;
using ZENTANOR.Room.HelperClass;
namespace ZENTANOR.Room.Forms
{
   public partial class ArcAreaForm : RevitBaseDll.WinForms.ModelessForm
   {
        int value = 0;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.AreaGridView = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.AreaGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // AreaGridView
            // 
            this.AreaGridView.AllowUserToAddRows = false;
            this.AreaGridView.AllowUserToDeleteRows = false;
            this.AreaGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.AreaGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.AreaGridView.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.AreaGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AreaGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AreaGridView.Location = new System.Drawing.Point(0, 0);
            this.AreaGridView.Name = "AreaGridView";
            this.AreaGridView.ReadOnly = true;
            this.AreaGridView.RowHeadersVisible = false;
            this.AreaGridView.RowTemplate.Height = 23;
            this.AreaGridView.Size = new System.Drawing.Size(744, 292);
            this.AreaGridView.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(549, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "导出Excel";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(643, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "创建明细表";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 259);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(744, 33);
            this.panel1.TabIndex = 3;
            // 
            // ArcAreaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 292);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.AreaGridView);
            this.Name = "ArcAreaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "建筑面积明细表";
            ((System.ComponentModel.ISupportInitialize)(this.AreaGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #region 窗体变量
        private System.ComponentModel.IContainer components;
        private DataGridView AreaGridView;
        private Button btnOK;
        private Button btnCancel;
        private SaveFileDialog saveFileDialog1;
        private Panel panel1;
        #endregion

   }
}
