using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 构件的驱动方式（点驱动或线驱动），子类给出驱动对象
    /// </summary>
    public abstract class ElementDriven
    {
        protected ElementDriven(Element element)
        {
            Element = element;
        }

        /// <summary>
        /// 构件
        /// </summary>
        public Element Element { get; private set; }

        /// <summary>
        /// 驱动对象
        /// </summary>
        public abstract DrivenObject DrivenObject { get; }

        /// <summary>
        /// 构件是否以点驱动（定位是点）
        /// </summary>
        public static bool IsPointDriven(Element element)
        {
            return element != null && element.Location is LocationPoint;
        }
    }
}
