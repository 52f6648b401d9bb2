namespace Zentanor.T3ptEntityData.Observer
{
    /// <summary>
    /// 订阅者类型
    /// </summary>
    public enum ESubjectObserverType : int
    {
        /// <summary>
        /// 默认订阅者（第0）级
        /// </summary>
        ESOT_Default = 0,

        /// <summary>
        /// 第1级订阅者（级别 0x0001）
        /// </summary>
        ESOT_Level_01 = 0x0001,

        /// <summary>
        /// 消息ID 是 EBDBEID_U... 是服务器发送到客户端的订阅消息，属于第1级
        /// </summary>
        ESOT_Import = ESOT_Level_01 + 0x0001,

        /// <summary>
        /// 插件导出专业构件图成功
        /// </summary>
        EDBOT_ZENTANOR_ZentanorB_Plugin_Export = ESOT_Level_01 + 0x0002,

        /// <summary>
        /// 第2级订阅者（级别 0x2000）
        /// </summary>
        ESOT_Level_02 = 0x2000,

        /// <summary>
        /// 第3级订阅者（级别 0x3000）
        /// </summary>
        ESOT_Level_03 = ESOT_Level_02 + 0x1000,

        /// <summary>
        /// 第4级订阅者（级别 0x4000）
        /// </summary>
        ESOT_Level_04 = ESOT_Level_03 + 0x1000,

        /// <summary>
        /// 第5级订阅者（级别 0x5000）
        /// </summary>
        ESOT_Level_05 = ESOT_Level_04 + 0x1000,

        /// <summary>
        /// 第6级订阅者（级别 0x6000）
        /// </summary>
        ESOT_Level_06 = ESOT_Level_05 + 0x1000,

        /// <summary>
        /// 第7级订阅者（级别 0x7000）
        /// </summary>
        ESOT_Level_07 = ESOT_Level_06 + 0x1000,

        /// <summary>
        /// 第8级订阅者（级别 0x8000）
        /// </summary>
        ESOT_Level_08 = ESOT_Level_07 + 0x1000,

        /// <summary>
        /// 第9级订阅者（级别 0x9000）
        /// </summary>
        ESOT_Level_09 = ESOT_Level_08 + 0x1000,

        /// <summary>
        /// 第10级订阅者（级别 0xA000）
        /// </summary>
        ESOT_Level_0A = ESOT_Level_09 + 0x1000,

        /// <summary>
        /// 第11级订阅者（级别 0xB000）
        /// </summary>
        ESOT_Level_0B = ESOT_Level_0A + 0x1000,

        /// <summary>
        /// 第12级订阅者（级别 0xC000）
        /// </summary>
        ESOT_Level_0C = ESOT_Level_0B + 0x1000,

        /// <summary>
        /// 第13级订阅者（级别 0xD000）
        /// </summary>
        ESOT_Level_0D = ESOT_Level_0C + 0x1000,

        /// <summary>
        /// 第14级订阅者（级别 0xE000）
        /// </summary>
        ESOT_Level_0E = ESOT_Level_0D + 0x1000,

        /// <summary>
        /// 第15级订阅者（级别 0x10000）
        /// </summary>
        ESOT_Level_101 = 0x10000,

        /// <summary>
        /// 第16级订阅者（级别 0x20000）
        /// </summary>
        ESOT_Level_102 = ESOT_Level_101 + 0x10000,

        /// <summary>
        /// 第17级订阅者（级别 0x30000）
        /// </summary>
        ESOT_Level_103 = ESOT_Level_102 + 0x10000,

        /// <summary>
        /// 第18级订阅者（级别 0x40000）
        /// </summary>
        ESOT_Level_104 = ESOT_Level_103 + 0x10000,

        /// <summary>
        /// 第19级订阅者（级别 0x50000）
        /// </summary>
        ESOT_Level_105 = ESOT_Level_104 + 0x10000,

        /// <summary>
        /// 第20级订阅者（级别 0x60000）
        /// </summary>
        ESOT_Level_106 = ESOT_Level_105 + 0x10000,

        /// <summary>
        /// 第21级订阅者（级别 0x70000）
        /// </summary>
        ESOT_Level_107 = ESOT_Level_106 + 0x10000,

        /// <summary>
        /// 第22级订阅者（级别 0x80000）
        /// </summary>
        ESOT_Level_108 = ESOT_Level_107 + 0x10000,

        /// <summary>
        /// 第23级订阅者（级别 0x90000）
        /// </summary>
        ESOT_Level_109 = ESOT_Level_108 + 0x10000,

        /// <summary>
        /// 第24级订阅者（级别 0xA0000）
        /// </summary>
        ESOT_Level_10A = ESOT_Level_109 + 0x10000,

        /// <summary>
        /// 第25级订阅者（级别 0xB0000）
        /// </summary>
        ESOT_Level_10B = ESOT_Level_10A + 0x10000,

        /// <summary>
        /// 第26级订阅者（级别 0xC0000）
        /// </summary>
        ESOT_Level_10C = ESOT_Level_10B + 0x10000,

        /// <summary>
        /// 第27级订阅者（级别 0xD0000）
        /// </summary>
        ESOT_Level_10D = ESOT_Level_10C + 0x10000,

        /// <summary>
        /// 第28级订阅者（级别 0xE0000）
        /// </summary>
        ESOT_Level_10E = ESOT_Level_10D + 0x10000,

        /// <summary>
        /// 用户订阅者
        /// </summary>
        ESOT_Level_User = 0x100000,

        /// <summary>
        /// Revit
        /// </summary>
        ESOT_Revit = ESOT_Level_User + 1,

        // The subscriber types of the host add-in's observers (ZENTANOR.T3ptToRevit).
        EType_ModelessForm = ESOT_Revit,
        EReturnTraceFigure2D = ESOT_Revit,
        ESOT_UIRVT_2 = ESOT_Revit,
        BaseDrawIndex = ESOT_Revit,
        EInterfaceObserverType = ESOT_Import,
        类型_2 = ESOT_Import,
        ESendObserverType = EDBOT_ZENTANOR_ZentanorB_Plugin_Export,

    }
}
