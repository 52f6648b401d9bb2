using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 背楞生成：逐次选取（单选或框选）模板，按背楞设置窗体（角模为角背楞设置窗体）的参数生成背楞，取消选取时关闭
    /// </summary>
    public class CreateBeilengForm : ModelessForm
    {
        private readonly bool isJiao;
        private RadioButton rdoSingle;
        private RadioButton rdoArea;

        /// <param name="_isJiao">角模背楞</param>
        public CreateBeilengForm(bool _isJiao)
        {
            this.isJiao = _isJiao;
            InitializeComponent();
            this.AutoConfigForm();
        }

        private void InitializeComponent()
        {
            this.rdoSingle = new RadioButton { Name = "rdoSingle", Text = "单选", Checked = true, Location = new System.Drawing.Point(12, 12), AutoSize = true };
            this.rdoArea = new RadioButton { Name = "rdoArea", Text = "框选", Location = new System.Drawing.Point(92, 12), AutoSize = true };
            this.rdoSingle.Click += (sender, e) => AnewExecuteDbl();
            this.rdoArea.Click += (sender, e) => AnewExecuteDbl();
            this.Controls.Add(this.rdoSingle);
            this.Controls.Add(this.rdoArea);
            this.ClientSize = new System.Drawing.Size(180, 40);
            this.Name = "CreateBeilengForm";
            this.Text = isJiao ? "角背楞生成" : "背楞生成";
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            ExecuteCommand(CreateBeileng);
        }

        private Result CreateBeileng()
        {
            ISelectionFilter filter = isJiao
                ? new FormWorkSelectionFilter(new List<ETemplateType> { ETemplateType.BJ, ETemplateType.FJ })
                : FormworkBaseBus.TemplateFilter();
            List<Element> picked;
            if (rdoArea.Checked)
            {
                picked = wrapper.UIApp.WindowSelectElement("请框选模板：", filter);
            }
            else
            {
                Element element = wrapper.UIApp.PickElement("请选择模板：", filter, ObjectType.Element);
                picked = element == null ? null : new List<Element> { element };
            }
            if (picked == null || picked.Count == 0)
            {
                return Result.Cancelled;
            }
            List<ElementId> ids = picked.Select(p => p.Id).ToList();
            if (isJiao)
            {
                JiaoBeilengInfoForm form = new JiaoBeilengInfoForm(ids[0]);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    new JiaoBeilengManage(form, wrapper).Execute(ids);
                }
            }
            else
            {
                BeilengInfoForm form = new BeilengInfoForm(ids[0]);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    new CreateBeilengManage(form, wrapper).Create(ids);
                }
            }
            return Result.Succeeded;
        }
    }
}
