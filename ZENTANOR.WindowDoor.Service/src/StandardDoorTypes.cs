namespace ZENTANOR.WindowDoor.Service
{
    /// <summary>
    /// 定义标准化的门类别名称，供反射的时候使用
    /// </summary>
    public enum StandardDoorTypes
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        Unknow = -1,

        /// <summary>
        /// 普通平开门(单开)
        /// </summary>
        MPingKaiS,

        /// <summary>
        /// 普通平开门(双开)
        /// </summary>
        MPingKaiD,

        /// <summary>
        /// 普通推拉门(单开)
        /// </summary>
        MTuiLaS,

        /// <summary>
        /// 普通推拉门(双开)
        /// </summary>
        MTuiLaD,

        /// <summary>
        /// 连窗门
        /// </summary>
        MLianChuang,

        /// <summary>
        /// 防火门(单开)
        /// </summary>
        MFangHuoS,

        /// <summary>
        /// 防火门(双开)
        /// </summary>
        MFangHuoD,

        /// <summary>
        /// 卷帘门
        /// </summary>
        MJuanLian,

        /// <summary>
        /// 人防类型
        /// </summary>
        MRenFang,

        /// <summary>
        /// 提升门
        /// </summary>
        MTiSheng,

        /// <summary>
        /// 折叠门
        /// </summary>
        MZheDie,

        /// <summary>
        /// 自幕门
        /// </summary>
        MZiMu,
    }
}
