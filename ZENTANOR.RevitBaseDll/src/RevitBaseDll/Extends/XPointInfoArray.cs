using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 交点信息集合
    /// </summary>
    public class XPointInfoArray : List<XPointInfo>
    {
        public XPointInfoArray()
        {
        }

        public XPointInfoArray(IEnumerable<XPointInfo> infos) : base(infos)
        {
        }

        /// <summary> 全部交点 </summary>
        public XYZ[] Points
        {
            get { return this.Select(i => i.Point).ToArray(); }
        }

        /// <summary> 交点所在的曲线（不重复） </summary>
        public Curve[] RefenceCurves
        {
            get { return GetRefenceCurves(); }
        }

        /// <summary> 交点所在的曲线（不重复） </summary>
        public Curve[] GetRefenceCurves()
        {
            List<Curve> curves = new List<Curve>();
            foreach (Curve curve in this.SelectMany(i => i.Curves))
            {
                if (!curves.Exists(c => c.IsEqual(curve)))
                {
                    curves.Add(curve);
                }
            }
            return curves.ToArray();
        }

        /// <summary> 经过该交点的曲线（不重复） </summary>
        public Curve[] GetRefenceCurves(XYZ point)
        {
            return new XPointInfoArray(this.Where(i => i.Point.IsEqual(point))).GetRefenceCurves();
        }

        /// <summary> 曲线上的交点（不重复） </summary>
        public XYZ[] GetPoints(Curve curve)
        {
            List<XYZ> points = new List<XYZ>();
            foreach (XPointInfo info in this)
            {
                if (info.Curves.Any(c => c.IsEqual(curve)) && !points.Exists(p => p.IsEqual(info.Point)))
                {
                    points.Add(info.Point);
                }
            }
            return points.ToArray();
        }

        /// <summary> 去掉重复点后的交点信息 </summary>
        public XPointInfo[] NoRepeatXPointInfos
        {
            get { return GetXPointInfosNoRepeatPoint(); }
        }

        /// <summary> 去掉重复点后的交点信息（同一点取第一个） </summary>
        public XPointInfo[] GetXPointInfosNoRepeatPoint()
        {
            List<XPointInfo> infos = new List<XPointInfo>();
            foreach (XPointInfo info in this)
            {
                if (!infos.Exists(i => i.Point.IsEqual(info.Point)))
                {
                    infos.Add(info);
                }
            }
            return infos.ToArray();
        }

        /// <summary> 平面上位于选框内的交点信息 </summary>
        public XPointInfoArray GetFixboxXPointInfoArray(PickedBox pickedBox)
        {
            return new XPointInfoArray(this.Where(i => pickedBox.Contains(i.Point)));
        }
    }
}
