/*
 * A small modeless window with one button. Clicking it closes this window and reopens the
 * ViewScheduleList passed to the constructor as a modal dialog, with the Revit window as its
 * owner.
 */
using ZENTANOR.RevitBaseDll.WinForms;
using Autodesk.Revit.UI;
using System;
using System.Windows.Forms;

namespace ZENTANOR.T3ptToRevit.Forms
{
    public class ReturnList : ModelessForm
    {
        System.ComponentModel.IContainer components;
        private Button btnReturn;
        ViewScheduleList m_form;
        public ReturnList(ViewScheduleList form)
        {
            m_form = form;
            InitializeComponent();
            // This runs after InitializeComponent, so the button and the client size already exist
            // when the form is configured.
            this.AutoConfigForm();
        }

        public void btnReturn_Click(object sender, System.EventArgs e)
        {
            ExecuteCommand(() =>
            {
                this.Close();
                // This window is closed before the blocking ShowDialog call. revitHandle is
                // wrapped so the Revit window becomes the owner of the list dialog.
                m_form.ShowDialog(new ZENTANOR.DotNetDll.Win32WindowImpl(revitHandle));
                return Autodesk.Revit.UI.Result.Succeeded;
            });
        }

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
            this.btnReturn = new Button();
            this.SuspendLayout();
            this.btnReturn.Location = new System.Drawing.Point(16, 12);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(93, 23);
            this.btnReturn.TabIndex = 5;
            this.btnReturn.Text = "返回清单列表";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new EventHandler(btnReturn_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(127, 44);
            this.Controls.Add(this.btnReturn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ReturnList";
            this.Text = "查看图元";
            this.ResumeLayout(false);

        }

    }
}
