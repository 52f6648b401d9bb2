using System;
using System.Collections.Generic;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.EvlaTo
{
    /// <summary>
    /// 钢筋数据
    /// </summary>
    [Serializable]
    public class RebarData : BasicData
    {
        /// <summary>
        /// 最大直径不出筋时有用
        /// </summary>
        private double m_MaxRebarDia = 0;

        /// <summary>
        /// 最大直径下出筋时有用
        /// </summary>
        private double m_DownMaxRebarDia = 0;

        /// <summary>
        /// 最大直径上出筋时有用
        /// </summary>
        private double m_UpMaxRebarDia = 0;

        /// <summary>
        /// 定制式钢筋的第一根筋的直径
        /// </summary>
        private double m_UpFirstMaxDia = 0;

        /// <summary>
        /// 定制式钢筋的第一根筋的直径
        /// </summary>
        private double m_DownFirstMaxDia = 0;

        /// <summary>
        /// 钢筋配筋率
        /// </summary>
        private double m_RebarRate = 0;

        /// <summary>
        /// 左节点吊筋
        /// </summary>
        public int LeftHang { get; set; }

        /// <summary>
        /// 右节点吊筋
        /// </summary>
        public int RightHang { get; set; }

        /// <summary>
        /// 左节点吊筋高度
        /// </summary>
        private double m_LeftHangHeight = 0;

        /// <summary>
        /// 右节点吊筋高度
        /// </summary>
        private double m_RightHangHeight = 0;

        /// <summary>
        /// 弧形跨信息
        /// </summary>
        public List<ArcStrideData> ArcStrides { get; set; }

        /// <summary>
        /// 部位，柱上节点XZ,XY等
        /// </summary>
        public string SeatRebarPosition { get; set; }

        /// <summary>
        /// 起点位置
        /// </summary>
        public string StartPosition { get; set; }

        /// <summary>
        /// 终点位置
        /// </summary>
        public string EndPosition { get; set; }

        /// <summary>
        /// 起点跨号
        /// </summary>
        public int StartStrideNo { get; set; }

        /// <summary>
        /// 终点跨号
        /// </summary>
        public int EndStrideNo { get; set; }

        /// <summary>
        /// 起点连接形式
        /// </summary>
        public int StartLinkType { get; set; }

        /// <summary>
        /// 终点连接形式
        /// </summary>
        public int EndLinkType { get; set; }
        #region 成员变量
        /// <summary>
        /// 钢筋库序号
        /// </summary>
        private string m_RebarMaterial = "普通钢筋";

        /// <summary>
        /// 宽度
        /// </summary>
        private double m_Width = 0;

        /// <summary>
        /// 高度
        /// </summary>
        private double m_Height = 0;

        /// <summary>
        /// 直径
        /// </summary>
        private double m_RebarDia = 0;

        /// <summary>
        /// 间距
        /// </summary>
        private double m_RebarSpace = 0;

        /// <summary>
        /// PerLength
        /// </summary>
        private double m_PerLength = 0;

        /// <summary>
        /// HorizontalLength
        /// </summary>
        private double m_HorizontalLength = 0;

        /// <summary>
        /// HorizontalLength
        /// </summary>
        private double m_HorizontalLength1 = 0;

        /// <summary>
        /// HorizontalLength
        /// </summary>
        private double m_HorizontalLength2 = 0;

        /// <summary>
        /// LeftVertical
        /// </summary>
        private double m_LeftVertical = 0;

        /// <summary>
        /// LeftVertical2
        /// </summary>
        private double m_LeftVertical2 = 0;

        /// <summary>
        /// RightVertical
        /// </summary>
        private double m_RightVertical = 0;

        /// <summary>
        /// RightVertical2
        /// </summary>
        private double m_RightVertical2 = 0;

        /// <summary>
        /// LeftDownBend
        /// </summary>
        private double m_LeftDownBend = 0;

        /// <summary>
        /// RightDownBend
        /// </summary>
        private double m_RightDownBend = 0;

        /// <summary>
        /// 钢筋总长
        /// </summary>
        private double m_TotalLength = 0;

        /// <summary>
        /// 钢筋总重
        /// </summary>
        private double m_TotalWeight = 0;

        /// <summary>
        /// 钢筋的归类
        /// </summary>
        [NonSerialized]
        private MemberType m_memberType;

        /// <summary>
        /// 扣减长度
        /// </summary>
        private double m_TieinLen = 0;

        /// <summary>
        /// 扣减长度时的基准值laE
        /// </summary>
        private double m_Lae = 0;
        #endregion

        #region 属性定义
        /// <summary>
        /// 最大直径不出筋时有用
        /// </summary>
        public double MaxRebarDia
        {
            get
            {
                // A zero value falls back to RebarDia and is cached in the field on first read.
                // Later changes to RebarDia do not update it unless the field is reset to 0.
                if (m_MaxRebarDia == 0) m_MaxRebarDia = m_RebarDia;
                return m_MaxRebarDia;

            }
            set
            {
                m_MaxRebarDia = Math.Round(value);
            }
        }

        /// <summary>
        /// 最大直径下出筋时有用
        /// </summary>
        public double DownMaxRebarDia
        {
            get
            {
                // A zero value falls back through MaxRebarDia, so it may end up at RebarDia. The
                // result is cached on first read.
                if (m_DownMaxRebarDia == 0) m_DownMaxRebarDia = MaxRebarDia;
                return m_DownMaxRebarDia;

            }
            set
            {
                m_DownMaxRebarDia = Math.Round(value); ;
            }
        }

        /// <summary>
        /// 最大直径上出筋时有用
        /// </summary>
        public double UpMaxRebarDia
        {
            get
            {
                // Same fallback and caching as DownMaxRebarDia.
                if (m_UpMaxRebarDia == 0) m_UpMaxRebarDia = MaxRebarDia;
                return m_UpMaxRebarDia;

            }
            set
            {
                m_UpMaxRebarDia = Math.Round(value);
            }
        }

        /// <summary>
        /// 定制式钢筋的第一根筋的直径
        /// </summary>
        public double UpFirstMaxDia
        {
            get
            {
                // A zero value falls back straight to RebarDia, not to MaxRebarDia, and is cached
                // on first read.
                if (m_UpFirstMaxDia == 0) m_UpFirstMaxDia = m_RebarDia;
                return m_UpFirstMaxDia;
            }
            set
            {
                m_UpFirstMaxDia = Math.Round(value);
            }
        }

        /// <summary>
        /// 定制式钢筋的第一根筋的直径
        /// </summary>
        public double DownFirstMaxDia
        {
            get
            {
                // Falls back to RebarDia when zero and is cached on first read.
                if (m_DownFirstMaxDia == 0) m_DownFirstMaxDia = m_RebarDia;
                return m_DownFirstMaxDia;
            }
            set
            {
                m_DownFirstMaxDia = Math.Round(value);
            }

        }

        /// <summary>
        /// 钢筋配筋率
        /// </summary>
        public double RebarRate
        {
            get { return m_RebarRate; }
            // Rounded to a whole number, so a fractional rate such as 0.8 is stored as 1.
            set { m_RebarRate = Math.Round(value); }
        }

        /// <summary>
        /// 左节点吊筋高度
        /// </summary>
        public double LeftHangHeight
        {
            get { return m_LeftHangHeight; }
            set { m_LeftHangHeight = Math.Round(value); }
        }

        /// <summary>
        /// 右节点吊筋高度
        /// </summary>
        public double RightHangHeight
        {
            get { return m_RightHangHeight; }
            set { m_RightHangHeight = Math.Round(value); }
        }
        /// <summary>
        /// 钢筋的宽度
        /// </summary>
        public double Width
        {
            get { return m_Width; }
            set { m_Width = Math.Round(value); }
        }

        /// <summary>
        /// 钢筋的高度
        /// </summary>
        public double Height
        {
            get { return m_Height; }
            set { m_Height = Math.Round(value); }
        }

        /// <summary>
        /// 顺序号
        /// </summary>
        public int RebarOrder { get; set; }

        /// <summary>
        /// 钢筋级别
        /// </summary>
        public string RebarGrade { get; set; }

        /// <summary>
        /// 参照构件号
        /// 如果钢筋的类型是箍筋，则标识箍筋参照的【肢数】
        /// </summary>
        public string RefBoard { get; set; }

        /// <summary>
        /// 钢筋材料ID
        /// </summary>
        public string RebarMaterial
        {
            get
            {
                return m_RebarMaterial;
            }
            set
            {
                m_RebarMaterial = value;
            }
        }
        /// <summary>
        /// 钢筋的直径
        /// </summary>
        public double RebarDia
        {
            get { return m_RebarDia; }
            // Rounded to a whole number on set. The lazy Max and First diameter getters copy this
            // value when their own field is 0.
            set { m_RebarDia = Math.Round(value); }
        }

        /// <summary>
        /// 钢筋的间距
        /// </summary>
        public double RebarSpace
        {
            get { return m_RebarSpace; }
            set { m_RebarSpace = Math.Round(value); }
        }

        /// <summary>
        /// 钢筋根数图片
        /// </summary>
        public System.Drawing.Image CountImage { get; set; }

        /// <summary>
        /// 钢筋的根数
        /// </summary>
        public int RebarCount { get; set; }

        /// <summary>
        /// 第一排的钢筋数量
        /// </summary>
        public int FirstRowCount { get; set; }

        /// <summary>
        /// 第二排的钢筋数量
        /// </summary>
        public int SecondRowCount { get; set; }

        /// <summary>
        /// 排数
        /// 1排
        /// 2排
        /// 3排
        /// 4排
        /// </summary>
        public int RebarLayout { get; set; }

        /// <summary>
        /// 左节点钢筋锚入长度
        /// </summary>
        public double SeatExtLenLeft { get; set; }
        /// <summary>
        /// 标注长度
        /// </summary>
        public double layLength { get; set; }
        /// <summary>
        /// 右节点钢筋锚入长度
        /// </summary>
        public double SeatExtLenRight { get; set; }

        /// <summary>
        /// 钢筋每根长
        /// </summary>
        public double PerLength
        {
            get { return m_PerLength; }
            set { m_PerLength = Math.Round(value); }
        }

        /// <summary>
        /// 箍筋在单界面的总肢数
        /// 例如箍筋为：4*4  每根箍筋中有6个肢
        /// </summary>
        public int TotalLimbCount { get; set; }


        /// <summary>
        /// 箍筋肢数
        /// 例如，当箍筋为  4*2 时，箍筋肢数为2
        /// 当箍筋为4*4 时，箍筋肢数为 4
        /// </summary>
        public int HoopLimbCount { get; set; }

        /// <summary>
        /// 所属排数
        /// 第几排钢筋
        /// </summary>
        public int BelongRowNo { get; set; }

        /// <summary>
        /// 水平长度
        /// </summary>
        public double HorizontalLength
        {
            get { return m_HorizontalLength; }
            set { m_HorizontalLength = Math.Round(value); }
        }

        /// <summary>
        /// 水平长度
        /// </summary>
        public double HorizontalLength1
        {
            get { return m_HorizontalLength1; }
            set { m_HorizontalLength1 = Math.Round(value); }
        }

        /// <summary>
        /// 水平长度
        /// </summary>
        public double HorizontalLength2
        {
            get { return m_HorizontalLength2; }
            set { m_HorizontalLength2 = Math.Round(value); }
        }

        /// <summary>
        /// 左垂直长度
        /// </summary>
        public double LeftVertical
        {
            get { return m_LeftVertical; }
            set { m_LeftVertical = Math.Round(value); }
        }

        /// <summary>
        /// 左垂直长度2
        /// </summary>
        public double LeftVertical2
        {
            get { return m_LeftVertical2; }
            set { m_LeftVertical2 = Math.Round(value); }
        }

        /// <summary>
        /// 右垂直长度
        /// </summary>
        public double RightVertical
        {
            get { return m_RightVertical; }
            set { m_RightVertical = Math.Round(value); }
        }

        /// <summary>
        /// 右垂直长度2
        /// </summary>
        public double RightVertical2
        {
            get { return m_RightVertical2; }
            set { m_RightVertical2 = Math.Round(value); }
        }

        /// <summary>
        /// 左节点弯钩长度
        /// </summary>
        public double LeftDownBend
        {
            get { return m_LeftDownBend; }
            set { m_LeftDownBend = Math.Round(value); }
        }

        /// <summary>
        /// 右节点弯钩长度
        /// </summary>
        public double RightDownBend
        {
            get { return m_RightDownBend; }
            set { m_RightDownBend = Math.Round(value); }
        }

        /// <summary>
        /// 钢筋总长度
        /// </summary>
        public double TotalLength
        {
            get { return m_TotalLength; }
            set { m_TotalLength = Math.Round(value); }
        }

        /// <summary>
        /// 钢筋总重量
        /// </summary>
        public double TotalWeight
        {
            get { return m_TotalWeight; }
            // Weight keeps two decimals, while lengths round to whole numbers: 12.345 is stored as
            // 12.34 under the to-even rule.
            set { m_TotalWeight = Math.Round(value, 2); }
        }

        /// <summary>
        /// 钢筋区域
        /// 构造、上部、中部、底部
        /// </summary>
        public string RebarDivision { get; set; }

        /// <summary>
        /// 钢筋的备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 钢筋的类型
        /// 纵筋、箍筋、吊筋
        /// </summary>
        public string RebarType { get; set; }

        /// <summary>
        /// 钢筋的形状
        /// </summary>
        public string RebarShape { get; set; }

        /// <summary>
        /// 钢筋类别
        /// </summary>
        public MemberType BelongType
        {
            get { return m_memberType; }
            // m_memberType is NonSerialized, so after deserialization this holds the enum's
            // default value. That value changes what LinkType returns.
            set { m_memberType = value; }
        }
        /// <summary>
        /// 层名定制连接方式时需要重定义
        /// </summary>
        private string m_LinkType = "";

        /// <summary>
        /// 连接方式
        /// </summary>
        public string LinkType
        {
            get
            {
                // A value assigned through the setter is returned as assigned. Otherwise LinkType
                // is recomputed on every read from BelongType and the project settings.
                if (!string.IsNullOrEmpty(m_LinkType)) return m_LinkType;
                double LimiteDia = 0;
                string type = "";
                switch (BelongType)
                {
                    case MemberType.Beam:
                        LimiteDia = ProjectDeal.BBindDia;
                        type = ProjectDeal.BLinkType;
                        break;
                    case MemberType.Column:
                        LimiteDia = ProjectDeal.CBindDia;
                        type = ProjectDeal.CLinkType;
                        break;
                    case MemberType.Structure:
                        // Structure leaves the limit at 0 and the type empty. Any positive
                        // diameter then gets an empty link type, and only a diameter of 0 gets
                        // 绑扎搭接.
                        break;
                    case MemberType.Wall:
                        LimiteDia = ProjectDeal.WBindDia;
                        type = ProjectDeal.WLinkType;
                        break;
                }
                // The comparison is strictly greater. A bar whose diameter equals the limit uses
                // 绑扎搭接: with a limit of 22, a bar of 22 is lapped and a bar of 25 takes the
                // configured type.
                string result;
                if (RebarDia > LimiteDia)
                {
                    result = type;
                }
                else
                {
                    result = "绑扎搭接";
                }
                return result;
            }
            set
            {
                // A non-empty stored value is returned by the getter above.
                m_LinkType = value;
            }
        }


        /// <summary>
        /// 扣减长度
        /// </summary>
        public double SubtractLen { get; set; }

        /// <summary>
        /// 扣减范围长度
        /// </summary>
        public double TieinLen
        {
            get { return m_TieinLen; }
            set { m_TieinLen = Math.Round(value); }
        }

        /// <summary>
        /// 扣减根数
        /// </summary>
        public int TieinCount { get; set; }

        /// <summary>
        /// 扣减时的基准laE值
        ///  按照相应混凝土标号查设计规范表取得
        /// </summary>
        public double Lae
        {
            get { return m_Lae; }
            // Rounded to a whole number on set.
            set { m_Lae = Math.Round(value); }
        }

        /// <summary>
        /// 钢筋形态描述数据
        /// </summary>
        public RebarStringData RebarString { get; set; }
        #endregion

        /// <summary>
        /// 配筋功能
        /// </summary>
        public ZentanorRebarFunType RebarFunction { get; set; }

        /// <summary>
        /// 配筋功能定位
        /// </summary>
        public ZentanorRebarPosType RebarPostion { get; set; }

        /// <summary>
        ///     配筋截面
        ///     0：普通截面
        ///     1：加腋加筋截面
        /// </summary>
        public int RebarSection { get; set; }

        /// <summary>
        ///     箍筋外箍间距mm
        /// </summary>
        public double HoopRebarSpace { get; set; }

        /// <summary>
        ///     箍筋外箍间距加密 mm
        /// </summary>
        public double HoopRebarSpaceJm { get; set; }


        /// <summary>
        ///     不加密区长度mm
        /// </summary>
        public double HoopRebarArea { get; set; }

        /// <summary>
        ///     加密区长度上mm
        /// </summary>
        public double HoopRebarAreaJmUp { get; set; }

        /// <summary>
        ///      加密区长度下mm
        /// </summary>
        public double HoopRebarAreaJmDown { get; set; }

        /// <summary>
        ///      箍筋全长总根数
        /// </summary>
        public int HoopRebarCount { get; set; }

        /// <summary>
        ///  单根箍筋根数（等于接触时值为1）
        /// </summary>
        public int HoopBaseCount { get; set; }

        /// <summary>
        ///  加密段上侧箍筋数量
        /// </summary>
        public int HoopRebarCountJmUp { get; set; }

        /// <summary>
        ///  加密段下侧箍筋数量
        /// </summary>
        public int HoopRebarCountJmDown { get; set; }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public RebarData Clone()
        {
            // MemberwiseClone makes a shallow copy. ArcStrides, RebarString, CountImage and the
            // base-class ProxyEntity, ItemData and column links remain shared with the source
            // object, so editing the list or the string data through the clone also changes the
            // source.
            return this.MemberwiseClone() as RebarData;
        }
    }
}
