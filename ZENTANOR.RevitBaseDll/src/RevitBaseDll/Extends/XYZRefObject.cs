/*
 * A point paired with the two curve reference paths that meet at it, plus a collection of such
 * points. XyzRefObject rejects null parts when constructed and is read-only afterwards. Its
 * equality uses only the point, compared with IsEqual, so list lookups such as Contains match by
 * location. XyzRefObjectSet extends Collection and adds views that rebuild arrays on each access:
 * points, A paths, B paths, combined paths, and lookups by point.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.Revit.DB;
namespace ZENTANOR.RevitBaseDll.Extends {
    /// <summary>
    /// 点的参考路径对象
    /// 这里选用引用类，而非结构，每个对象都有一个自己的内存空间，便于对某个路径单独修改
    /// </summary>
    public class XyzRefObject {
        private CurveRefObject curveRefObjectA;
        private CurveRefObject curveRefObjectB;
        private XYZ xyz;
        /// <summary>
        /// 路径信息
        /// </summary>
        public XYZ XYZ { get { return xyz; } }
        /// <summary>
        /// 交汇路径信息A
        /// </summary>
        public CurveRefObject CurveRefObjectA { get { return curveRefObjectA; } }
        /// <summary>
        /// 交汇路径信息B
        /// </summary>
        public CurveRefObject CurveRefObjectB { get { return curveRefObjectB; } }

        /// <summary>
        /// 参考点新建
        /// </summary>
        /// <param name="xyz">参考点</param>
        /// <param name="curveRefObjectA">参考点交汇路径A</param>
        /// <param name="curveRefObjectB">参考点交汇路径B</param>
        public XyzRefObject(XYZ xyz, CurveRefObject curveRefObjectA, CurveRefObject curveRefObjectB) {
            // Every argument is checked before any field is set, so a built object never holds a
            // null part.
            if(null == xyz) {
                throw new NullReferenceException();
            }
            if(curveRefObjectA == null) {
                throw new NullReferenceException();
            }
            if(curveRefObjectB == null) {
                throw new NullReferenceException();
            }
            this.xyz = xyz;
            this.curveRefObjectA = curveRefObjectA;
            this.curveRefObjectB = curveRefObjectB;
        }


        /// <summary>
        /// 判断是否与该对象相同（只利用点做判断）
        /// </summary>
        /// <param name="other">与该对象比较</param>
        /// <returns>是否相同</returns>
        public bool IsEqual(XyzRefObject other) {
            if(other == null) {
                return false;
            }
            // Paths A and B are ignored, so two objects at the same point with different paths are
            // equal.
            return XYZ.IsEqual(other.XYZ);
        }

        public override bool Equals(object obj) {
            return IsEqual(obj as XyzRefObject);
        }

        /// <summary>
        /// 返回对象的Hash码
        /// </summary>  
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override string ToString() {
            return base.ToString();
        }

        /// <summary>
        /// 判断当前XyzRefObject是否已经存在于列表XyzRefObject中
        /// </summary>  
        /// <returns>是否已经存在的标志</returns>
        public bool ExsitsInlist(List<XyzRefObject> listItems) {
            // Contains calls the overridden Equals, so a different object at the same point counts
            // as present.
            return listItems.Contains(this);
        }

        public static XYZ[] GetPoints(XyzRefObject[] xpis) {
            List<XYZ> tempList = new List<XYZ>();
            // Order follows the input array.
            foreach(XyzRefObject xpi in xpis) {
                tempList.Add(xpi.XYZ);
            }
            return tempList.ToArray();
        }
    }

    /// <summary>
    /// 点的路径集合类，实际是列表，继承Collection，便于f12查看
    /// </summary>
    public class XyzRefObjectSet : Collection<XyzRefObject> {
        public XyzRefObjectSet() {
        }
        /// <summary>
        /// 返回这些对象的所有XYZ
        /// </summary>
        public XYZ[] Points {
            // A new array is built on each access, in collection order.
            get {
                List<XYZ> xyzList = new List<XYZ>();
                foreach(XyzRefObject xyzRef in this) {
                    xyzList.Add(xyzRef.XYZ);
                }
                return xyzList.ToArray();
            }
        }

        /// <summary>
        /// 返回交汇点的所有路径集
        /// </summary>
        public CurveRefObject[] CurveRefs {
            get {
                List<CurveRefObject> originalCurve = new List<CurveRefObject>();
                foreach(XyzRefObject xyzRef in this) {
                    originalCurve.Add(xyzRef.CurveRefObjectA);
                    // B is added only when it differs from A, so a path that meets itself adds one
                    // entry. Repeats across different points are kept.
                    if(!xyzRef.CurveRefObjectA.IsEqual(xyzRef.CurveRefObjectB)) {
                        originalCurve.Add(xyzRef.CurveRefObjectB);
                    }
                }
                return originalCurve.ToArray();
            }
        }

        /// <summary>
        /// 返回交汇点的A方向路径集
        /// </summary>
        public CurveRefObject[] CurveRefAs {
            // One entry per point, in collection order, with duplicates kept.
            get {
                List<CurveRefObject> curveList = new List<CurveRefObject>();
                foreach(XyzRefObject xyzRef in this) {
                    curveList.Add(xyzRef.CurveRefObjectA);
                }
                return curveList.ToArray();
            }
        }
        /// <summary>
        /// 根据点查找匹配点
        /// </summary>
        public XyzRefObject Find(XYZ pt) {
            // The first match in insertion order wins; null when none matches.
            foreach(var p in this) {
                if(p.XYZ.IsEqual(pt)) {
                    return p;
                }
            }
            return null;
        }
        /// <summary>
        /// 查找重叠点，允许有重叠点
        /// </summary>
        public XyzRefObject[] Find(XYZ[] points) {
            List<XyzRefObject> xpiList = new List<XyzRefObject>();
            foreach(XYZ pt in points) {
                foreach(XyzRefObject xyzRef in this) {
                    // ReferenceEquals is used because Equals compares by point and would drop
                    // distinct objects sharing a location. Example: two objects at (0,0,0) and
                    // input points [(0,0,0), (0,0,0)] return both objects once each.
                    if(xyzRef.XYZ.IsEqual(pt) && !xpiList.Exists(x => ReferenceEquals(x, xyzRef))) {
                        xpiList.Add(xyzRef);
                    }
                }
            }
            return xpiList.ToArray();
        }

        /// <summary>
        /// 返回交汇点的B方向路径集
        /// </summary>
        public CurveRefObject[] CurveRefBs {
            get {
                List<CurveRefObject> curveList = new List<CurveRefObject>();
                // One entry per point, in collection order, with duplicates kept.
                foreach(XyzRefObject xyzRef in this) {
                    curveList.Add(xyzRef.CurveRefObjectB);
                }
                return curveList.ToArray();
            }
        }

        public override string ToString() {
            var sb = new StringBuilder();
            foreach(var p in this) {
                // One line per point, in collection order.
                sb.AppendLine(p.XYZ.ToString2());
            }
            return sb.ToString();
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override bool Equals(object obj) {
            // Two sets are equal only when they are the same instance.
            return base.Equals(obj);
        }

    }
}
