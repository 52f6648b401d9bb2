/*
 * A modeless form where the user picks a single break line or a joint symbol, plus a fold length
 * and a double-line spacing. On load it calls LoadFormData, fills both combos and sets their
 * defaults, then passes itself and wrapper to a JointTagManage run through ExecuteCommand. That
 * code can read the current choices through IsSingle, Length and Space.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitSign.SectionTag
{
    public partial class JointTagForm : ModelessForm
    {
        public JointTagForm()
        {
            InitializeComponent();
            AutoConfigForm();          
        }

        public bool IsSingle => rdoSingle.Checked;
        /// <summary>
        /// Length and Space parse the combo text on every read, so typed values count as well as
        /// list items.
        /// </summary>
        public double Length => cboLength.Text.ToDouble();
        public double Space => cboSpace.Text.ToDouble();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadFormData();
            Initial();
            // The command starts during load, so the manager runs while this modeless form stays
            // open.
            ExecuteCommand(() =>
            {
                JointTagManage manage = new JointTagManage(wrapper, this);
                return manage.Execute();
            });
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// 初始化信息
        /// </summary>
        private void Initial()
        {
            // Both combos get the same preset list; Initial then sets the length text to 200 and
            // the spacing text to 100.
            List<double> numList = new List<double>() {
                100, 150, 200, 300, 350, 400, 500, 600, 700, 800, 900, 1000
            };

            foreach (var num in numList)
            {
                cboLength.Items.Add(num);
                cboSpace.Items.Add(num);
            }

            cboLength.Text = "200";
            cboSpace.Text = "100";
            cboSpace.Enabled = rdoDouble.Checked;
        }

        /// <summary>
        /// Both radio buttons are wired to this handler, so the spacing combo is enabled only while
        /// the joint symbol option is checked.
        /// </summary>
        private void rdoSingle_CheckedChanged(object sender, EventArgs e)
        {
            cboSpace.Enabled = rdoDouble.Checked;
        }
    }
}
