using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 编辑大模板背楞：选取一块大模板，在背楞设置窗体中修改，重建其背楞（或所有同规格模板的背楞）
    /// </summary>
    public class EditBigTemplateManage
    {
        private ExternalDataWrapper wrapper;
        private IWin32Window owner;

        public EditBigTemplateManage(ExternalDataWrapper _wrapper, IWin32Window _owner)
        {
            this.wrapper = _wrapper;
            this.owner = _owner;
        }

        public Result Execute()
        {
            FamilyInstance fi = wrapper.UIApp.PickElement("请选择模板：", FormworkBaseBus.TemplateFilter(), ObjectType.Element) as FamilyInstance;
            if (fi == null)
            {
                return Result.Cancelled;
            }
            BeilengInfoForm form = new BeilengInfoForm(fi.Id, true);
            if (form.ShowDialog(owner) != DialogResult.OK)
            {
                return Result.Cancelled;
            }
            List<FamilyInstance> list = form.IsAll ? wrapper.Doc.GetAllTemplate(fi) : new List<FamilyInstance> { fi };
            new CreateBeilengManage(form, wrapper).Create(list, true);
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// 编辑角模背楞：选取一块角模，在角背楞设置窗体中修改，重建其背楞（或所有同规格角模的背楞）
    /// </summary>
    public class EditJiaoTemplateManage
    {
        private ExternalDataWrapper wrapper;
        private IWin32Window owner;

        public EditJiaoTemplateManage(ExternalDataWrapper _wrapper, IWin32Window _owner)
        {
            this.wrapper = _wrapper;
            this.owner = _owner;
        }

        public Result Execute()
        {
            ISelectionFilter filter = new FormWorkSelectionFilter(new List<ETemplateType> { ETemplateType.BJ, ETemplateType.FJ });
            FamilyInstance fi = wrapper.UIApp.PickElement("请选择角模：", filter, ObjectType.Element) as FamilyInstance;
            if (fi == null)
            {
                return Result.Cancelled;
            }
            JiaoBeilengInfoForm form = new JiaoBeilengInfoForm(fi.Id, true);
            if (form.ShowDialog(owner) != DialogResult.OK)
            {
                return Result.Cancelled;
            }
            List<FamilyInstance> list = form.IsAll ? wrapper.Doc.GetAllTemplate(fi) : new List<FamilyInstance> { fi };
            new JiaoBeilengManage(form, wrapper).Execute(list, true);
            return Result.Succeeded;
        }
    }
}
