using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.RevitBaseDll
{
	/// <summary>
	/// 参数组名字,数字为程序返回值
	/// </summary>
	public enum ParameterGroupNames
	{
        /// <summary>
		/// 口缝管件
		/// </summary>
		PG_SEGMENTS_FITTINGS = -5000205,
		/// <summary>
		/// 连续转栏终端顶延伸
		/// </summary>
        PG_CONTINUOUSRAIL_END_TOP_EXTENSION = -5000204,
		/// <summary>
		/// 连续转栏始端底延伸
		/// </summary>
        PG_CONTINUOUSRAIL_BEGIN_BOTTOM_EXTENSION = -5000203,
		/// <summary>
		/// 楼梯式螺旋楼梯
		/// </summary>
        PG_STAIRS_WINDERS = -5000202,
		/// <summary>
		/// 梯边梁支撑
		/// </summary>
        PG_STAIRS_SUPPORTS = -5000201,
		/// <summary>
		/// 开放式楼梯连接
		/// </summary>
        PG_STAIRS_OPEN_END_CONNECTION = -5000200,
        /// <summary>
        /// 扶栏
        /// </summary>
        PG_RAILING_SYSTEM_SECONDARY_FAMILY_HANDRAILS = -5000199,
        /// <summary>
        /// 终端
        /// </summary>
        PG_TERMINTATION = -5000198,
		/// <summary>
		/// 踏板/踢面
		/// </summary>
        PG_STAIRS_TREADS_RISERS = -5000197,
		/// <summary>
		/// 计算设置
		/// </summary>
        PG_STAIRS_CALCULATOR_RULES = -5000196,
		/// <summary>
		/// 拆分轮廓尺寸标注
		/// </summary>
        PG_SPLIT_PROFILE_DIMENSIONS = -5000195,
		/// <summary>
		/// 长度
		/// </summary>
		[CnText("长度")]
        PG_LENGTH = -5000194,
		/// <summary>
		/// 节点
		/// </summary>
        PG_NODES = -5000193,
		/// <summary>
		/// 分析图元属性
		/// </summary>
        PG_ANALYTICAL_PROPERTIES = -5000192,
		/// <summary>
		/// 分析图元对齐
		/// </summary>
        PG_ANALYTICAL_ALIGNMENT = -5000191,
		/// <summary>
		/// 系统族类型升降
		/// </summary>
        PG_SYSTEMTYPE_RISEDROP = -5000190,
		/// <summary>
		/// 衬里
		/// </summary>
        PG_LINING = -5000189,
		/// <summary>
		/// 绝热层
		/// </summary>
        PG_INSULATION = -5000188,
		/// <summary>
		/// 总体图例
		/// </summary>
        PG_OVERALL_LEGEND = -5000187,
		/// <summary>
		/// 可见性
		/// </summary>
		[CnText("可见性")]
        PG_VISIBILITY = -5000186,
		/// <summary>
		/// 支撑
		/// </summary>
        PG_SUPPORT = -5000185,
        /// <summary>
        /// 垂直网格
        /// </summary>
        PG_RAILING_SYSTEM_SEGMENT_V_GRID = -5000184,
        /// <summary>
        /// 水平网格
        /// </summary>
        PG_RAILING_SYSTEM_SEGMENT_U_GRID = -5000183,
        /// <summary>
        /// 嵌板
        /// </summary>
        PG_RAILING_SYSTEM_SEGMENT_POSTS = -5000182,
        /// <summary>
        /// 栏杆嵌板图样剩余部分
        /// </summary>
        PG_RAILING_SYSTEM_SEGMENT_PATTERN_REMAINDER = -5000181,
		/// <summary>
		/// 栏杆嵌板图样重复部分
		/// </summary>
        PG_RAILING_SYSTEM_SEGMENT_PATTERN_REPEAT = -5000180,
		
		/// <summary>
		/// 栏杆嵌板图样
		/// </summary>
        PG_RAILING_SYSTEM_FAMILY_SEGMENT_PATTERN = -5000179,
		/// <summary>
		/// 扶栏
		/// </summary>
        PG_RAILING_SYSTEM_FAMILY_HANDRAILS = -5000178,
		/// <summary>
		/// 顶部扶栏
		/// </summary>
        PG_RAILING_SYSTEM_FAMILY_TOP_RAIL = -5000177,
		/// <summary>
		/// 用于建筑服务的概念能量数据
		/// </summary>
        PG_CONCEPTUAL_ENERGY_DATA_BUILDING_SERVICES = -5000176,
		/// <summary>
		/// 数据
		/// </summary>
		[CnText("数据")]
        PG_DATA = -5000175,
		/// <summary>
		/// 电气 - 线路
		/// </summary>
		[CnText("电气 - 线路")]
        PG_ELECTRICAL_CIRCUITING = -5000174,
		/// <summary>
		/// 常规
		/// </summary>
		[CnText("常规")]
        PG_GENERAL= -5000173,
        /// <summary>
        /// Groups without a CnText attribute have no Chinese text attached here, so any code that
        /// reads CnText gets nothing for them.
        /// </summary>
        PG_FLEXIBLE = -5000172,
        PG_ENERGY_ANALYSIS_CONCEPTUAL_MODEL = -5000171,
        PG_ENERGY_ANALYSIS_DETAILED_MODEL = -5000170,
        PG_ENERGY_ANALYSIS_DETAILED_AND_CONCEPTUAL_MODELS = -5000169,
        PG_FITTING = -5000168,
        PG_CONCEPTUAL_ENERGY_DATA = -5000167,
        PG_AREA = -5000166,
		/// <summary>
		/// 模型属性
		/// </summary>
		[CnText("模型属性")]
        PG_ADSK_MODEL_PROPERTIES = -5000165,
		/// <summary>
		/// 图样网格
		/// </summary>
		PG_PATTERN_GRID_V = -5000164,
		/// <summary>
		/// 图样网格
		/// </summary>
		PG_PATTERN_GRID_U = -5000163,
     
        /// <summary>
        /// 其他
        /// </summary>
        [CnText("其他")]
        INVALID = -1,

		/// <summary>
		/// 显示
		/// </summary>
		PG_DISPLAY = -5000162,
		/// <summary>
		/// The numbers follow the Revit BuiltInParameterGroup values and step down by one. A few
		/// values are absent from this list, so casting them gives unnamed values.
		/// </summary>
		PG_ANALYSIS_RESULTS = -5000161,
		PG_SLAB_SHAPE_EDIT = -5000160,
		PG_LIGHT_PHOTOMETRICS = -5000159,
		PG_PATTERN_APPLICATION = -5000158,
		PG_GREEN_BUILDING = -5000157,
		PG_PROFILE_2 = -5000156,
		PG_PROFILE_1 = -5000155,
		PG_PROFILE = -5000154,
		PG_TRUSS_FAMILY_BOTTOM_CHORD = -5000153,
		PG_TRUSS_FAMILY_TOP_CHORD = -5000152,
		PG_TRUSS_FAMILY_DIAG_WEB = -5000151,
		PG_TRUSS_FAMILY_VERT_WEB = -5000150,

		/// <summary>
		/// 标题文字
		/// </summary>
		[CnText("标题文字")]
		PG_TITLE = -5000149,

		/// <summary>
		/// 消防系统
		/// </summary>
		[CnText("消防系统")]
		PG_FIRE_PROTECTION = -5000148,

		/// <summary>
		/// These two members have neither a summary nor a CnText attribute.
		/// </summary>
		PG_ROTATION_ABOUT = -5000147,
		PG_TRANSLATION_IN = -5000146,

		/// <summary>
		/// 分析模型
		/// </summary>
		[CnText("分析模型")]
		PG_ANALYTICAL_MODEL = -5000145,

		/// <summary>
		/// PG_PATTERN_GRID_VERT is -5000133 and PG_IFC is -5000131, so -5000132 has no member here.
		/// </summary>
		PG_REBAR_ARRAY = -5000144,
		PG_REBAR_SYSTEM_LAYERS = -5000143,
		PG_ORIENTATION = -5000142,
		PG_PATTERN_GRID = -5000141,
		PG_PATTERN_MULLION_2 = -5000140,
		PG_PATTERN_MULLION_HORIZ = -5000139,
		PG_PATTERN_MULLION_1 = -5000138,
		PG_PATTERN_MULLION_VERT = -5000137,
		PG_PATTERN_GRID_2 = -5000136,
		PG_PATTERN_GRID_HORIZ = -5000135,
		PG_PATTERN_GRID_1 = -5000134,
		PG_PATTERN_GRID_VERT = -5000133,

		/// <summary>
		/// IFC参数
		/// </summary>
		[CnText("IFC参数")]
		PG_IFC = -5000131,

		/// <summary>
		/// 电气工程
		/// </summary>
		[CnText("电气工程")]
		PG_AELECTRICAL = -5000130,

		/// <summary>
		/// 能量分析
		/// </summary>
		[CnText("能量分析")]
		PG_ENERGY_ANALYSIS = -5000129,

		/// <summary>
		/// 结构分析
		/// </summary>
		[CnText("结构分析")]
		PG_STRUCTURAL_ANALYSIS = -5000128,

		/// <summary>
		/// 机械 - 风量
		/// </summary>
		[CnText("机械 - 风量")]
		PG_MECHANICAL_AIRFLOW = -5000127,

		/// <summary>
		/// 机械 - 负荷
		/// </summary>
		[CnText("机械 - 负荷")]
		PG_MECHANICAL_LOADS = -5000126,

		/// <summary>
		/// 电气 - 负荷
		/// </summary>
		[CnText("电气 - 负荷")]
		PG_ELECTRICAL_LOADS = -5000125,

		/// <summary>
		/// 电气 - 照明
		/// </summary>
		[CnText("电气 - 照明")]
		PG_ELECTRICAL_LIGHTING = -5000124,

		/// <summary>
		/// 文字
		/// </summary>
		[CnText("文字")]
		PG_TEXT = -5000123,

		PG_VIEW_CAMERA = -5000122,
		PG_VIEW_EXTENTS = -5000121,
		PG_PATTERN = -5000120,

		/// <summary>
		/// 限制条件
		/// </summary>
		[CnText("限制条件")]
		PG_CONSTRAINTS = -5000119,

		/// <summary>
		/// PG_CONSTRAINTS is -5000119 and this member is -5000114, so the values from -5000118 to
		/// -5000115 have no member here.
		/// </summary>
		PG_PHASING = -5000114,

		/// <summary>
		/// 机械
		/// </summary>
		[CnText("机械")]
		PG_MECHANICAL = -5000113,

		/// <summary>
		/// 结构
		/// </summary>
		[CnText("结构")]
		PG_STRUCTURAL = -5000112,

		PG_PLUMBING = -5000111,

		/// <summary>
		/// 电气
		/// </summary>
		[CnText("电气")]
		PG_ELECTRICAL = -5000110,

		/// <summary>
		/// The values -5000106 and -5000102 are also skipped below.
		/// </summary>
		PG_STAIR_STRINGERS = -5000109,
		PG_STAIR_RISERS = -5000108,
		PG_STAIR_TREADS = -5000107,

		/// <summary>
		/// 材质和装饰
		/// </summary>
		[CnText("材质和装饰")]
		PG_MATERIALS = -5000105,

		/// <summary>
		/// 图形
		/// </summary>
		[CnText("图形")]
		PG_GRAPHICS = -5000104,

		/// <summary>
		/// 构造
		/// </summary>
		[CnText("构造")]
		PG_CONSTRUCTION = -5000103,

		/// <summary>
		/// 尺寸标注
		/// </summary>
		[CnText("尺寸标注")]
		PG_GEOMETRY = -5000101,

		/// <summary>
		/// 标识数据
		/// </summary>
		[CnText("标识数据")]
		PG_IDENTITY_DATA = -5000100
	}

}
