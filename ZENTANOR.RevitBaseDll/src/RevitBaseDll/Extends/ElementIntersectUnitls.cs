using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 按选框（平面）取构件：定位为点的构件取点在框内的，定位为线的构件取线与框相交的
    /// </summary>
    public class ElementIntersectUnitls
    {
        private ExternalDataWrapper wrapper;

        public ElementIntersectUnitls(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary> 与选框相交的轴网 </summary>
        public Grid[] GetGrids(PickedBox pickedBox)
        {
            return GetElementsT(pickedBox, wrapper.Doc.GetGrids().ToArray());
        }

        /// <summary> 与选框相交的参照平面 </summary>
        public ReferencePlane[] GetRefPlanes(PickedBox pickedBox)
        {
            return GetElementsT(pickedBox, wrapper.Doc.FilterElements<ReferencePlane>().ToArray());
        }

        /// <summary> 位于选框内的结构柱 </summary>
        public FamilyInstance[] GetStructColumns(PickedBox pickedBox)
        {
            return GetFamilyInstances(pickedBox, wrapper.Doc.GetStructColumn().ToArray());
        }

        /// <summary> 位于选框内或与其相交的族实例 </summary>
        public FamilyInstance[] GetFamilyInstances(PickedBox pickedBox, FamilyInstance[] instances)
        {
            return GetElementsT(pickedBox, instances);
        }

        /// <summary> 位于选框内或与其相交的构件 </summary>
        public T[] GetElementsT<T>(PickedBox pickedBox, T[] elements) where T : Element
        {
            List<T> results = new List<T>();
            foreach (T element in elements)
            {
                Curve curve = element is Grid ? (element as Grid).Curve
                    : element is ReferencePlane ? Line.CreateBound((element as ReferencePlane).BubbleEnd, (element as ReferencePlane).FreeEnd)
                    : element.Location is LocationCurve ? (element.Location as LocationCurve).Curve : null;
                LocationPoint locationPoint = element.Location as LocationPoint;
                if ((curve != null && pickedBox.IsIntersectCurve(curve))
                    || (curve == null && locationPoint != null && pickedBox.Contains(locationPoint.Point)))
                {
                    results.Add(element);
                }
            }
            return results.ToArray();
        }
    }
}
