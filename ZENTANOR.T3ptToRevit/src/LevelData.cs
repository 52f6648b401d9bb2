/*
 * Carries one floor's id, name and storey height from file floor data and can create a Revit level
 * at Elevation through the document creator.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;


namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 标高基类
    /// </summary>
    public class LevelData:EntityData
    {

        public LevelData() {
            m_TypeId = EntityType.LEVEL;
        }
        #region 属性
        /// <summary>
        /// 标高值
        /// </summary>
        public double Elevation { get; set; }
        public Level Create()
        {
           // Uses only Elevation; NewData does not set it, so it must be assigned before this
           // call.
           return ExternalDataWrapper.Current.DocCreater.NewLevel(Elevation);
        }
        /// <summary>
        /// 层高
        /// </summary>
        public double Height { get; set; }
        /// <summary>
        /// 标高高度
        /// </summary>
        public double FloorHeight { get; set; }
        /// <summary>
        /// 标高名称
        /// </summary>
        public string Name { get; set; }
        #endregion

        public override Element Create(EntityData data)
        {
            LevelData level = data as LevelData;
            if (level != null)
            {
                "创建标高".Show();
                
            }
            return null;
        }
        public override void NewData(FileBaseData data)
        {
            // Input that is not FileFloorData leaves every field unchanged; FloorHeight is not
            // filled here either.
            FileFloorData entity = data as FileFloorData;
            if (entity != null)
            {
                this.ID = entity.Id.ToString();
                this.Height = entity.Height;
                this.Name = entity.Name;
                this.TypeId = EntityType.LEVEL;
            }
        }
    }
}
