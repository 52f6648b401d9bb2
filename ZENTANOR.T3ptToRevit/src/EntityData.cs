using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.FrameSection;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using Zentanor.T3ptEntityData.DCPData.OfcepB_Property;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 构件数据基类：从结构文件或数据中心读出的一个构件（梁、柱、墙、板、标高、轴网……），
    /// 由各子类按类型填写并创建
    /// </summary>
    public class EntityData
    {
        protected EntityType m_TypeId;

        /// <summary>
        /// 构件类型
        /// </summary>
        public EntityType TypeId { get { return m_TypeId; } set { m_TypeId = value; } }

        /// <summary>
        /// 构件编号
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 名称（标注、曲线的图层名等）
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 所在楼层号
        /// </summary>
        public int FloorNo { get; set; }

        /// <summary>
        /// 所在楼层编号
        /// </summary>
        public int FloorID { get; set; }

        /// <summary>
        /// 所属构件的类型（标注、曲线用）
        /// </summary>
        public EntityType HostType { get; set; }

        /// <summary>
        /// 标志
        /// </summary>
        public bool Flag { get; set; }

        /// <summary>
        /// 起点
        /// </summary>
        public XYZ StartPt { get; set; }

        /// <summary>
        /// 终点
        /// </summary>
        public XYZ EndPt { get; set; }

        /// <summary>
        /// 凸度，0为直线
        /// </summary>
        public double Bulge { get; set; }

        /// <summary>
        /// 转角
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// 起点偏心
        /// </summary>
        public XYZ StartZOffSet { get; set; }

        /// <summary>
        /// 终点偏心
        /// </summary>
        public XYZ EndZOffSet { get; set; }

        /// <summary>
        /// 材料
        /// </summary>
        public string Material { get; set; }

        /// <summary>
        /// 截面
        /// </summary>
        public Section Section { get; set; }

        /// <summary>
        /// 结构类型
        /// </summary>
        public StructuralType StructType { get; set; }

        /// <summary>
        /// 创建构件；基类不创建
        /// </summary>
        public virtual Element Create(EntityData data)
        {
            return null;
        }

        /// <summary>
        /// 由文件数据填写构件数据；基类不读
        /// </summary>
        public virtual void NewData(FileBaseData data)
        {
        }

        /// <summary>
        /// 文件截面转为截面：截面类型名即截面枚举名，参数即截面值；类型名不认识时为null
        /// </summary>
        public static Section ConvertToSection(FileSectionData data)
        {
            SectionEnum type;
            if (data == null || !Enum.TryParse(data.TypeId, true, out type))
            {
                return null;
            }
            return new Section { SerialNo = data.Id.ToString(), Name = data.TypeId, TypeId = type, SectionSteel = new List<double>(data.Param) };
        }

        /// <summary>
        /// 数据中心的截面转为截面：截面形状为截面枚举名时按形状，否则按截面类型；没有对应类型时为null
        /// </summary>
        public static Section ConvertToSection(TDbSect data)
        {
            SectionEnum type;
            if (!Enum.TryParse(data.mData.mShape, out type) && !SectTypes.TryGetValue((ESectType)data.mData.mSectType, out type))
            {
                return null;
            }
            return new Section { Name = data.mData.mSectName, TypeId = type, SectionSteel = new List<double>(data.mData.Size) };
        }

        /// <summary>
        /// 数据中心截面类型对应的截面类型（SectionParametarManage.ConvertToT3PTType 的反向）
        /// </summary>
        private static readonly Dictionary<ESectType, SectionEnum> SectTypes = new Dictionary<ESectType, SectionEnum>
        {
            { ESectType.Circle, SectionEnum.圆钢 },
            { ESectType.RectPipe, SectionEnum.矩形钢管 },
            { ESectType.Angle, SectionEnum.角钢 },
            { ESectType.RollSlotted, SectionEnum.卷边槽钢 },
            { ESectType.FlatSteel, SectionEnum.扁钢 },
            { ESectType.SteelPlate, SectionEnum.中空夹层钢板 },
            { ESectType.SteelPipeRing, SectionEnum.钢管圈梁 },
            { ESectType.NormalSlotted, SectionEnum.普通槽钢 },
            { ESectType.Isteel, SectionEnum.普通工字钢 },
            { ESectType.HShaped, SectionEnum.工字钢 },
            { ESectType.TaperedIsteel, SectionEnum.变截面工字钢 },
            { ESectType.RailSteel, SectionEnum.轨梁轨梁 },
            { ESectType.CirclePipe, SectionEnum.圆管 },
            { ESectType.TShaped, SectionEnum.T型钢 },
        };
    }
}
