/*
 * Holds a small modeless dialog that collects one Z offset for the beam ends, in millimetres, and
 * returns it through txtZoffect. The text box takes non-negative fractional values and has no
 * minimum or maximum. OK sets DialogResult.OK before closing. Cancel closes without setting it, so
 * callers can tell the two apart.
 */
namespace ZENTANOR.RevitBeam.Beams
{
    using C1.Win.C1FlexGrid;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.RevitBaseDll.WinForms;

    public class ItalicBeam : ModelessForm
    {
        private Button btnCancel;
        private Button btnOK;
        private IContainer components;
        private Label label4;
        private Label label6;
        private ItalicBeamBus oper;
        private NumericTextBox txtZOffset;

        public ItalicBeam(ItalicBeamBus oper)
        {
            this.oper = oper;
            // InitializeComponent runs before AutoConfigForm, so the form's controls already exist
            // when the base form configures itself.
            this.InitializeComponent();
            base.AutoConfigForm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Set before Close, so the result is already OK when the closing events run.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label4 = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.txtZOffset = new NumericTextBox();
            this.label6 = new Label();
            base.SuspendLayout();
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0xc1, 0x16);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x1d, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "(mm)";
            this.btnOK.Location = new Point(12, 0x3d);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(0x93, 0x3d);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 0x10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.txtZOffset.BackColor = SystemColors.Window;
            this.txtZOffset.EnableContextMenu = true;
            this.txtZOffset.EnablePaste = true;
            this.txtZOffset.isintegral = false;
            this.txtZOffset.IsNegativeNumber = false;
            this.txtZOffset.Isreadonly = false;
            this.txtZOffset.Location = new Point(0x5d, 0x13);
            this.txtZOffset.MaxValue = null;
            this.txtZOffset.MinValue = null;
            this.txtZOffset.Name = "txtZOffset";
            this.txtZOffset.PointNumber = -1;
            this.txtZOffset.Size = new Size(0x5c, 0x15);
            this.txtZOffset.TabIndex = 12;
            this.txtZOffset.Text = "0";
            this.txtZOffset.Value = 0.0;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(4, 0x16);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x53, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "梁端△Z偏移值";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = SystemColors.Control;
            base.ClientSize = new Size(0xea, 0x5c);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.txtZOffset);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Name = "ItalicBeam";
            this.Text = "梁变斜梁";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitData();
        }

        protected void InitData()
        {
            base.LoadFormData();
        }

        public double txtZoffect
        {
            get
            {
                // Parses the raw Text rather than the Value property, so the number reflects
                // whatever text the box currently holds.
                return this.txtZOffset.Text.ToDouble();
            }
        }
    }
}
