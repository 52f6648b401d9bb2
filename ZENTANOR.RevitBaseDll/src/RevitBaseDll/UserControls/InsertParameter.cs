using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.UserControls
{
    /// <summary>
    /// 插入参数: the X and Y offsets (mm) of an inserted element from the picked point and its
    /// turning angle (degrees).
    /// </summary>
    public class InsertParameter : UserControl
    {
        public InsertParameter()
        {
            InitializeComponent();
        }

        /// <summary>X 偏移 (mm); text that is not a number reads as 0.</summary>
        public double XValue
        {
            get { return this.txtX.Text.ToDouble(); }
            set { this.txtX.Text = value.ToString(); }
        }

        /// <summary>Y 偏移 (mm).</summary>
        public double YValue
        {
            get { return this.txtY.Text.ToDouble(); }
            set { this.txtY.Text = value.ToString(); }
        }

        /// <summary>转角 (度).</summary>
        public double AValue
        {
            get { return this.txtA.Text.ToDouble(); }
            set { this.txtA.Text = value.ToString(); }
        }

        private void InitializeComponent()
        {
            this.grpInsert = new System.Windows.Forms.GroupBox();
            this.lblX = new System.Windows.Forms.Label();
            this.txtX = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lblY = new System.Windows.Forms.Label();
            this.txtY = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lblA = new System.Windows.Forms.Label();
            this.txtA = new ZENTANOR.DotNetDll.NumericTextBox();
            this.grpInsert.SuspendLayout();
            this.SuspendLayout();
            this.grpInsert.Controls.Add(this.lblX);
            this.grpInsert.Controls.Add(this.txtX);
            this.grpInsert.Controls.Add(this.lblY);
            this.grpInsert.Controls.Add(this.txtY);
            this.grpInsert.Controls.Add(this.lblA);
            this.grpInsert.Controls.Add(this.txtA);
            this.grpInsert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpInsert.Name = "grpInsert";
            this.grpInsert.Text = "插入参数";
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point(10, 22);
            this.lblX.Name = "lblX";
            this.lblX.Text = "X偏移(mm)";
            this.txtX.IsNegativeNumber = true;
            this.txtX.Location = new System.Drawing.Point(90, 18);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(150, 21);
            this.txtX.Text = "0";
            this.lblY.AutoSize = true;
            this.lblY.Location = new System.Drawing.Point(10, 48);
            this.lblY.Name = "lblY";
            this.lblY.Text = "Y偏移(mm)";
            this.txtY.IsNegativeNumber = true;
            this.txtY.Location = new System.Drawing.Point(90, 44);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(150, 21);
            this.txtY.Text = "0";
            this.lblA.AutoSize = true;
            this.lblA.Location = new System.Drawing.Point(10, 74);
            this.lblA.Name = "lblA";
            this.lblA.Text = "转角(度)";
            this.txtA.IsNegativeNumber = true;
            this.txtA.Location = new System.Drawing.Point(90, 70);
            this.txtA.Name = "txtA";
            this.txtA.Size = new System.Drawing.Size(150, 21);
            this.txtA.Text = "0";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpInsert);
            this.Name = "InsertParameter";
            this.Size = new System.Drawing.Size(260, 99);
            this.grpInsert.ResumeLayout(false);
            this.grpInsert.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpInsert;
        private System.Windows.Forms.Label lblX;
        private ZENTANOR.DotNetDll.NumericTextBox txtX;
        private System.Windows.Forms.Label lblY;
        private ZENTANOR.DotNetDll.NumericTextBox txtY;
        private System.Windows.Forms.Label lblA;
        private ZENTANOR.DotNetDll.NumericTextBox txtA;
    }
}
