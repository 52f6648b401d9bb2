/*
 * A fixed-size dialog showing the chosen license record in a PropertyGrid. On Load it asks the
 * BitAnswer passed to the constructor for the XML_TYPE_SN_INFO session info, parses it with
 * AuthInfoObject and shows the record from GetInvalidateSNInfo. Any exception in that path clears
 * the grid, and the OK button closes the dialog with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ZENTANOR.DotNetDll.Security2
{
    public class AuthorizationInfo : ZENTANOR.DotNetDll.WinForms.BaseForm
    {
        BitAnswer bitanswer;
        private System.ComponentModel.IContainer components;
        private PropertyGrid propertyGrid1;
        private Button btnOK;

        public AuthorizationInfo(BitAnswer bitanswer)
        {
            this.bitanswer = bitanswer;
            InitializeComponent();
        }

        private void AuthorizationInfo_Load(object sender, EventArgs e)
        {
            ShowBitanswerInfo();
        }

        private void ShowBitanswerInfo()
        {
            string str = string.Empty;
            try
            {
                str = bitanswer.GetSessionInfo(ZENTANOR.DotNetDll.Security2.SessionType.XML_TYPE_SN_INFO);
                // For null or blank session info the grid keeps what InitializeComponent set,
                // which is the form itself.
                if (str != null && str.Trim().Length > 0)
                {
                    AuthInfoObject sessioninfo = new AuthInfoObject(str.Trim());
                    this.propertyGrid1.SelectedObject = sessioninfo.GetInvalidateSNInfo();
                }

            }
            catch
            {
                // Covers failures from GetSessionInfo, XML parsing and building the record types
                // alike.
                this.propertyGrid1.SelectedObject = null;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Location = new System.Drawing.Point(3, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.SelectedObject = this;
            this.propertyGrid1.Size = new System.Drawing.Size(393, 346);
            this.propertyGrid1.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(147, 352);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(104, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // AuthorizationInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 378);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuthorizationInfo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "授权信息";
            this.Load += new System.EventHandler(this.AuthorizationInfo_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
