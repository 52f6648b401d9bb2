/*
 * Rebuilds each given floor from the outline that ClosedArea.GetInterCurves derives from the
 * floor's upward face. The new floor takes the old one's type, level, structural flag and height
 * offset, and the old floor is then deleted.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitSlab.FloorModify
{
    /// <summary>
    /// 楼板切割
    /// </summary>
    class FloorCutByElement
    {
        /// <summary>
        /// Supplies the document used to delete floors and the creation object used to make them.
        /// </summary>
        protected ExternalDataWrapper wrapper;
        public FloorCutByElement(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 柱切割楼板
        /// </summary>
        public Result CutByColumn(List<Element> listFloors)
        {
            foreach (Element element in listFloors)
            {
                Floor floor = element as Floor;

                bool isStruct = floor.IsStruct();
                // The face whose normal is +Z; its boundary curves become the input outline.
                PlanarFace face = floor.GetPlanarFace(XYZ.BasisZ);
                List<Curve> curveList = face.GetCurves(null);
                CurveArray curveArray = curveList.ToCurveArray();

                curveArray.IsEqual(curveList.ToCurveArray());
                CurveArray curveArrayResult = ClosedArea.GetInterCurves(wrapper, curveList, null, floor.GetLevel().Elevation);

                // A null outline leaves this floor as it is.
                if (null != curveArrayResult)
                {
                    Floor floorNew = wrapper.DocCreater.NewFloor(curveArrayResult, floor.FloorType, floor.GetLevel(), isStruct);
                    if (null != floorNew)
                    {
                        double offset = floor.GetParameterDouble(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);
                        floorNew.SetParameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, offset);
                    }

                    // The old floor is deleted only after its type, level and offset have been
                    // read for the new one.
                    wrapper.Doc.DeleteVer(floor);
                }
            }
            // Succeeded is returned even when no floor was replaced.
            return Result.Succeeded;
        }
    }
}
