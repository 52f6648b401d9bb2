using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 文字基类
    /// </summary>
    public class NoteData:EntityData
    {
        /// <summary>
        /// Sets the entity type id so that note records are told apart from other EntityData.
        /// </summary>
        public NoteData() {
            m_TypeId = ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass.EntityType.NOTE;
        }
        /// <summary>
        /// 旋转角度
        /// </summary>
        public double Rotation { get; set; }
        /// <summary>
        /// 高宽比
        /// </summary>
        public double Ratio { get; set; }
        /// <summary>
        /// 文字比例
        /// </summary>
        public double Scale { get; set; }
        /// <summary>
        /// 线宽
        /// </summary>
        public double LineWidth { get; set; }
        /// <summary>
        /// 原点坐标
        /// </summary>
        public XYZ Origon { get; set; }
        /// <summary>
        /// 文字内容
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 水平放置枚举
        /// </summary>
        public FrameSection.HorizonModeEnum HorizonMode { get; set; }
        /// <summary>
        /// These are plain integers copied from the source data. Nothing in this class reads them.
        /// </summary>
        public int BeamNo{ get;set;}
        public int BeamStrideNo{ get;set;}
        public int NoteType { get; set; }
    }
}
