/*
 * Wraps an element whose location is a point and exposes that point both directly and as a lazily
 * built DrivenObject tagged DrivenTypes.Point.
 */
using System;

using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 构件是以点驱动的
    /// </summary>
    public class ElementPointDriven : ElementDriven
    {
        private DrivenObject drivenObject = null;
        public  ElementPointDriven(Element element) : base(element)
        {
            // The constructor rejects any element that ElementDriven.IsPointDriven does not
            // accept, so Point and DrivenObject can assume a point location.
            if(!ElementDriven.IsPointDriven(element))
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 获取点
        /// </summary>
        public XYZ Point { get { return LocationExtend.GetPoint(this.Element.Location); } }

        public override DrivenObject DrivenObject
        {
            get 
            {
                // The DrivenObject is built once from the location at first access. Point reads
                // the location again on every call, so after the element moves the two can differ.
                if (drivenObject == null)
                {
                    drivenObject = new DrivenObject(LocationExtend.GetPoint(this.Element.Location),DrivenTypes.Point);
                } 
                return drivenObject; 
            }
        }
    }
}
