using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 曲线数组扩展
    /// </summary>
    public static class CurveArrayExtend
    {
        /// <summary> 转换为曲线数组 </summary>
        public static CurveArray ToCurveArray(this IEnumerable<Curve> curves)
        {
            CurveArray array = new CurveArray();
            foreach (Curve curve in curves)
            {
                array.Append(curve);
            }
            return array;
        }

        /// <summary> 每条曲线移到高度 dZ </summary>
        public static CurveArray NewZ(this CurveArray array, double dZ)
        {
            return array.Cast<Curve>().Select(c => c.NewZ(dZ)).ToCurveArray();
        }

        /// <summary> 在视图（为 null 时为当前视图）中按曲线画详图线 </summary>
        public static List<DetailCurve> DrawDetailLines(this CurveArray array, View view = null)
        {
            ExternalDataWrapper wrapper = ExternalDataWrapper.Current;
            View drawView = view ?? wrapper.ActiveView;
            return array.Cast<Curve>().Select(c => wrapper.DocCreater.NewDetailCurve(drawView, c)).ToList();
        }

        /// <summary> 每条曲线沿 Z 平移 dZ </summary>
        public static CurveArray AddZ(this CurveArray array, double dZ)
        {
            return array.Cast<Curve>().Select(c => c.AddZ(dZ)).ToCurveArray();
        }

        /// <summary> 两数组的曲线一一相同（与顺序无关） </summary>
        public static bool IsEqual(this CurveArray array1, CurveArray array2)
        {
            List<Curve> curves2 = array2.Cast<Curve>().ToList();
            if (array1.Size != curves2.Count)
            {
                return false;
            }
            foreach (Curve curve in array1)
            {
                int index = curves2.FindIndex(c => c.IsEqual(curve));
                if (index < 0)
                {
                    return false;
                }
                curves2.RemoveAt(index);
            }
            return true;
        }

        /// <summary> 距该点最近的曲线，数组为空时为 null </summary>
        public static Curve GetNearCurve(this CurveArray array, XYZ pt)
        {
            return array.Cast<Curve>().OrderBy(c => c.Distance(pt)).FirstOrDefault();
        }

        /// <summary> 把共线且相连或重叠的直线合并为一条 </summary>
        public static CurveArray CombinOnLineCurves(this CurveArray array)
        {
            List<Curve> curves = array.Cast<Curve>().ToList();
            bool merged = true;
            while (merged)
            {
                merged = false;
                for (int i = 0; i < curves.Count && !merged; i++)
                {
                    for (int j = i + 1; j < curves.Count && !merged; j++)
                    {
                        Line line1 = curves[i] as Line, line2 = curves[j] as Line;
                        Line combined = line1 == null || line2 == null ? null : line1.CombineLine(line2);
                        if (combined != null)
                        {
                            curves[i] = combined;
                            curves.RemoveAt(j);
                            merged = true;
                        }
                    }
                }
            }
            return curves.ToCurveArray();
        }
    }
}
