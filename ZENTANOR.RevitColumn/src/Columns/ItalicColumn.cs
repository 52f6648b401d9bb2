namespace ZENTANOR.RevitColumn.Columns
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.RevitBaseDll.WinForms;

    /// <summary>
    /// 柱变斜柱: asks for the X and Y offsets (mm) of the column top; ItalicColumnBus reads them
    /// through txtXoffect and txtYoffect after an OK result.
    /// </summary>
    public class ItalicColumn : ModelessForm
    {
        private Button btnCancel;
        private Button btnOK;
        private Label lblX;
        private Label lblY;
        private NumericTextBox txtXOffset;
        private NumericTextBox txtYOffset;

        public ItalicColumn()
        {
            this.InitializeComponent();
            base.AutoConfigForm();
        }

        public double txtXoffect
        {
            get { return this.txtXOffset.Text.ToDouble(); }
        }

        public double txtYoffect
        {
            get { return this.txtYOffset.Text.ToDouble(); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.lblX = new Label();
            this.txtXOffset = new NumericTextBox();
            this.lblY = new Label();
            this.txtYOffset = new NumericTextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.lblX.AutoSize = true;
            this.lblX.Location = new Point(4, 16);
            this.lblX.Name = "lblX";
            this.lblX.Text = "柱顶△X偏移(mm)";
            this.txtXOffset.IsNegativeNumber = true;
            this.txtXOffset.Location = new Point(110, 12);
            this.txtXOffset.Name = "txtXOffset";
            this.txtXOffset.Size = new Size(92, 21);
            this.txtXOffset.Text = "0";
            this.lblY.AutoSize = true;
            this.lblY.Location = new Point(4, 44);
            this.lblY.Name = "lblY";
            this.lblY.Text = "柱顶△Y偏移(mm)";
            this.txtYOffset.IsNegativeNumber = true;
            this.txtYOffset.Location = new Point(110, 40);
            this.txtYOffset.Name = "txtYOffset";
            this.txtYOffset.Size = new Size(92, 21);
            this.txtYOffset.Text = "0";
            this.btnOK.Location = new Point(12, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(127, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(214, 104);
            base.Controls.Add(this.lblX);
            base.Controls.Add(this.txtXOffset);
            base.Controls.Add(this.lblY);
            base.Controls.Add(this.txtYOffset);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.Name = "ItalicColumn";
            this.Text = "柱变斜柱";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
