/*
 * Filters grid picks and chains them so that the selected grids form a connected path.
 * AllowElement accepts a grid only if it is not yet selected and, after the first pick, crosses
 * the last added curve exactly once and no other collected curve. AddSelectedGrid records each
 * accepted pick. It trims the previous last curve to end at the new intersection and the new curve
 * to start there, so Curves holds the trimmed chain and m_EndCurve its last segment. The first
 * pick also fixes GridType and GridName.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using System.Windows.Forms;

namespace ZENTANOR.RevitGrid.Manages
{
    /// <summary>
    /// 轴网拾取过滤器
    /// </summary>
    public class GridCombineFilter : ISelectionFilter
    {
        private List<Element> m_Selected = new List<Element>();
        /// <summary>
        /// The last curve added; it stays null until the first pick, which turns off the
        /// connectivity check for that pick.
        /// </summary>
        private Curve m_EndCurve = null;
        private List<Curve> m_SelectedCurves = new List<Curve>();
        private ExternalDataWrapper m_Wrapper = null;

        private GridCombineFilter() { }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="wrapper">通用环境变量</param>
        public GridCombineFilter(ExternalDataWrapper wrapper)
        {
            m_Wrapper = wrapper;
        }

        #region ISelectionFilter 成员

        //是否可以选择
        public bool AllowElement(Element elem)
        {

            bool isChoose = ( elem is Grid ) && !IsSelected( elem );
            if( isChoose && null != m_EndCurve )//连接性验证
            {
                Grid curve = elem as Grid;//待选择曲线
                Curve ccc = curve.Curve;
                // count starts as the number of crossings with the last curve. Exactly one
                // crossing drops it to zero via the decrement, and then the crossings with every
                // collected curve are added. The last curve is among them, so a grid touching only
                // that curve totals 1. A grid that also crosses an earlier curve totals 2 and is
                // refused.
                int count = ccc.GetIntersections( m_EndCurve ).Count;//相交判断
                if( 1 == count-- )
                {
                    foreach( Curve aaa in m_SelectedCurves )
                    {
                        count += ccc.GetIntersections( aaa ).Count;
                    }
                }
                else
                {
                    count = 0;
                }
                isChoose = ( 1 == count );
            }
            return isChoose;
        }

        public bool AllowReference( Reference reference, XYZ position )
        {
            return true;
        }

        //是否其中是否包含
        bool IsSelected( Element elem )
        {
            bool result = false;
            foreach( Element ppp in m_Selected )
            {
                // Compares elements by integer id, not by object reference.
                if( ppp.Id.IntegerValue == elem.Id.IntegerValue )
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 拾取到的轴网
        /// </summary>
        public List<Element> SelectedGrids
        {
            get { return m_Selected; }
        }

        /// <summary>
        /// 曲线
        /// </summary>
        public List<Curve> Curves
        {
            get { return m_SelectedCurves; }
        }

        /// <summary>
        /// 转换后的轴类型
        /// </summary>
        public GridType GridType { get; private set; }

        /// <summary>
        /// 转换后的轴名称
        /// </summary>
        public string GridName { get; private set; }

        /// <summary>
        /// 添加轴
        /// </summary>
        /// <param name="gridReference">轴引用</param>
        /// <returns>是否添加成功</returns>
        public bool AddSelectedGrid( Reference gridReference )
        {
            if( gridReference == null )
            {
                return false;
            }
            XYZ globalPoint = gridReference.GlobalPoint;
            Grid currentGrid = m_Wrapper.Doc.GetElement( gridReference ) as Grid;
            m_Selected.Add( currentGrid );
            Curve gridCurve = currentGrid.Curve;

            if( null == m_EndCurve )
            {
                // The first grid fixes the type and name of the combined result.
                GridType = currentGrid.GridType;
                GridName = currentGrid.Name;
            }
            else
            {
                XYZ sp = m_EndCurve.StartPoint();
                XYZ ep = m_EndCurve.EndPoint();
                // With one grid collected, it is flipped when the click is nearer its start. After
                // trimming, the kept part then runs from its end farther from the click to the
                // intersection.
                if( 1 == m_SelectedCurves.Count )
                {  //只有一个做首对齐或尾对齐
                    if( sp.DistanceTo( globalPoint ) < ep.DistanceTo( globalPoint ) )
                    {
                        m_EndCurve = m_EndCurve.Reverse();
                    }
                }
                IList<XYZ> pts = gridCurve.GetIntersections( m_EndCurve );
                // Only the first intersection is used.
                XYZ intersectPoint = pts [ 0 ];
                m_SelectedCurves [ m_SelectedCurves.Count - 1 ] = m_EndCurve.NewEndPoint( intersectPoint );

                // The line is built from sp and ep as read before any reversal.
                Curve unboundCurve = PubMethodR.CreateUnbound( sp, ( ep - sp ).Normalize() );

                XYZ ept_1 = unboundCurve.Project( gridCurve.EndPoint() ).XYZPoint - gridCurve.EndPoint();
                XYZ gptz_2 = unboundCurve.Project( globalPoint ).XYZPoint - globalPoint;

                // Checks whether the new grid's end point and the click lie on the same side of
                // the previous curve's line. If they do not, the new curve is reversed, so after
                // its start moves to the intersection it runs toward the clicked side.
                bool dirValid = ept_1.NewZ().Normalize().IsAlmostEqualTo( gptz_2.NewZ().Normalize() );
                if( !dirValid )
                {
                    gridCurve = gridCurve.Reverse();
                }
                gridCurve = gridCurve.NewStartPoint( intersectPoint );
            }

            m_SelectedCurves.Add( gridCurve );
            m_EndCurve = gridCurve;
            return true;
        }

    }
}
