/*
 * Asks the user to pick a wall until a curtain wall is chosen, then makes that wall the only
 * element in the wrapper's selection.
 */
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RAWall.Service;
using ZENTANOR.RAWall.Forms;

namespace ZENTANOR.RAWall.Creation
{
    /// <summary>
    /// 幕墙类型编辑
    /// </summary>
    public class CurtainWallEditor
    {
        protected ExternalDataWrapper wrapper = null;

        public CurtainWallEditor(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        public Result ExecuteEditStyle()
        {
            var csUtils = new CreateStyleUnitls(wrapper);
            Wall ww = null;
            // Keeps asking for a pick until PickWall returns null or a wall whose type is of the
            // curtain kind.
            do
            {
                ww = csUtils.PickWall();
            } while (ww != null && (ww.WallType == null || ww.WallType.Kind != WallKind.Curtain));
            if (ww != null)
            {
                // Clearing first leaves the picked wall as the sole selected element.
                wrapper.Selection.Elements.Clear();
                wrapper.Selection.Elements.Add(ww);
                var uidoc = wrapper.UIDoc;
            }

            // Success is returned even when no wall was picked.
            return Result.Succeeded;
        }
    }
}
