using System;
using System.Windows.Forms;

namespace ZENTANOR.RevitBeam.Underprop
{
    /// <summary>
    /// 屋面支撑参数：单角钢支撑，在点取的两榀钢架梁之间布置交叉的屋面支撑和连接板。
    /// </summary>
    public class PlaneUnderpropForm : BaseUnderpropForm
    {
        private Button btnLJParam;

        public PlaneUnderpropForm(IntPtr handle)
        {
            this.handle = handle;
            InitializeComponent();
            Link = new PlaneLinkForm();
            this.AutoConfigForm();
        }

        private void InitializeComponent()
        {
            this.btnLJParam = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // picImg
            this.picImg.Image = global::ZENTANOR.RevitBeam.Properties.Resources.RoofZC;
            this.picImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // btnLJParam
            this.btnLJParam.Location = new System.Drawing.Point(334, 161);
            this.btnLJParam.Name = "btnLJParam";
            this.btnLJParam.Size = new System.Drawing.Size(75, 23);
            this.btnLJParam.TabIndex = 33;
            this.btnLJParam.Text = "连接板参数";
            this.btnLJParam.UseVisualStyleBackColor = true;
            this.btnLJParam.Click += new System.EventHandler(this.btnLJParam_Click);
            // PlaneUnderpropForm
            this.Controls.Add(this.btnLJParam);
            this.Name = "PlaneUnderpropForm";
            this.Text = "屋面支撑参数";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The option lists come first, so that saved data or the defaults can pick from them.
        /// </summary>
        protected override void InitData()
        {
            cboGangCai.Items.Clear();
            cboGangCai.Items.AddRange(new object[] { "Q235", "Q345", "Q390", "Q420" });
            txtFamilyName.Items.Clear();
            txtFamilyName.Items.AddRange(new object[] { "热轧等边角钢" });
            cboSection.Items.Clear();
            cboSection.Items.AddRange(new object[] { "L63x5", "L70x5", "L75x6", "L90x6", "更多.." });
            cboLength.Items.Clear();
            cboLength.Items.AddRange(new object[] { 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200, 250 });
            cboThickness.Items.Clear();
            cboThickness.Items.AddRange(new object[] { 6, 8, 10 });
            cboCenterLength.Items.Clear();
            cboCenterLength.Items.AddRange(new object[] { 15, 20, 25, 30, 35, 40 });
            object[] distances = new object[] { 80, 100, 120, 150, 180, 200 };
            foreach (ComboBox box in new ComboBox[] { cboALength, cboBLength, cboCLength, cboDLength, cboELength })
            {
                box.Items.Clear();
                box.Items.AddRange(distances);
            }
            if (!LoadFormData())
            {
                cboGangCai.Text = "Q235";
                txtFamilyName.SelectedIndex = 0;
                cboSection.Text = "L70x5";
                cboLength.Text = "120";
                cboThickness.Text = "8";
                cboCenterLength.Text = "20";
                cboALength.Text = "100";
                cboBLength.Text = "100";
                cboCLength.Text = "80";
                cboDLength.Text = "120";
                cboELength.Text = "120";
            }
            ExecuteCommand();
        }

        private void btnLJParam_Click(object sender, EventArgs e)
        {
            Link.ShowDialog();
        }
    }
}
