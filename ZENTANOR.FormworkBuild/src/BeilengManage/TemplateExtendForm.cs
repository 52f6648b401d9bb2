/*
 * Modeless form for choosing how templates are extended and aligned; on load it passes itself to
 * TemplateExtendManage through ExecuteCommand. Each radio button's Tag names its mode, which
 * SelectType parses into ESelectType, and any change of mode calls AnewExecute.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    public partial class TemplateExtendForm : ModelessForm
    {
        public TemplateExtendForm()
        {
            InitializeComponent();
            base.AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            base.LoadFormData();
            // Runs after LoadFormData so the length box's state matches whichever button is
            // checked at that point.
            txtLength.Enabled = rdoLength.Checked;
            base.ExecuteCommand(new ExecuteCommandHandler(() =>
            {
                TemplateExtendManage manage = new TemplateExtendManage(base.wrapper, this);
                return manage.TemplateExtend();
            }));
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// Shared by all four radio buttons, so it also fires for the button losing its check.
        /// </summary>
        private void rdoEdge_CheckedChanged(object sender, EventArgs e)
        {
            txtLength.Enabled = rdoLength.Checked;
            base.AnewExecute();
        }

        /// <summary>
        /// 获取对齐方式
        /// </summary>
        public ESelectType SelectType
        {
            get
            {
                ESelectType type = ESelectType.Edge;
                foreach (Control control in grpGroup.Controls)
                {
                    RadioButton radio = control as RadioButton;
                    if (radio != null && radio.Checked && radio.Tag != null)
                    {
                        // If a Tag fails to parse, TryParse sets type to the enum's default value,
                        // not Edge.
                        Enum.TryParse<ESelectType>(radio.Tag.ToString(), out type);
                    }
                }
                return type;
            }
        }

        /// <summary>
        /// 获取固定长度
        /// </summary>
        public double Length
        {
            get { return txtLength.Text.ToDouble(); }
        }
    }
}
