/*
 * Abstract base for one stair run that keeps the run's base elevation and, through
 * TransformedStairs, a transform into global coordinates. Subclasses create the Revit run element
 * in CreateStairsRun and supply its path curves, end points and width. The elevation and height
 * properties read the stored Revit run in m_stairsRun. They throw NotSupportedException until a
 * subclass has assigned that field.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ArchitectureStairs = Autodesk.Revit.DB.Architecture.Stairs;
using ArchitectureStairsRun = Autodesk.Revit.DB.Architecture.StairsRun;
using ArchitectureStairsLanding = Autodesk.Revit.DB.Architecture.StairsLanding;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.Stairies.Service
{
    public abstract class BaseStairsRun : TransformedStairs, IStairsRun
    {
        protected double m_BaseElevation;//底部高度

        protected ArchitectureStairsRun m_stairsRun;

        public abstract ArchitectureStairsRun CreateStairsRun(Document document, ElementId stairsId);

       public  abstract double Width { set; get; }

        public abstract IList<Curve> GetStairsPath();
        public abstract Curve GetFirstCurve();
        public abstract Curve GetLastCurve();

        public abstract XYZ GetRunEndPoint();

        public abstract XYZ GetRunEndPointOther();

        public BaseStairsRun(double baseElevation)
        {
            m_BaseElevation = baseElevation;
        }
      
        public BaseStairsRun(double baseElevation , Transform transform):base(transform)
        {
            m_BaseElevation = baseElevation;//楼梯段，距离标高的距离
        }

        /// <summary>
        /// Guard called by every getter below that reads m_stairsRun, so a run that has not been
        /// created fails at once.
        /// </summary>
        protected void AssertRun()
        {
            if (m_stairsRun == null)
            {
                throw new NotSupportedException();
            }
        }

        #region Public Methods.

        /// <summary>
        /// 楼梯段
        /// </summary>
        public virtual ArchitectureStairsRun StairsRun
        {
            get { return m_stairsRun; }
        }

        /// <summary>
        /// 底部高度
        /// </summary>
        public virtual double BaseElevation
        {
            get { return m_BaseElevation; }
        }

        /// <summary>
        /// 顶部高度
        /// </summary>
        public virtual double TopElevation
        {
            get
            {
                AssertRun();
                // Absolute top is the stored base plus the Revit run's height, e.g. base 3000 and
                // height 1500 give 4500.
                return BaseElevation + Height;
            }
        }

        /// <summary>
        /// 楼梯段高度
        /// </summary>
        public virtual double Height
        {
            get
            {
                AssertRun();
                return m_stairsRun.Height;
            }
        }

        /// <summary>
        /// Taken straight from the Revit run element, which measures it from the base of its
        /// stairs, unlike BaseElevation above, which is the value given to the constructor.
        /// </summary>
        public virtual double RelativeBaseElevation
        {
            get
            {
                AssertRun();
                return m_stairsRun.BaseElevation;
            }
        }

        /// <summary>
        /// Like RelativeBaseElevation, this is the Revit run's own value, not BaseElevation plus
        /// Height.
        /// </summary>
        public virtual double RelativeTopElevation
        {
            get
            {
                AssertRun();
                return m_stairsRun.TopElevation;
            }
        }

        #endregion
    }

}
