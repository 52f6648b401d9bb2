/*
 * Holds the entity data of a model curve: its location curve, joint node ids, extension direction
 * and extension length. The constructor tags the object with the model-curve entity type. NewData
 * fills the id, start point, end point and bulge from a FileElementData.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 模型曲线类的实体数据
    /// </summary>
    public class ModelCurveData : EntityData
    {
        /// <summary>
        /// The type id is set at construction, so an object has the model-curve type before NewData
        /// runs.
        /// </summary>
        public ModelCurveData()
        {
            m_TypeId = BusinessDeal.CommonClass.EntityType.MODELCURVE;
        }


        /// <summary>
        /// 定位曲线
        /// </summary>
        public CurveData LocationCurve { get; set; }
        /// <summary>
        /// 连接点id
        /// </summary>
        public string JointNodeIds { get; set; }

        /// <summary>
        /// 延伸方向
        /// </summary>
        public XYZ Vector { get; set; }

        /// <summary>
        /// 延伸长度
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// 根据实体中存储的信息创建一个runtime的类对象。
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override Element Create(EntityData data)
        {
            Element element = null;
          
            return element;
        }

        /// <summary>
        /// 用元素数据创建构件数据
        /// </summary>
        /// <param name="data"></param>
        public override void NewData(FileBaseData data)
        {
            // The as-cast gives null for any other FileBaseData, and then every field is left
            // unchanged.
            FileElementData fileElement = data as FileElementData;
            if (fileElement != null)
            {
                ID = fileElement.Id.ToString();
                // Both end points are converted from the file's point type to Revit API XYZ values
                // through XYZExtend.
                StartPt = XYZExtend.ConvertToAPI(fileElement.Data_StartPt.Point);
                EndPt = XYZExtend.ConvertToAPI(fileElement.Data_EndPt.Point);
                Bulge = fileElement.Bulge;
                ID = fileElement.Id.ToString();
                TypeId = BusinessDeal.CommonClass.EntityType.MODELCURVE;
            }
        }
    }
}
