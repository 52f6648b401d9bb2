namespace Zentanor.T3ptEntityData.Observer
{
    /// <summary>
    /// 消息事件的 ID
    /// 每个级别占用 0x1000 个枚举值
    /// 每个子类占用 0x100 个枚举值
    /// </summary>
    public enum EObserverID : int
    {
        /// <summary>
        /// Level_01 = 0x1000
        /// 基础级别，所有其他级别都在该级别之上。
        /// 
        /// ESO_Import 的订阅者文件都位于 Zentanor.T3ptServer.DXWindow.Base.CoreFramework.ObserverSubject 命名空间下【PublicObserverSubject】。
        /// </summary>
        EObjID__Level_01 = 0x1000,

        /// <summary>
        /// The value is 0x1001, the first ID in the Level_01 block. Its meaning depends only on the
        /// number, so changing the offset breaks any subscriber that stored or compared the raw
        /// value.
        /// </summary>
        EBDBEID_UPI_Return_Trace_Figure2D = EObjID__Level_01 + 0x001,

        /// <summary>
        /// The value is 0x1002. It sits next to Trace_Figure2D, and the two offsets must stay
        /// distinct within the Level_01 block.
        /// </summary>
        EBDBEID_UPI_Return_Trace_View3D = EObjID__Level_01 + 0x002,

        /// <summary>
        /// 用户导入专业构件图前按钮事件。
        /// </summary>
        EBDBEID_UPI_Return_ImportDialogState_Cancel = EObjID__Level_01 + 0x003,

        /// <summary>
        /// 用户导出专业构件图前按钮事件。
        /// </summary>
        EBDBEID_UPI_Return_ExporttDialogState_Cancel = EObjID__Level_01 + 0x004,

        /// <summary>
        /// 用户未导入专业构件图，试图进入施工图模块，该为进入专业构件图导入面板
        /// </summary>
        EBDBEID_UPI_Return_Draw_2DFigure_Quantities = EObjID__Level_01 + 0x005,

        /// <summary>
        /// 点击节点图
        /// </summary>
        EBDBEID_UPI_Return_Draw_2DFigure_JointNodeBoard = EObjID__Level_01 + 0x006,

        /// <summary>
        /// 获取插入图纸基点
        /// </summary>
        EBDBEID_UPI_Get_CShap_BasePoint = EObjID__Level_01 + 0x007,

        /// <summary>
        /// 获取插入图纸角度
        /// </summary>
        EBDBEID_UPI_Get_CShap_Angle = EObjID__Level_01 + 0x008,

        /// <summary>
        /// 获取插入图纸基点和角度
        /// </summary>
        EBDBEID_UPI_Get_CShap_BasdePointAndAngle = EObjID__Level_01 + 0x009,

        /// <summary>
        /// Level_02 = 0x2000
        /// 该级别文件都位于 Zentanor.T3ptServer.DXWindow.Base.CoreFramework.ObserverSubject 命名空间下【MeasureList】。
        /// </summary>
        EObjID__Level_02 = EObjID__Level_01 + 0x1000,

        /// <summary>
        /// 监测到用户导入专业出图插件
        /// </summary>
        EBDBEID_UPI_Return_DCP_Import_Plugin_Exist,

        /// <summary>
        /// 客户端开始执行导入奈云
        /// </summary>
        EBDBEID_UPI_Return_DCP_Import_Do,

        /// <summary>
        /// The value is implicit. It follows EObjID__Level_02 (0x2000), Plugin_Exist (0x2001) and
        /// Import_Do (0x2002), which makes it 0x2003. Adding a member above it shifts this value
        /// and every later one in the Level_02 block.
        /// </summary>
        EBDBEID_UPI_Return_DCP_Import_Do_Before,

        /// <summary>
        /// 客户端导入奈云结束
        /// </summary>
        EBDBEID_UPI_Return_DCP_Import_Filished,

        /// <summary>
        /// 监测到用户插件导出专业出图文件
        /// </summary>
        EBDBEID_UPI_Return_DCP_Export_Plugin_Exist,

        /// <summary>
        /// 客户端开始执行导出奈云
        /// </summary>
        EBDBEID_UPI_Return_DCP_Export_Do,

        /// <summary>
        /// 客户端插件导出专业出图文件前
        /// </summary>
        EDBEID_ZENTANOR_ZentanorB_Plugin_Export_Do_Before,

        /// <summary>
        /// Level_03 = 0x3000
        /// </summary>
        EObjID__Level_03 = EObjID__Level_02 + 0x1000,

        /// <summary>
        /// mousemover
        /// </summary>
        EBDBEID_UPI_Return_MouseMove = EObjID__Level_03 + 0x001,

        /// <summary>
        /// Level_04 = 0x4000
        /// </summary>
        EObjID__Level_04 = EObjID__Level_03 + 0x1000,

        /// <summary>
        /// Level_05 = 0x5000
        /// </summary>
        EObjID__Level_05 = EObjID__Level_04 + 0x1000,

        /// <summary>
        /// Level_06 = 0x6000
        /// </summary>
        EObjID__Level_06 = EObjID__Level_05 + 0x1000,

        /// <summary>
        /// Level_07 = 0x7000
        /// </summary>
        EObjID__Level_07 = EObjID__Level_06 + 0x1000,

        /// <summary>
        /// Level_08 = 0x8000
        /// </summary>
        EObjID__Level_08 = EObjID__Level_07 + 0x1000,

        /// <summary>
        /// Level_09 = 0x9000
        /// </summary>
        EObjID__Level_09 = EObjID__Level_08 + 0x1000,

        /// <summary>
        /// 包围盒选择子类功能占用的消息ID起始Level位置
        /// </summary>
        EBDBEID_Ofcep_LevelC = 0xCFFF,

        /// <summary>
        /// 流程编辑孩子功能占用的消息ID起始Level位置
        /// </summary>
        EBDBEID_Ofcep_LevelD = 0xDFFF,

        /// <summary>
        /// 锅炉系统编辑器子类功能占用的消息ID起始Level位置
        /// </summary>
        EBDBEID_Ofcep_LevelE = 0xEFFF,

        /// <summary>
        /// 节点开始
        /// </summary>
        EBDBEID_UPI_Return_JointNode_Begin = 0xCDA7,
        /// <summary>
        /// Members from here to Revit_Section have no explicit value, so each one is the previous
        /// value plus one. Show is 0xCDA8, and the run ends at RedrawAllSameNo = 0xCDB0. Inserting
        /// or reordering a member here renumbers every member after it. That includes
        /// Revit_Section, which is 0xCDB1.
        /// </summary>
        EBDBEID_UPI_Return_JointNode_FloatBar_Show,
        EBDBEID_UPI_Return_JointNode_FloatBar_Hiddle,
        EBDBEID_UPI_Return_JointNode_FloatBar_No,
        EBDBEID_UPI_Return_JointNode_FloatBar_Check,
        EBDBEID_UPI_Return_JointNode_FloatBar_Audit,
        EBDBEID_UPI_Return_JointNode_FloatBar_DetailDrawing,
        EBDBEID_UPI_Return_JointNode_FloatBar_JointNoDetetail,
        EBDBEID_UPI_Return_JointNode_FloatBar_RedrawOne,
        /// <summary>
        /// This value sets Revit_Section's number. Revit_Section is 0xCDB1, which is still below
        /// EBDBEID_Ofcep_LevelC (0xCFFF). Lengthening this run by 0x24E or more members would
        /// collide with that start value.
        /// </summary>
        EBDBEID_UPI_Return_JointNode_FloatBar_RedrawAllSameNo,
        /// <summary>
        /// 模型剖切
        /// </summary>
        Revit_Section,

        // The messages by the names the host add-in's observers (ZENTANOR.T3ptToRevit) wait for.
        KTraceFigure2D = EBDBEID_UPI_Return_Trace_Figure2D,
        EOID_3D_TraceView = EBDBEID_UPI_Return_Trace_View3D,
        EOID_DrawConstruction = EBDBEID_UPI_Return_Draw_2DFigure_Quantities,
        类型_4102 = EBDBEID_UPI_Return_Draw_2DFigure_JointNodeBoard,
        OB_GET_BASE_POINT_AND_ANGLE = EBDBEID_UPI_Get_CShap_BasdePointAndAngle,
        EObserver_SelecteMenuKeyID = EBDBEID_UPI_Return_ImportDialogState_Cancel,
        EObserver_SelectChangRunInfor = EBDBEID_UPI_Return_DCP_Import_Filished,
        EDCP_RitImportFile = EBDBEID_UPI_Return_DCP_Import_Do,
        EDCP_RitExportDoBefore = EDBEID_ZENTANOR_ZentanorB_Plugin_Export_Do_Before,
        EObserver_PlugInFirstOrPrepareExportDCP = EBDBEID_UPI_Return_DCP_Export_Do,
    }
}
