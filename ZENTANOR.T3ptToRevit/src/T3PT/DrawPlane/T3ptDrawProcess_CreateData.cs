/*
 * Defines plain data containers that collect drawing items for a target view. A base type carries
 * a handle and a view. A plan variant holds text and index items, and a section variant derives
 * from it. A joint variant holds geometry, dimension, leader, text and weld-table items. A
 * viewport record derives its size from two outlines. Each item-holding type reports its total
 * through the virtual GetCount.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.ApplicationServices;

using Zentanor.T3ptEntityData;
using Zentanor.T3ptEntityData.Data;
using Zentanor.T3ptEntityData.Data.Figure;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;
using Zentanor.T3ptEntityData.Data.Figure.Text;
using Zentanor.T3ptEntityData.Data.Figure.Dimension;
using Zentanor.T3ptEntityData.Data.Figure.User;
using Zentanor.T3ptEntityData.Observer;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;

using ZENTANOR.T3ptToRevit.BusinessDeal;
using ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter;

namespace ZENTANOR.T3ptToRevit.T3PT.DrawPlane
{
    public class DrawData
    {
        public int Handle { get; set; }

        public View ActiveView { get; set; }

        /// <summary>
        /// 添加的数量
        /// </summary>
        /// <returns></returns>
        public virtual int GetCount()
        {
            // The base holds no items, so a plain DrawData reports 0.
            return 0;
        }
    }

    public class PlanData:DrawData
    {
        /// <summary>
        /// The lists are created here so Count works on a fresh instance; replacing one with null
        /// through its setter makes Count throw.
        /// </summary>
        public PlanData()
        {
            TagList = new List<TDbText>();
            IndexList = new List<TDbIndex>();
        }
        public List<TDbText> TagList
        {
            get;
            set;
        }
        public List<TDbIndex> IndexList
        {
            get;
            set;
        }

        /// <summary>
        /// 添加的数量
        /// </summary>
        /// <returns></returns>
        public override int GetCount()
        {
            return this.Count;
        }

        public int Count
        {
            // Total of tags plus indexes, so 3 tags and 2 indexes give 5.
            get { return TagList.Count + IndexList.Count; }
        }
    }

    public class SectionData : PlanData
    {
        /// <summary>
        /// Box has no access modifier, so it is private and cannot be read or set outside
        /// SectionData.
        /// </summary>
        BoundingBoxXYZ Box
        {
            get;
            set;
        }
    }

    public class JointData : DrawData
    {
        
        /// <summary>
        /// All eight item lists are created up front so Count is valid immediately.
        /// </summary>
        public JointData()
        {
            ArcList = new List<TDbArc>();
            LineList = new List<TDbLine>();
            PolyLineList = new List<TDbPolyLine>();
            PolyLine3List = new List<TDbPolyLine>();

            DimList = new List<TDbAlignedDimension>();
            LeaderList = new List<TDbLeader>();
            TextList = new List<TDbText>();           

            WeldTableList = new List<TDbWeldTable2D>();
        }

        public int GroupId
        {
            get;
            set;
        }
        public List<TDbArc> ArcList
        {
            get;
            set;
        }

        public List<TDbLine> LineList
        {
            get;
            set;
        }

        public List<TDbPolyLine> PolyLineList
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the same element type as PolyLineList; the two are kept separate, and both count
        /// toward the total.
        /// </summary>
        public List<TDbPolyLine> PolyLine3List
        {
            get;
            set;
        }

        public List<TDbAlignedDimension> DimList
        {
            get;
            set;
        }

        public List<TDbLeader> LeaderList
        {
            get;
            set;
        }

        public List<TDbText> TextList
        {
            get;
            set;
        }

        public List<TDbWeldTable2D> WeldTableList
        {
            get;
            set;
        }

        public string ViewName
        {
            get;
            set;
        }

        public string ViewTypeName
        {
            get;
            set;
        }

        /// <summary>
        /// 添加的总数
        /// </summary>
        /// <returns></returns>
        public override int GetCount()
        {
            return this.Count;
        }

        public int Count
        {
            get
            {
                // Sums the counts of all eight lists.
                return ArcList.Count + LineList.Count + PolyLineList.Count + PolyLine3List.Count + DimList.Count + LeaderList.Count + TextList.Count + WeldTableList.Count;
            }
        }

    }

    public class ViewPortData
    {
        /// <summary>
        /// 视口
        /// </summary>
        public Viewport ViewPort
        {
            get;
            set;
        }

        /// <summary>
        /// 视图ID
        /// </summary>
        public ElementId ViewId
        {
            get;
            set;
        }

        public double Width
        {
            // Spans from the title outline's minimum X to the viewport box's maximum X, so a box
            // max X of 10 and a title min X of 2 give 8. Both outlines must be set before this is
            // read, or it throws.
            get { return Math.Abs(BoxOutLine.MaximumPoint.X - LabelOutline.MinimumPoint.X); }
        }

        public double Height
        {
            // Uses the same span in Y, so a box max Y of 8 and a title min Y of 1 give 7.
            get { return Math.Abs(this.BoxOutLine.MaximumPoint.Y - LabelOutline.MinimumPoint.Y); }
        }

        /// <summary>
        /// 视口框
        /// </summary>
        public Outline BoxOutLine
        {
            get;
            set;
        }

        /// <summary>
        /// 视口标题
        /// </summary>
        public Outline LabelOutline
        {
            get;
            set;
        }
    }
}
