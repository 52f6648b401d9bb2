namespace ZENTANOR.RevitBeam.Beams
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.RevitBaseDll.WinForms;

    /// <summary>
    /// Dialog of the beam move: either the X, Y and Z offsets (mm) of every selected beam, or a
    /// line to be picked afterwards whose vector moves them; the caller reads txtXoffect,
    /// txtYoffect, txtZoffect and isSelf after an OK result.
    /// </summary>
    public class BeamMove : ModelessForm
    {
        private Button btnCancel;
        private Button btnOK;
        private IContainer components;
        private RadioButton rdoSelf;
        private RadioButton rdoLine;
        private Label labelX;
        private Label labelY;
        private Label labelZ;
        private NumericTextBox txtXOffset;
        private NumericTextBox txtYOffset;
        private NumericTextBox txtZOffset;
        private BeamMoveBus oper;

        /// <summary>
        /// The operation object is kept but only stored here; the form reads nothing from it.
        /// </summary>
        public BeamMove(BeamMoveBus oper)
        {
            this.oper = oper;
            this.InitializeComponent();
            base.AutoConfigForm();
        }

        /// <summary>
        /// 按偏移值移动（否则点取一条线，按线移动）
        /// </summary>
        public bool isSelf
        {
            get { return this.rdoSelf.Checked; }
        }

        public double txtXoffect
        {
            get { return this.txtXOffset.Text.ToDouble(); }
        }

        public double txtYoffect
        {
            get { return this.txtYOffset.Text.ToDouble(); }
        }

        public double txtZoffect
        {
            get { return this.txtZOffset.Text.ToDouble(); }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void rdoSelf_CheckedChanged(object sender, EventArgs e)
        {
            // The offsets only apply when the beams are moved by them.
            this.txtXOffset.Enabled = this.txtYOffset.Enabled = this.txtZOffset.Enabled = this.rdoSelf.Checked;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            base.LoadFormData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private NumericTextBox NewOffsetBox(string name, int top, int tabIndex)
        {
            NumericTextBox box = new NumericTextBox();
            box.BackColor = SystemColors.Window;
            box.EnableContextMenu = true;
            box.EnablePaste = true;
            box.isintegral = false;
            box.IsNegativeNumber = true;
            box.Location = new Point(0x5d, top);
            box.Name = name;
            box.PointNumber = -1;
            box.Size = new Size(0x5c, 0x15);
            box.TabIndex = tabIndex;
            box.Text = "0";
            return box;
        }

        private Label NewLabel(string name, string text, int top)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(0x18, top + 3);
            label.Name = name;
            label.Text = text;
            return label;
        }

        private void InitializeComponent()
        {
            this.rdoSelf = new RadioButton();
            this.rdoLine = new RadioButton();
            this.labelX = this.NewLabel("labelX", "X偏移(mm)", 0x2c);
            this.labelY = this.NewLabel("labelY", "Y偏移(mm)", 0x46);
            this.labelZ = this.NewLabel("labelZ", "Z偏移(mm)", 0x60);
            this.txtXOffset = this.NewOffsetBox("txtXOffset", 0x2c, 2);
            this.txtYOffset = this.NewOffsetBox("txtYOffset", 0x46, 3);
            this.txtZOffset = this.NewOffsetBox("txtZOffset", 0x60, 4);
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.rdoSelf.AutoSize = true;
            this.rdoSelf.Checked = true;
            this.rdoSelf.Location = new Point(12, 12);
            this.rdoSelf.Name = "rdoSelf";
            this.rdoSelf.TabIndex = 0;
            this.rdoSelf.TabStop = true;
            this.rdoSelf.Text = "按偏移值移动";
            this.rdoSelf.CheckedChanged += new EventHandler(this.rdoSelf_CheckedChanged);
            this.rdoLine.AutoSize = true;
            this.rdoLine.Location = new Point(0x7c, 12);
            this.rdoLine.Name = "rdoLine";
            this.rdoLine.TabIndex = 1;
            this.rdoLine.Text = "按所选线移动";
            this.btnOK.Location = new Point(12, 0x80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(0x93, 0x80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0xea, 0xa0);
            base.Controls.Add(this.rdoSelf);
            base.Controls.Add(this.rdoLine);
            base.Controls.Add(this.labelX);
            base.Controls.Add(this.labelY);
            base.Controls.Add(this.labelZ);
            base.Controls.Add(this.txtXOffset);
            base.Controls.Add(this.txtYOffset);
            base.Controls.Add(this.txtZOffset);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Name = "BeamMove";
            this.Text = "梁移动";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
