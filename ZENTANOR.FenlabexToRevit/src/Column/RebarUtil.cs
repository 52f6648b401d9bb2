/*
 * Helpers for column rebar in Revit: find or create a bar type for a diameter and grade, build a
 * column's four rotated section corners, derive edge vectors and corner points from them, and
 * choose the two hook-end vectors at a bar end. GetCoordin calls GetColumnPoints when no corners
 * are given, so both share one corner order. GetRebarBarType reads and grows the shared
 * Globals.RebarBarTypeList, so a type it creates is reused on later calls.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FenlabexToRevit.Column
{
    /// <summary>
    /// 构件相关工具类
    /// </summary>
    public class RebarUtil
    {
        /// <summary>
        /// 根据已有钢筋类型复制出需要钢筋类型
        /// </summary>
        /// <param name="rebarDiameter">钢筋直径</param>
        /// <param name="rebarGrade">钢筋级别</param>
        /// <returns>钢筋类型</returns>
        public static RebarBarType GetRebarBarType(string rebarDiameter, string rebarGrade)
        {
            RebarBarType newRbType;
            // Without a loaded type list nothing can be matched or copied, so callers get null and
            // must check for it.
            if(Globals.RebarBarTypeList == null) return null;
            // A match needs both the displayed diameter text (the diameter followed by " mm") and
            // the displayed unit record text ("钢筋 - " followed by the grade), or a type this method
            // made before, named diameter+grade.
            newRbType =
                Globals.RebarBarTypeList.FirstOrDefault(r => r.GetParameter(BuiltInParameter.REBAR_BAR_DIAMETER).AsValueString() == rebarDiameter + " mm" &&
                                                             r.get_Parameter(BuiltInParameter.SCHEDULE_UNIT_RECORD_NAME).AsValueString() == "钢筋 - " + rebarGrade
                                                             || r.Name == rebarDiameter + rebarGrade);
            if (newRbType == null)
            {
                // The first listed type is the template, so the list must hold at least one entry;
                // diameter "12" with grade "HRB400" yields a type named "12HRB400".
                newRbType = Globals.RebarBarTypeList[0].DuplicateT<RebarBarType>(rebarDiameter + rebarGrade);
                newRbType.SetParameter(BuiltInParameter.REBAR_BAR_DIAMETER, Convert.ToDouble(rebarDiameter).ConvertToAPI());
                newRbType.GetParameter(BuiltInParameter.SCHEDULE_UNIT_RECORD_NAME).SetValueString(rebarGrade);
                // This value is the diameter times 4.5 with no ConvertToAPI step: a diameter of 12
                // gives 54.
                newRbType.SetParameter(BuiltInParameter.REBAR_BAR_SLAB_WIDTH,rebarDiameter.ToDouble() * 4.5);
                // The new type is found by its name on the next call for the same diameter and grade.
                Globals.RebarBarTypeList.Add(newRbType);
            }

            return newRbType;
        }

        public static Tuple<XYZ, XYZ, XYZ, XYZ, XYZ, XYZ, XYZ, Tuple<XYZ>> GetCoordin(
            FamilyInstance familyInstance,
            double b,
            double h,
            List<XYZ> profilePoints = null)
        {
            // Supplied corners must follow GetColumnPoints' order and hold at least four points,
            // since indexes 0 to 3 are read.
            profilePoints = profilePoints ?? GetColumnPoints(familyInstance, b, h);
            // Before rotation the corners run +X+Y, −X+Y, −X−Y, +X−Y, so d1 runs along −X and e2
            // along +X over the full width, while d2 and e1 run along +Y over the full depth; with
            // b = 400 and h = 600 at the origin, d1 = (−400, 0) and d2 = (0, 600).
            var d1 = profilePoints[2] - profilePoints[3];
            var d2 = profilePoints[0] - profilePoints[3];
            var e1 = profilePoints[1] - profilePoints[2];
            var e2 = profilePoints[3] - profilePoints[2];

            //底部x点向量
            var bottomX = Utils.IsCheckZero(d2);
            //底部y点向量
            var bottomY = Utils.IsCheckZero(d1);
            //起始点
            var startPoint = profilePoints[3];
            //顶部x点向量
            var topX = profilePoints[0];
            //顶部y点向量
            var topY = Utils.IsCheckZero(e2);
            //中间x点向量
            var middleX =
                Utils.IsCheckZero(e1);
            //最上X点
            var lastX = profilePoints[2];
            var lastY = profilePoints[3];
            // Tuple.Create with eight values nests the eighth in a one-item tuple, so lastY, the
            // same corner as startPoint, is read as Rest.Item1; topX, lastX and startPoint are
            // corner points and the rest are edge vectors.
            return Tuple.Create(bottomX, bottomY, startPoint, topX, topY, middleX, lastX, lastY);
        }

        public static List<XYZ> GetColumnPoints(FamilyInstance columnInstance, double b, double h)
        {            
            // Halving turns b and h into centre-to-face offsets: b = 800 gives 400 on each side
            // along X.
            b = b / 2;
            h = h / 2;
            var xyz = columnInstance.GetColumnLocationPoint();
            var angle = columnInstance.GetRotation();            
            var point1 =
                XYZExtend.OffsetPoint(xyz, XYZ.BasisX, b);
            var point2 =
                XYZExtend.OffsetPoint(xyz, XYZ.BasisY, h);
            var point3 =
                XYZExtend.OffsetPoint(xyz, -XYZ.BasisX, b);
            var point4 =
                XYZExtend.OffsetPoint(xyz, -XYZ.BasisY, h);
            var pList = new List<XYZ>();
            // Each corner takes its X from an X offset and its Y from a Y offset, and all four
            // keep point1's Z.
            pList.Add(new XYZ(point1.X, point2.Y, point1.Z));
            pList.Add(new XYZ(point3.X, point2.Y, point1.Z));
            pList.Add(new XYZ(point3.X, point4.Y, point1.Z));
            pList.Add(new XYZ(point1.X, point4.Y, point1.Z));
            // Rotation comes last, about the location point, so the corner order is the same for
            // any angle.
            return pList.Select(t => t.PointRotate(angle, xyz)).ToList();
        }

        /// <summary>
        /// 处理钢筋弯勾
        /// </summary>
        /// <param name="vector">同一钢筋端点的相同方向的方向向量,为0没有向量为2每个方向一个,为3方向相同的有两个</param>
        /// <param name="rebarDirection">钢筋主方向</param>
        /// <returns>处理之后作为钢筋方向</returns>
        public static KeyValuePair<XYZ, XYZ> DealTopHook(List<XYZ> vector, XYZ rebarDirection,double length = 0)
        {
            // A length of zero or less falls back to the direction's own length, which makes the
            // scaled vectors below equal to rebarDirection itself.
            if(length.IsLessEq(0)) length = rebarDirection.GetLength();
            // Any count other than 0, 2 or 3 keeps this default pair.
            var hookDirection = new KeyValuePair<XYZ, XYZ>(-rebarDirection, rebarDirection);
            if (vector.Count == 0)
            {
                hookDirection = new KeyValuePair<XYZ, XYZ>(rebarDirection, -rebarDirection);
            }
            else if (vector.Count == 2)
            {
                if (vector.Any(t => t.IsSameDirection(rebarDirection)))
                {
                    // One end vector matching the bar direction lengthens the key: direction
                    // (0,0,2) with length 5 gives key (0,0,5) and value (0,0,−2).
                    hookDirection = new KeyValuePair<XYZ, XYZ>(rebarDirection.Normalize().Multiply(length), -rebarDirection);
                }
                else
                {
                    // Otherwise the value side is lengthened, giving (0,0,2) and (0,0,−5) for the
                    // same input.
                    hookDirection = new KeyValuePair<XYZ, XYZ>(rebarDirection, -rebarDirection.Normalize().Multiply(length));
                }
            }
            else if (vector.Count == 3)
            {
                //第一种两个法相相同
                if (vector.Any(t => t.IsSameDirection(rebarDirection)) &&
                    vector.Any(t => t.IsSameDirection(-rebarDirection)))
                {
                    // With end vectors pointing both ways along the bar, neither side is
                    // lengthened and the default order is kept.
                    hookDirection = new KeyValuePair<XYZ, XYZ>(-rebarDirection, rebarDirection);
                }
                else
                {
                    if (vector.Any(t => t.IsSameDirection(rebarDirection)))
                    {
                        hookDirection = new KeyValuePair<XYZ, XYZ>(rebarDirection.Normalize().Multiply(length), -rebarDirection);
                    }
                    else
                    {
                        hookDirection = new KeyValuePair<XYZ, XYZ>(rebarDirection, -rebarDirection.Normalize().Multiply(length));
                    }
                }
            }

            return hookDirection;
        }
    }
}
