/*
 * Finds the beams that meet a column at its upper node and derives from them the beam directions
 * and the column's clear height, and also looks up a column by point and floor number.
 * GetColumnUpBeam is the shared step: it takes the column's DcpNode pair from DcpDataWrap, picks
 * the higher node and keeps the beams among the elements registered at that point.
 * GetColumnUpBeamVector and GetClearHeight both build on its result. The label-type pair reads and
 * writes an integer stored under DataEnum.LabelType through the element data extensions.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.RevitBaseDll.BIMData
{
    public static class ColumnDataWrap
    {
        /// <summary>
        /// 获取柱顶的梁
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public static List<FamilyInstance> GetColumnUpBeam(FamilyInstance column)
        {
            List<FamilyInstance> fis = new List<FamilyInstance>();
            List<DcpNode> nodes = DcpDataWrap.GetDcpNodes(column);
            // Only a column with exactly two nodes is handled; any other count returns an empty
            // list rather than null, which the callers below then treat as having no top beams.
            if (nodes.Count == 2)
            {
                // Picks the node with the larger Z; when both Z values are equal, for example 3.0
                // and 3.0, the second node is taken.
                XYZ ptUpXYZ = nodes[0].Point.Z > nodes[1].Point.Z ? nodes[0].Point : nodes[1].Point;
                List<Element> elems = DcpDataWrap.GetElements(ptUpXYZ);
                fis.AddRange(elems.OfType<FamilyInstance>()
                    .Where(inst => inst.IsBeam()));
            }
            return fis;
        }

        /// <summary>
        /// 获取柱顶梁的方向
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public static List<XYZ> GetColumnUpBeamVector(FamilyInstance column)
        {
            List<FamilyInstance> upBeamList = GetColumnUpBeam(column);
            XYZ columnPt = column.Location.GetPoint();
            List<XYZ> beamVectorList = new List<XYZ>();
            foreach (FamilyInstance beam in upBeamList)
            {
                Curve curve = beam.Location.GetCurve();
                XYZ pBegin = curve.GetEndPointVer(0);
                XYZ pEnd = curve.GetEndPointVer(1);
                XYZ pColumn = columnPt.AddZ(pBegin.Z);
                double dBegin = (pBegin - pColumn).GetLength();
                double dEnd = (pEnd - pColumn).GetLength();
                // Each vector points away from the column: the beam end nearer the column
                // reference point becomes the tail. For example, start 0.2 away and end 5.0 away
                // gives end minus start; on equal distances IsLess is false and the vector points
                // toward the start.
                if (dBegin.IsLess(dEnd))
                {
                    beamVectorList.Add(pEnd - pBegin);
                }
                else
                {
                    beamVectorList.Add(pBegin - pEnd);
                }
            }
            return beamVectorList;
        }

        /// <summary>
        /// 获取柱子的净高
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public static double GetClearHeight(FamilyInstance column)
        {
            double dClearHeight = 0;
            List<FamilyInstance> upBeams = GetColumnUpBeam(column);
            double topBeamHeight = 0;
            foreach (FamilyInstance beam in upBeams)
            {
                // The deepest top beam wins: the largest Y of GetRectangleBeamSize across all top
                // beams, which stays 0 when there are none so the full element height is returned.
                double height = beam.GetRectangleBeamSize().Y;
                if (height > topBeamHeight)
                {
                    topBeamHeight = height;
                }
            }
            double bottomElevation = 0;
            // GetElementHeight's value is taken as is while the beam depth goes through
            // ConvertFromAPI, so the subtraction relies on both being in matching units after that
            // conversion.
            dClearHeight = column.GetElementHeight(out bottomElevation) - topBeamHeight.ConvertFromAPI();

            return dClearHeight;
        }

        /// <summary>
        /// 获得指定工程点上层指定点处的柱子
        /// </summary>
        /// <param name="intFloorNo"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static FamilyInstance GetColumnByPoint(int intFloorNo, XYZ point)
        {
            // Element handles at the point on the given floor are narrowed to structural columns;
            // when several match, the first in the returned list wins, and null comes back when
            // none match or the lookup yields null.
            List<int> ints = DcpDataWrap.GetElementHandleByPoint(point, intFloorNo);
            List<FamilyInstance> fis = DcpDataWrap.GetFamilyInstanceByHandle(
                StructuralType.Column, ints, intFloorNo);
            if (fis != null && fis.Count > 0)
            {
                return fis[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取柱线类型
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static int GetLabelType(this Element elem)
        {
            // The label type is kept as an integer in the element's own data under
            // DataEnum.LabelType, and SetLabelType below writes the same slot.
            return elem.GetElementData<int>(DataEnum.LabelType);
        }

        /// <summary>
        /// 设置柱线类型
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="intType"></param>
        public static void SetLabelType(this Element elem, int intType)
        {
            elem.SetElementData<int>(DataEnum.LabelType, intType);
        }
    }
}
