/*
 * Reads and writes a beam's number and its continuous-span number as element data keyed by
 * DataEnum, then uses those values to pick beams on one floor and merge their location lines into
 * one Line. GetBeams filters the floor's beams from DcpDataWrap by number and, when a positive
 * span is given, by span; GetBeamCurve takes that result, gathers the distinct end points and
 * joins the first and last after sorting them with XYZComparer.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.BIMData
{
    /// <summary>
    /// 梁的相关数据处理
    /// </summary>
    public static class BeamDataWrap
    {
        /// <summary>
        /// 获取梁编号
        /// </summary>
        /// <param name="beam">梁对象</param>
        /// <returns>字符串</returns>
        public static string GetBeamNo(this FamilyInstance beam)
        {
            string strbeamNo = beam.GetElementData<string>(DataEnum.BeamNo);
            // A missing value comes back as null and is turned into an empty string, so callers
            // can compare with == without a null check.
            if (strbeamNo == null)
                return "";
            return strbeamNo;
        }
        /// <summary>
        /// 编辑梁编号
        /// </summary>
        /// <param name="beam">梁对象</param>
        /// <param name="strBeamNo">编号</param>
        public static void SetBeamNo(this FamilyInstance beam, string strBeamNo)
        {
            beam.SetElementData<string>(DataEnum.BeamNo, strBeamNo);
        }

        /// <summary>
        /// 获取梁连跨编号
        /// </summary>
        /// <param name="beam">梁对象</param>
        /// <returns>字符串</returns>
        public static string GetBeamStrideNo(this FamilyInstance beam)
        {
            string strbeamNo = beam.GetElementData<string>(DataEnum.BeamStrideNo);
            // Same null-to-empty rule as the beam number.
            if (strbeamNo == null)
                return "";
            return strbeamNo;
        }
        /// <summary>
        /// 编辑梁连跨编号
        /// </summary>
        /// <param name="beam">梁对象</param>
        /// <param name="strBeamStrideNo">编号</param>
        public static void SetBeamStrideNo(this FamilyInstance beam, string strBeamStrideNo)
        {
            beam.SetElementData<string>(DataEnum.BeamStrideNo, strBeamStrideNo);
        }

        /// <summary>
        /// 获取梁
        /// </summary>
        /// <param name="strBeamNo">梁编号</param>
        /// <param name="intFloorNo">层号</param>
        /// <param name="intStrideNo">跨号</param>
        /// <returns>返回梁Familyinstance集合</returns>
        public static List<FamilyInstance> GetBeams(string strBeamNo, int intFloorNo, int intStrideNo = -1)
        {
            List<FamilyInstance> Lst_Beams = null;

            List<FamilyInstance> Lst_Elements = DcpDataWrap.GetFamilyInstance(StructuralType.Beam, intFloorNo);
            Lst_Beams = Lst_Elements.FindAll(p => GetBeamNo(p) == strBeamNo);

            // Only a positive span narrows the result; the default -1, or 0, keeps every span. The
            // match is textual: span 3 selects beams whose stored span is "3", not "03".
            if (intStrideNo > 0)
            {
                Lst_Beams = Lst_Beams.FindAll(p => GetBeamStrideNo(p) == intStrideNo.ToString());
            }

            return Lst_Beams;
        }

        /// <summary>
        /// 获取梁所拟合线
        /// </summary>
        /// <param name="strBeamNo">梁编号</param>
        ///  <param name="intFloorNo">层号</param>
        /// <param name="intStrideNo">跨号</param>
        /// <returns>所拟合之Line对象</returns>
        public static Line GetBeamCurve(string strBeamNo, int intFloorNo, int intStrideNo = -1)
        {
            List<FamilyInstance> Lst_Beams = GetBeams(strBeamNo, intFloorNo, intStrideNo);
            List<XYZ> pts = new List<XYZ>();

            Line templine = null;
            foreach (FamilyInstance each in Lst_Beams)
            {
                templine = each.Location.GetCurve().GetLine();
                // End points shared by adjoining spans are added once, so spans (0,0,0)-(5,0,0)
                // and (5,0,0)-(12,0,0) give three points, not four.
                if (!templine.StartPoint().ExsitsInlist(pts))
                {
                    pts.Add(templine.StartPoint());
                }
                if (!templine.EndPoint().ExsitsInlist(pts))
                {
                    pts.Add(templine.EndPoint());
                }
            }

            // The line runs from the first to the last point in XYZComparer's order, (0,0,0) to
            // (12,0,0) in the example when that order follows X. With no matching beam pts is
            // empty and pts[0] throws, so callers need at least one match.
            pts.Sort(new XYZComparer());

            return pts[0].NewLine(pts[pts.Count - 1]);
        }
    }
}
