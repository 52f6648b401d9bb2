/*
 * Static geometry helpers for the stair code. They transform lists of curves, pick the farthest or
 * nearest pairing of two lines' endpoints, and find an endpoint the two lines share. The endpoint
 * helpers read endpoints 0 and 1 of each line through GetEndPointVer and test all four pairings.
 */
using System.Collections.Generic;

using ZENTANOR.RevitBaseDll.Extends;



namespace ZENTANOR.Stairies.Service 
{
    /// <summary>
    /// 集中处理所有有关Line、Arc、Transform等几何体处理合集。
    /// Line有关的函数
    /// Point有关的函数
    /// ……
    /// </summary>
    public static class GeometryUtils
    {
        /// <summary>
        /// 转换所有支持类型的wall Curve。
        /// </summary>
        /// <returns></returns>
        public static IList<Autodesk.Revit.DB.Curve> TransformCurves(IList<Autodesk.Revit.DB.Curve> inputs, Autodesk.Revit.DB.Transform trf)
        {
            // The output keeps the input's order and count. A null entry stays null because
            // TransformCurve passes null through.
            int count = inputs.Count;

            List<Autodesk.Revit.DB.Curve> curves = new List<Autodesk.Revit.DB.Curve>(count);

            for (int i = 0; i < count; i++)
            {
                curves.Add(TransformCurve(inputs[i], trf));
            }

            return curves;
        }

        /// <summary>
        /// 转换单个Arc、Line类型的Curve。
        /// </summary>
        /// <param name="input"></param>
        /// <param name="trf"></param>
        /// <returns></returns>
        public static Autodesk.Revit.DB.Curve TransformCurve(Autodesk.Revit.DB.Curve input, Autodesk.Revit.DB.Transform trf)
        {
            if (input != null)
            {
                // Null input returns null instead of being transformed.
                return input.GetTransformedEx(trf);
            }

            return null;
        }

        /// <summary>
        /// 找到两条线段中最长的线段。
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public static Autodesk.Revit.DB.Line FindLongestEndpointConnection(Autodesk.Revit.DB.Line line1, Autodesk.Revit.DB.Line line2)
        {

            double max = 0;

            Autodesk.Revit.DB.XYZ oneEnd = null;
            Autodesk.Revit.DB.XYZ otherEnd = null;

            // try all end points
            for (int ii = 0; ii < 2; ii++)
            {
                for (int jj = 0; jj < 2; jj++)
                {
                    // Only a strictly greater distance replaces the stored pair, so on a tie the
                    // first pair tried wins. For example, for (0,0)–(1,0) and (0,1)–(1,1), the
                    // pair (1,0)–(0,1) at √2 is kept over the later pair at the same distance.
                    double dist = line1.GetEndPointVer(jj).DistanceTo(line2.GetEndPointVer(ii));

                    if (dist > max)
                    {
                        max = dist;

                        // store these components
                        oneEnd = line1.GetEndPointVer(jj);
                        otherEnd = line2.GetEndPointVer(ii);
                    }
                }
            }

            return PubMethodR.CreateBound(oneEnd, otherEnd);
        }

        /// <summary>
        /// 找到两条线段中最短的线段。
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public static Autodesk.Revit.DB.Line FindShortestEndpointConnection(Autodesk.Revit.DB.Line line1, Autodesk.Revit.DB.Line line2)
        {
            double min = double.MaxValue;

            Autodesk.Revit.DB.XYZ oneEnd = null;
            Autodesk.Revit.DB.XYZ otherEnd = null;

            // try all end points
            for (int ii = 0; ii < 2; ii++)
            {
                for (int jj = 0; jj < 2; jj++)
                {
                    // For example, with (0,0)–(1,0) and (1,0)–(1,1), the shared point (1,0) gives
                    // 0 and is skipped. The first pair at distance 1, (0,0)–(1,0), is returned.
                    double dist = line1.GetEndPointVer(jj).DistanceTo(line2.GetEndPointVer(ii));

                    //排除两直线首尾衔接的情况
                    if (dist <= 0.0001) continue;

                    if (dist < min)
                    {
                        min = dist;
                        // store these components
                        oneEnd = line1.GetEndPointVer(jj);
                        otherEnd = line2.GetEndPointVer(ii);
                    }
                }
            }
             
            return PubMethodR.CreateBound(oneEnd, otherEnd);
        }

        /// <summary>
        /// 查找出两条相交线的交汇端点，没有交汇返回null。
        /// </summary>
        /// <param name="line1">指定第一条线段。</param>
        /// <param name="line2">指定第二条线段。</param>
        /// <returns>返回公用的端点。</returns>
        public static Autodesk.Revit.DB.XYZ FindSamePoint(Autodesk.Revit.DB.Line line1, Autodesk.Revit.DB.Line line2)
        {
            // 尝试所有直线的端点
            for (int ii = 0; ii < 2; ii++)
            {
                for (int jj = 0; jj < 2; jj++)
                {
                    // Pairs are tried in a fixed order, and the first match returns line1's
                    // endpoint. Null means no endpoints match under IsEqual.
                    Autodesk.Revit.DB.XYZ pnt1 = line1.GetEndPointVer(jj);
                    Autodesk.Revit.DB.XYZ pnt2 = line2.GetEndPointVer(ii);

                    //1.在Revit2014时，get_EndPoint(index)具有延时出现的BUG；2.发现 + -的精度可以保留12位，而 == 只保留6（<=6才可以判断），
                    //所以，获取端点的方法要用下面的方式获取。
                    if (pnt1.IsEqual(pnt2))
                    {
                        return pnt1;
                    }
                }
            }

            return null;
        }
    }
}
