/*
 * Builds selection rules as a chain of filters. Each link tests an element with IsAllowElement
 * and, when it rejects the element, hands it to its successor, so an element is accepted as soon
 * as any link accepts it. The concrete filters test either the element's type (wall, floor,
 * structural column or beam) or its category id against a fixed value. ContinueFilterFirst rejects
 * everything and serves as an empty head to which the other filters are appended.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitText.Text
{
    #region 选择过滤器的链式处理

    public abstract class ContinueFilter
    {
        //下一级处理的对象
        protected ContinueFilter Successor;

        /// <summary>
        /// 是否通过过滤的条件
        /// </summary>
        /// <param name="elem">构件</param>
        /// <returns>通过为true,不通过为false</returns>
        public abstract bool IsAllowElement(Element elem);

        /// <summary>
        /// 设置下一个处理的对象
        /// </summary>
        /// <param name="successor"></param>
        public void SetSuccessor(ContinueFilter successor)
        {
            // Appends at the end of the chain, because a link that already has a successor
            // forwards the call. Calling this on the head with A and then B therefore builds head,
            // A, B in call order.
            if (this.Successor == null)
            {
                this.Successor = successor;
            }
            else
            {
                this.Successor.SetSuccessor(successor);
            }
        }

        /// <summary>
        /// 对传入的元素进行处理
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public bool ProcessRequest(Element elem)
        {
            // Walks the chain until a link accepts. If every link rejects, or there is no
            // successor, the result is false.
            bool allow = this.IsAllowElement(elem);
            if (!allow)
            {
                // 继续找下一级处理对象
                if (this.Successor != null)
                {
                    allow = this.Successor.ProcessRequest(elem);
                }
            }
            return allow;
        }
    }

    #region 首个选择项为空
    public class ContinueFilterFirst : ContinueFilter
    {
        public override bool IsAllowElement(Element elem)
        {
            // Because it rejects everything, this link passes every element on, so a chain headed
            // by it accepts exactly what the appended filters accept.
            return false;
        }
    }
    #endregion

    #region 墙类型标记选择
    public class ContinueFilterWall : ContinueFilter
    {
        public override bool IsAllowElement(Element elem)
        {
            return (elem is Wall);
        }
    }

    public class ContinueFilterWallTag : ContinueFilter
    {
        public override bool IsAllowElement(Element elem)
        {
            // Matches by the category's integer id alone, not by the element's type; the other tag
            // filters work the same way.
            return elem.Category.Id.IntegerValue == -2005011;
        }
    }
    #endregion

    #region 板类型标记
    public class ContinueFilterFloor : ContinueFilter
    {
        public override bool IsAllowElement(Element elem)
        {
            return (elem is Floor);
        }
    }

    public class ContinueFilterFloorTag : ContinueFilter
    {
        public override bool IsAllowElement(Element elem)
        {
            return elem.Category.Id.IntegerValue == -2005026;
        }
    }
    #endregion

    #region 柱类型标记
    public class ContinueFilterStColumn : ContinueFilter
    {
        public override bool IsAllowElement(Element elem)
        {
            // The FamilyInstance check comes first because IsStColumn is called on the cast
            // result; IsBeam below is guarded in the same way.
            return ((elem is FamilyInstance) && ((elem as FamilyInstance).IsStColumn()));
        }
    }

    public class ContinueFilterStColumnTag : ContinueFilter
    {
        public override bool IsAllowElement(Element elem)
        {
            return elem.Category.Id.IntegerValue == -2005018;
        }
    }
    #endregion

    #region 梁类型标记
    public class ContinueFilterBeam : ContinueFilter
    {
        public override bool IsAllowElement(Element elem)
        {
            return ((elem is FamilyInstance) && ((elem as FamilyInstance).IsBeam()));
        }
    }

    public class ContinueFilterBeamTag : ContinueFilter
    {
        public override bool IsAllowElement(Element elem)
        {
            return elem.Category.Id.IntegerValue == -2005015;
        }
    }
    #endregion
    #endregion
}
