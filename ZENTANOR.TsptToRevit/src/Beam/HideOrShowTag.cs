using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.TsptToRevit.Beam
{
    /// <summary>
    /// 梁标注的隐藏与显示：当前视图中有隐藏的梁标注时全部显示，否则全部隐藏
    /// </summary>
    public class HideOrShowTag
    {
        private readonly ExternalDataWrapper wrapper;

        public HideOrShowTag(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        public Result Execute()
        {
            View view = wrapper.Doc.ActiveView;
            List<IndependentTag> tags = wrapper.Doc.GetElements<IndependentTag>(BuiltInCategory.OST_StructuralFramingTags)
                .FindAll(t => t.OwnerViewId == view.Id);
            if (tags.Count == 0)
            {
                MessageShow.Show("当前视图没有梁标注！");
                return Result.Cancelled;
            }

            List<IndependentTag> hidden = tags.FindAll(t => t.IsHidden(view));
            using (Transaction trans = new Transaction(wrapper.Doc, "HideOrShowTag"))
            {
                trans.Start();
                if (hidden.Count > 0)
                {
                    view.UnHideElementsVer(hidden.Cast<Element>());
                }
                else
                {
                    view.HideElements(tags.Select(t => t.Id).ToList());
                }
                trans.Commit();
            }
            return Result.Succeeded;
        }
    }
}
