namespace ZENTANOR.SimpleFactory
{
    /// <summary>
    /// 简单厂房的共用数据：主体尺寸由主界面填写，标高由标高页、天沟由屋顶页经 UpdateFactoryData 写入，
    /// 各页创建零件时读取
    /// </summary>
    public class FactoryData
    {
        /// <summary>
        /// 开间数量
        /// </summary>
        public int KaiJianCount { get; set; }

        /// <summary>
        /// 开间长度 单位：mm
        /// </summary>
        public double KaiJianLen { get; set; }

        /// <summary>
        /// 进深数量
        /// </summary>
        public int JinShenCount { get; set; }

        /// <summary>
        /// 进深长度 单位：mm
        /// </summary>
        public double JinShenLen { get; set; }

        /// <summary>
        /// 屋面角度 单位：弧度
        /// </summary>
        public double SlopeAngle { get; set; }

        /// <summary>
        /// 檐口处梁顶高度 单位：mm（檩条放在其上）
        /// </summary>
        public double BeamSum { get; set; }

        /// <summary>
        /// 外天沟时墙顶偏移 单位：mm
        /// </summary>
        public double BeamOffset { get; set; }

        /// <summary>
        /// 天沟类型名称（内天沟/外天沟）
        /// </summary>
        public string GutterTypeName { get; set; }

        /// <summary>
        /// 标高数据
        /// </summary>
        public LevelData FLevel { get; set; }
    }
}
