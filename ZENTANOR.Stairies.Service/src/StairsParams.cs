/*
 * Wraps one Revit stairs element and exposes its built-in parameters as typed properties. Every
 * getter reads the element's current value and every setter writes straight back through the
 * extension helpers, so nothing is cached beyond the element reference. Because setters change the
 * model, they must run inside an open Revit transaction.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service
{
    public class StairsParams
    {
        private Autodesk.Revit.DB.Architecture.Stairs m_Stairs;


        /// <summary>
        /// The stairs reference is stored unchecked, and every property dereferences it, so it must
        /// not be null.
        /// </summary>
        public StairsParams(Autodesk.Revit.DB.Architecture.Stairs stairs)
        {
            m_Stairs = stairs;
        }

        /// <summary>
        /// 楼梯类型
        /// </summary>
        public StairsType StairsType 
        {
            get 
            {
                // Resolves the type through the element's own document. The as-cast yields null if
                // the type id does not name a StairsType.
                return m_Stairs.Document.GetElement(m_Stairs.GetTypeId()) as Autodesk.Revit.DB.Architecture.StairsType;
            }
            set
            {
                // A null value is ignored, leaving the current type in place.
                if (value != null)
                {
                    m_Stairs.ChangeTypeId(value.Id);
                }
            }
        }

        /// <summary>
        /// 底部范围-底部标高
        /// </summary>
        public ElementId BaseLevel 
        {
            get { return m_Stairs.GetParameterElementId(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM); }

            // Level parameters are exchanged as the level's ElementId, not as a Level object.
            set { m_Stairs.SetParameter(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM, value); }
        }
        /// <summary>
        /// 底部范围-底部偏移
        /// </summary>
        public double BaseOffset
        {
            get
            {
                // The offset is measured from the level held in BaseLevel; TopOffset works the
                // same way against TopLevelR.
                return m_Stairs.GetParameterDouble(BuiltInParameter.STAIRS_BASE_OFFSET);
            }
            set { m_Stairs.SetParameter(BuiltInParameter.STAIRS_BASE_OFFSET, value); }
        }
        /// <summary>
        /// 顶部范围-顶部标高
        /// </summary>
        public ElementId TopLevelR
        {
            // This is the top-end counterpart of BaseLevel, read and written in the same way.
            get { return m_Stairs.GetParameterElementId(BuiltInParameter.STAIRS_TOP_LEVEL_PARAM); }
            set { m_Stairs.SetParameter(BuiltInParameter.STAIRS_TOP_LEVEL_PARAM, value); }
        }
        /// <summary>
        /// 顶部范围-顶部偏移
        /// </summary>
        public double TopOffset
        {
            get
            {
                return m_Stairs.GetParameterDouble(BuiltInParameter.STAIRS_TOP_OFFSET);
            }
            set { m_Stairs.SetParameter(BuiltInParameter.STAIRS_TOP_OFFSET, value); }
        }
        /// <summary>
        /// 多层顶部标高
        /// </summary>
        public ElementId MultistoryTopLevel
        {
            get
            {
                // The level is exchanged as an ElementId, as for BaseLevel and TopLevelR.
                return m_Stairs.GetParameterElementId(BuiltInParameter.STAIRS_MULTISTORY_TOP_LEVEL_PARAM);
            }
            set { m_Stairs.SetParameter(BuiltInParameter.STAIRS_MULTISTORY_TOP_LEVEL_PARAM, value); }
        }
        /// <summary>
        /// 踏面-实际踏板深度
        /// </summary>
        public double ActualTreadDepth
        {
            get
            {
                return m_Stairs.GetParameterDouble(BuiltInParameter.STAIRS_ACTUAL_TREAD_DEPTH);
            }
            set { m_Stairs.SetParameter(BuiltInParameter.STAIRS_ACTUAL_TREAD_DEPTH, value); }
        }
        /// <summary>
        /// 踏面-实际踢面高度
        /// </summary>
        public double ActualRiserHeight
        {
            get
            {
                return m_Stairs.GetParameterDouble(BuiltInParameter.STAIRS_ACTUAL_RISER_HEIGHT);
            }
            set { m_Stairs.SetParameter(BuiltInParameter.STAIRS_ACTUAL_RISER_HEIGHT, value); }
        }
        /// <summary>
        /// 踏面-实际踢面数
        /// </summary>
        public int ActualNumRisers
        {
            get
            {
                // Counts are read with GetParameterInteger and written with the integer
                // SetParameter overload rather than as doubles.
                return m_Stairs.GetParameterInteger(BuiltInParameter.STAIRS_ACTUAL_NUM_RISERS);
            }
            set { m_Stairs.SetParameter(BuiltInParameter.STAIRS_ACTUAL_NUM_RISERS, value); }
        }
        /// <summary>
        /// 楼梯高度
        /// </summary>
        public double StairsHeight
        {
            get
            {
                return m_Stairs.GetParameterDouble(BuiltInParameter.STAIRS_STAIRS_HEIGHT);
            }
            set { m_Stairs.SetParameter(BuiltInParameter.STAIRS_STAIRS_HEIGHT, value); }
        }
        /// <summary>
        /// 踏面-所需踢面数 = NumberOfRisers-1
        /// </summary>
        public int DesiredNumberOfRisers
        {
            get
            {
                return m_Stairs.GetParameterInteger(BuiltInParameter.STAIRS_DESIRED_NUMBER_OF_RISERS);
            }
            set { m_Stairs.SetParameter(BuiltInParameter.STAIRS_DESIRED_NUMBER_OF_RISERS, value); }
        }
        /// <summary>
        /// 踢面起始编号
        /// </summary>
        public int TriserNumberBaseIndex
        {
            get
            {
                return m_Stairs.GetParameterInteger(BuiltInParameter.STAIRS_TRISER_NUMBER_BASE_INDEX);
            }
            set { m_Stairs.SetParameter(BuiltInParameter.STAIRS_TRISER_NUMBER_BASE_INDEX, value); }
        }

    }
}
