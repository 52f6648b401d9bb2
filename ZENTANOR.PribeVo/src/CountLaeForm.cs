/*
 * A dialog that works out an anchorage length from the chosen concrete grade, rebar grade, rebar
 * material, maximum diameter and a Kzdj value, and shows it in a label. On load it fills the
 * drop-down lists and records the shared ProjectDeal.BSmooth setting. Each count click builds a
 * RebarData from the controls, sets BSmooth from the checkbox, and only then asks
 * CommonBusData.GetRebarLae for the length. Closing the form puts the recorded setting back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.PribeVo
{
    public partial class CountLaeForm : Form
    {
        /// <summary>
        /// Value of ProjectDeal.BSmooth captured when the form loads; written back when the box is
        /// unchecked and when the form closes.
        /// </summary>
        private string bSmoothDefault;

        public CountLaeForm()
        {
            InitializeComponent();
            this.Icon = AppBaseInfo.AppIcon;
        }

        private void CountLaeForm_Load(object sender, EventArgs e)
        {
            // DropDownList keeps each Text equal to one of the listed items, so the conversions in
            // btnCount_Click only see these values.
            cbKzdj.DropDownStyle = ComboBoxStyle.DropDownList;
            cbKzdj.Items.Add("1");
            cbKzdj.Items.Add("2");
            cbKzdj.Items.Add("3");
            cbKzdj.Items.Add("4");
            // Index 1 selects "2"; the other defaults are C40, HRB335, ordinary rebar and a
            // diameter of 25.
            cbKzdj.SelectedIndex = 1;
         
            cbCGrade.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCGrade.Items.Add("C20");
            cbCGrade.Items.Add("C25");
            cbCGrade.Items.Add("C30");
            cbCGrade.Items.Add("C35");
            cbCGrade.Items.Add("C40");
            cbCGrade.SelectedIndex = 4;

            cbRGrade.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRGrade.Items.Add("HPB300");
            cbRGrade.Items.Add("HRB335");
            cbRGrade.Items.Add("HRB400");
            cbRGrade.Items.Add("HRB500");
            cbRGrade.SelectedIndex = 1;

            cbRMaterial.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRMaterial.Items.Add("普通钢筋");
            cbRMaterial.Items.Add("环氧树脂涂层钢筋");
            cbRMaterial.SelectedIndex = 0;
            txtRDia.Text = "25";
            checkBox1.Checked = false;
            // Read after the controls are filled, so it is the project's setting before this form
            // changes anything.
            bSmoothDefault = ProjectDeal.BSmooth;
        }

        private void btnCount_Click(object sender, EventArgs e)
        {
            RebarData rebaridata = new RebarData();
            rebaridata.ConcreteGrade = cbCGrade.Text;
            rebaridata.Kzdj = Convert.ToInt32(cbKzdj.Text);
            rebaridata.RebarGrade = cbRGrade.Text;
            double rebarDia;
            // If the diameter is not a number, the click does nothing and the label keeps any
            // earlier result.
            if (!double.TryParse(txtRDia.Text, out rebarDia))
            {
                return;
            }
            rebaridata.MaxRebarDia = rebarDia;
            rebaridata.RebarMaterial = cbRMaterial.Text;
            if(checkBox1.Checked)
            {
                // Assigned before the length is computed.
                ProjectDeal.BSmooth = "Yes";
            }
            else
            {
                // Unchecking restores the captured value rather than setting a fixed one, so a
                // project already set to "Yes" stays "Yes".
                ProjectDeal.BSmooth = bSmoothDefault;
            }
            this.lblLae.Text = "锚固长度："+CommonBusData.GetRebarLae(rebaridata, false);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The setting the form found is restored, so its choice does not outlast it.
            ProjectDeal.BSmooth = bSmoothDefault;
            base.OnFormClosed(e);
        }
    }
}
