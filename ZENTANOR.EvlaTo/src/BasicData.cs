using System;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.EvlaTo
{
    /// <summary>
    /// 构件的基本数据，梁柱墙构件上共有的数据
    /// </summary>
    [Serializable]
    public class BasicData : MarshalByRefObject
    {
        #region 成员变量
        /// <summary>
        /// 构件的ID
        /// </summary>
        private string m_DefId = "";

        /// <summary>
        /// 标准层
        /// </summary>
        private int m_StandardFloor = 0;

        /// <summary>
        /// 结构层
        /// </summary>
        private int m_StructFloor = 0;

        /// <summary>
        /// 自然层段
        /// </summary>
        private string m_FloorRange = "";

        /// <summary>
        /// 构件编号
        /// </summary>
        private string m_SerialNo = "";

        /// <summary>
        /// 构件类型
        /// </summary>
        private string m_ClassType = "";

        /// <summary>
        /// 相同构件数目
        /// </summary>
        private int m_Count = 0;

        /// <summary>
        /// 层高
        /// </summary>
        private double m_FloorHigh = 0;

        /// <summary>
        /// 本层顶标高
        /// </summary>
        private string m_Elevation = "";

        /// <summary>
        /// 图纸层
        /// </summary>
        private string m_LayerBase = "";

        /// <summary>
        /// 抗震等级
        /// </summary>
        private int m_Kzdj = 0;

        /// <summary>
        /// 混凝土等级
        /// </summary>
        private string m_ConcreteGrade = "";

        /// <summary>
        /// 保护层厚度
        /// </summary>
        private int m_ProtectThick = 0;

        /// <summary>
        /// 主筋等级
        /// </summary>
        private string m_MainRebarGrade = "";

        /// <summary>
        /// 箍筋等级
        /// </summary>
        private string m_HoopRebarGrade = "";

        /// <summary>
        /// 三维构件实体
        /// </summary>
        [NonSerialized]
        private object m_ProxyEntity = null;

        /// <summary>
        /// 对应的数据实体的智能内存指针
        /// </summary>
        [NonSerialized]
        private object m_ItemData = null;

        /// <summary>
        /// 砼体积
        /// </summary>
        private double m_ConcreteVolume = 0;

        /// <summary>
        /// 左节点
        /// </summary>
        private string m_LeftSeat = "";

        /// <summary>
        /// 右节点
        /// </summary>
        private string m_RightSeat = "";

        /// <summary>
        /// 净高
        /// </summary>
        private double m_ClearHigh = 0;

        /// <summary>
        /// 增加属性
        /// </summary>
        private int m_IsAdd = 0;

        /// <summary>
        /// 墙上连梁
        /// </summary>
        private int m_IsWKL = 0;

        #region 柱墙公用
        /// <summary>
        /// 厚度T1
        /// </summary>
        private double m_T1 = 0d;

        /// <summary>
        /// 厚度T2
        /// </summary>
        private double m_T2 = 0d;

        /// <summary>
        /// 厚度T3
        /// </summary>
        private double m_T3 = 0d;

        /// <summary>
        /// 厚度T4
        /// </summary>
        private double m_T4 = 0d;

        /// <summary>
        /// 总宽度B
        /// </summary>
        private double m_B = 0d;

        /// <summary>
        /// 总高度H
        /// </summary>
        private double m_H = 0d;
        #endregion

        /// <summary>
        /// 角部纵筋
        /// </summary>
        private string m_ConerRebar = "";

        /// <summary>
        /// B边纵筋
        /// </summary>
        private string m_BRebar = "";

        /// <summary>
        /// H边纵筋
        /// </summary>
        private string m_HRebar = "";

        /// <summary>
        /// 箍筋肢数
        /// </summary>
        private string m_HoopSection = "";

        /// <summary>
        /// 箍筋编号列表
        /// </summary>
        public string HoopRebar { get; set; }

        /// <summary>
        /// 顶部加腋标记
        /// </summary>
        private int m_IsTopCol = 0;

        /// <summary>
        /// 特殊柱标记,取值范围：标准柱、构造边缘柱、约束边缘柱
        /// </summary>
        private string m_SpecialCol = "标准柱";

        /// <summary>
        /// 下部特殊柱标记,取值范围：标准柱、构造边缘柱、约束边缘柱
        /// </summary>
        private string m_DownSpecialCol = "";

        /// <summary>
        /// 位置关系，中柱、端柱
        /// </summary>
        private string m_PositionType = "";

        /// <summary>
        /// 外包矩形最大顶点,格式为(((x1,y1),(x2,y2),...),((x1,y1),
        /// (x2,y2),...))
        /// </summary>
        private string m_ExtMaxPoint = "";

        /// <summary>
        /// 外包矩形最小顶点
        /// </summary>
        private string m_ExtMinPoint = "";

        /// <summary>
        /// 上节柱标志
        /// </summary>
        private string m_UpAZNo = "";

        /// <summary>
        /// 梁挑出墙外长B1
        /// </summary>
        private double m_CutB1 = 0;

        /// <summary>
        /// 梁挑出墙外长H1
        /// </summary>
        private double m_CutH1 = 0;

        /// <summary>
        /// 梁挑入墙内长B2
        /// </summary>
        private double m_CutB2 = 0;

        /// <summary>
        /// 梁挑入墙内长H2
        /// </summary>
        private double m_CutH2 = 0;

        /// <summary>
        /// 柱梁配筋B1
        /// </summary>
        private double m_ChangeB1 = 0;

        /// <summary>
        /// 柱梁配筋H1
        /// </summary>
        private double m_ChangeH1 = 0;

        /// <summary>
        /// 柱梁配筋B2
        /// </summary>
        private double m_ChangeB2 = 0;

        /// <summary>
        /// 柱梁配筋H2
        /// </summary>
        private double m_ChangeH2 = 0;

        /// <summary>
        /// 上层定义，仅柱和墙使用
        /// </summary>
        [NonSerialized]
        private object _upColumnData = null;

        /// <summary>
        /// 下层柱定义，仅柱和墙使用
        /// </summary>
        [NonSerialized]
        private object _downColumnData=null;
        /// <summary>
        /// 柱实际长度
        /// </summary>
        private double m_ColumnHigh = 0;

        /// <summary>
        /// 墙厚度
        /// </summary>
        private double m_WallThick = 0;
        #endregion

        #region 属性定义
        /// <summary>
        /// 构件的ID，每个构件对应唯一的一个ID
        /// </summary>
        public string DefId
        {
            get
            {
                return m_DefId;
            }
            set
            {
                m_DefId = value;
            }
        }

        /// <summary>
        /// 构件标准层的层数
        /// </summary>
        public int StandardFloor
        {
            // Storey counts have no range check here, so zero and negative values are stored as
            // given.
            get { return m_StandardFloor; }
            set { m_StandardFloor = value; }
        }

        /// <summary>
        /// 构件实际的层数
        /// </summary>
        public int StructFloor
        {
            get { return m_StructFloor; }
            set { m_StructFloor = value; }
        }

        /// <summary>
        /// 构件自然层段位置
        /// </summary>
        public string FloorRange
        {
            get { return m_FloorRange; }
            set { m_FloorRange = value; }
        }

        /// <summary>
        /// 标注构件的编号，如Z15，KZ25等
        /// </summary>
        public string SerialNo
        {
            get { return m_SerialNo; }
            set
            {
                m_SerialNo = value;
            }
        }

        /// <summary>
        /// 构件的类型定义
        /// </summary>
        public string ClassType
        {
            get { return m_ClassType; }
            set { m_ClassType = value; }
        }

        /// <summary>
        /// 组合柱中小柱数量
        /// </summary>
        public int Count
        {
            get { return m_Count; }
            set { m_Count = value; }
        }

        /// <summary>
        ///  层高 
        /// </summary>
        public double FloorHigh
        {
            get { return m_FloorHigh; }
            // Rounded to a whole number with Math.Round's default to-even rule: 2999.6 becomes
            // 3000, and 2500.5 becomes 2500.
            set { m_FloorHigh = Math.Round(value); }
        }

        /// <summary>
        /// 本层顶标高 
        /// </summary>
        public string Elevation
        {
            get { return m_Elevation; }
            set { m_Elevation = value; }
        }

        /// <summary>
        /// 图纸层次
        /// </summary>
        public string LayerBase
        {
            get { return m_LayerBase; }
            set { m_LayerBase = value; }
        }

        /// <summary>
        /// 构件的抗震等级
        /// </summary>
        public int Kzdj
        {
            get { return m_Kzdj; }
            set { m_Kzdj = value; }
        }

        /// <summary>
        /// 构件的混凝土等级
        /// </summary>
        public string ConcreteGrade
        {
            get { return m_ConcreteGrade; }
            set { m_ConcreteGrade = value; }
        }

        /// <summary>
        /// 构件的保护层厚度
        /// </summary>
        public int ProtectThick
        {
            get { return m_ProtectThick; }
            set { m_ProtectThick = value; }
        }

        /// <summary>
        /// 构件的主筋等级
        /// </summary>
        public string MainRebarGrade
        {
            get { return m_MainRebarGrade; }
            set { m_MainRebarGrade = value; }
        }

        /// <summary>
        /// 构件的箍筋等级
        /// </summary>
        public string HoopRebarGrade
        {
            get { return m_HoopRebarGrade; }
            set { m_HoopRebarGrade = value; }
        }

        /// <summary>
        /// 代理实体
        /// </summary>
        public object ProxyEntity
        {
            get
            {
                // This field is marked NonSerialized, so a deserialized copy always returns null
                // until the entity is set again.
                return m_ProxyEntity;
            }
            set
            {
                m_ProxyEntity = value;
            }
        }

        /// <summary>
        /// 对应的数据实体
        /// </summary>
        public object ItemData
        {
            get
            {
                // This field is also NonSerialized, so it is null after deserialization.
                return m_ItemData;
            }
            set
            {
                m_ItemData = value;
            }
        }

        /// <summary>
        /// 砼体积
        /// </summary>
        public double ConcreteVolume
        {
            get
            {
                return m_ConcreteVolume;
            }
            set
            {
                // Kept to three decimals, unlike the whole-number dimensions: 1.23456 is stored as
                // 1.235.
                m_ConcreteVolume = Math.Round(value, 3);
            }
        }

        /// <summary>
        /// 左节点
        /// </summary>
        public string LeftSeat
        {
            get { return m_LeftSeat; }
            set { m_LeftSeat = value; }
        }

        /// <summary>
        /// 右节点
        /// </summary>
        public string RightSeat
        {
            get { return m_RightSeat; }
            set { m_RightSeat = value; }
        }

        /// <summary>
        /// 构件的净高
        /// </summary>
        public double ClearHigh
        {
            get { return m_ClearHigh; }
            // Rounded to a whole number like FloorHigh, so 2899.5 becomes 2900 under the to-even
            // rule.
            set { m_ClearHigh = Math.Round(value); }
        }

        /// <summary>
        /// 增加属性
        /// </summary>
        public int IsAdd
        {
            get { return m_IsAdd; }
            set { m_IsAdd = value; }
        }

        /// <summary>
        /// 墙上连梁属性
        /// </summary>
        public int IsWKL
        {
            get { return m_IsWKL; }
            set { m_IsWKL = value; }
        }

        /// <summary>
        /// 厚度T1
        /// </summary>
        public double T1
        {
            get { return m_T1; }
            // T1 to T4, B and H all round to whole numbers on set. Reading back a value that was
            // just assigned may not return the exact input, for example 199.7 reads as 200.
            set { m_T1 = Math.Round(value); }
        }

        /// <summary>
        /// 厚度T2
        /// </summary>
        public double T2
        {
            get { return m_T2; }
            set { m_T2 = Math.Round(value); }
        }

        /// <summary>
        /// 厚度T3
        /// </summary>
        public double T3
        {
            get { return m_T3; }
            set { m_T3 = Math.Round(value); }
        }

        /// <summary>
        /// 厚度T4
        /// </summary>
        public double T4
        {
            get { return m_T4; }
            set { m_T4 = Math.Round(value); }
        }

        /// <summary>
        /// 总宽度B
        /// </summary>
        public double B
        {
            get { return m_B; }
            set { m_B = Math.Round(value); }
        }

        /// <summary>
        /// 总高度H
        /// </summary>
        public double H
        {
            get { return m_H; }
            set { m_H = Math.Round(value); }
        }


        /// <summary>
        /// 角部纵筋
        /// </summary>
        public string ConerRebar
        {
            get { return m_ConerRebar; }
            set { m_ConerRebar = value; }
        }

        /// <summary>
        /// B边纵筋
        /// </summary>
        public string BRebar
        {
            get { return m_BRebar; }
            set { m_BRebar = value; }

        }

        /// <summary>
        /// H边纵筋
        /// </summary>
        public string HRebar
        {
            get { return m_HRebar; }
            set { m_HRebar = value; }

        }

        /// <summary>
        /// 箍筋肢数
        /// </summary>
        public string HoopSection
        {
            get { return m_HoopSection; }
            set { m_HoopSection = value; }
        }

        /// <summary>
        /// 顶部加腋，该值为0时没有加腋，值为1时有加腋
        /// </summary>
        public int IsTopCol
        {
            get { return m_IsTopCol; }
            // Only 0 and 1 have a documented meaning. Other values are stored unchecked.
            set { m_IsTopCol = value; }
        }

        /// <summary>
        /// 特殊柱标记,取值范围：标准柱、构造边缘柱、约束边缘柱
        /// </summary>
        public string SpecialCol
        {
            get { return m_SpecialCol; }
            // This defaults to 标准柱, while DownSpecialCol defaults to an empty string. Callers
            // should not treat the two defaults as equal.
            set { m_SpecialCol = value; }
        }

        /// <summary>
        /// 特殊柱标记,下部取值范围：标准柱、构造边缘柱、约束边缘柱
        /// </summary>
        public string DownSpecialCol
        {
            get { return m_DownSpecialCol; }
            set { m_DownSpecialCol = value; }
        }

        /// <summary>
        /// 位置关系，中柱、端柱
        /// </summary>
        public string PositionType
        {
            get { return m_PositionType; }
            set { m_PositionType = value; }
        }

        /// <summary>
        /// 外包矩形最大顶点,格式为(((x1,y1),(x2,y2),...),((x1,y1),
        /// (x2,y2),...))
        /// </summary>
        public string ExtMaxPoint
        {
            get { return m_ExtMaxPoint; }
            // This string is stored as given. Nothing here parses or checks the nested point
            // format.
            set { m_ExtMaxPoint = value; }
        }

        /// <summary>
        /// 外包矩形最小顶点,格式为(((x1,y1),(x2,y2),...),((x1,y1),
        /// (x2,y2),...))
        /// </summary>
        public string ExtMinPoint
        {
            get { return m_ExtMinPoint; }
            set { m_ExtMinPoint = value; }
        }

        /// <summary>
        /// 上节柱标志
        /// </summary>
        public string UpAZNo
        {
            get { return m_UpAZNo; }
            set { m_UpAZNo = value; }
        }

        /// <summary>
        /// 梁挑出墙外长B1
        /// </summary>
        public double CutB1
        {
            get { return m_CutB1; }
            // The Cut and Change lengths round to whole numbers on set, like the other dimensions.
            set { m_CutB1 = Math.Round(value); }
        }

        /// <summary>
        /// 梁挑出墙外长H1
        /// </summary>
        public double CutH1
        {
            get { return m_CutH1; }
            set { m_CutH1 = Math.Round(value); }
        }

        /// <summary>
        /// 梁挑入墙内长B2
        /// </summary>
        public double CutB2
        {
            get { return m_CutB2; }
            set { m_CutB2 = Math.Round(value); }
        }

        /// <summary>
        /// 梁挑入墙内长H2
        /// </summary>
        public double CutH2
        {
            get { return m_CutH2; }
            set { m_CutH2 = Math.Round(value); }
        }

        /// <summary>
        /// 柱梁配筋B1
        /// </summary>
        public double ChangeB1
        {
            get { return m_ChangeB1; }
            set { m_ChangeB1 = Math.Round(value); }
        }

        /// <summary>
        /// 柱梁配筋H1
        /// </summary>
        public double ChangeH1
        {
            get { return m_ChangeH1; }
            set { m_ChangeH1 = Math.Round(value); }
        }

        /// <summary>
        /// 柱梁配筋B2
        /// </summary>
        public double ChangeB2
        {
            get { return m_ChangeB2; }
            set { m_ChangeB2 = Math.Round(value); }
        }

        /// <summary>
        /// 柱梁配筋H2
        /// </summary>
        public double ChangeH2
        {
            get { return m_ChangeH2; }
            set { m_ChangeH2 = Math.Round(value); }
        }

        /// <summary>
        /// 上层定义，仅柱和墙使用
        /// </summary>
        public object UpColumnData
        {
            // The field is NonSerialized, so the link to the upper definition is lost across
            // serialization and must be rebuilt.
            get { return this._upColumnData; }
            set { this._upColumnData = value; }
        }

        /// <summary>
        /// 下层柱定义，仅柱和墙使用
        /// </summary>
        public object DownColumnData
        {
            // The field is NonSerialized, so it is null after deserialization.
            get { return this._downColumnData; }
            set { this._downColumnData = value; }
        }
        /// <summary>
        /// 柱实际长度
        /// </summary>
        public double ColumnHigh
        {
            get { return this.m_ColumnHigh; }
            // Rounded to a whole number on set.
            set { this.m_ColumnHigh = Math.Round(value); }
        }

        /// <summary>
        /// 墙厚度
        /// </summary>
        public double WallThick
        {
            get { return this.m_WallThick; }
            set { this.m_WallThick = Math.Round(value); }
        }
        #endregion

        #region ISerializable 成员
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                    System.Runtime.Serialization.StreamingContext context)
        {
        }
        #endregion
    }
}
