namespace Zentanor.T3ptEntityData.Observer
{
    /// <summary>
    /// 消息管理器 ID
    /// </summary>
    public enum ESubjectMangerType
    {

        /// <summary>
        /// 默认消息管理器
        /// </summary>
        ESMT_Default,

        /// <summary>
        /// DLL数据库消息管理器
        /// </summary>
        ESMT_DataBase,

        /// <summary>
        /// Dummy数据库消息管理器
        /// </summary>
        ESMT_DataBaseDummy,

        /// <summary>
        /// 渲染管理器
        /// </summary>
        ESMT_GRender,

        /// <summary>
        /// 基础用户界面
        /// </summary>
        ESMT_BaseUI,

        /// <summary>
        /// 消息订阅模型的一般用途
        /// </summary>
        ESMT_GGeneral,
    }
}
