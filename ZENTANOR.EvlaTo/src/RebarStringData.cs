using System;

namespace ZENTANOR.EvlaTo
{
    /// <summary>
    /// 编辑钢筋时用于记录形态及描述
    /// </summary>
    [Serializable]
    public class RebarStringData : MarshalByRefObject
    {
        /// <summary>
        /// 钢筋位置
        /// </summary>
        public string Position { get; set; }

        /// <summary>
        /// 钢筋跨号
        /// </summary>
        public int StrideNo { get; set; }

        /// <summary>
        /// 钢筋排数
        /// </summary>
        public int RebarLayout { get; set; }

        /// <summary>
        /// 是否为双排
        /// </summary>
        public bool DoubleRow { get; set; }

        /// <summary>
        /// 1排钢筋根数
        /// </summary>
        public int RebarCount1 { get; set; }

        /// <summary>
        /// 1排钢筋直径
        /// </summary>
        public double RebarDia1 { get; set; }

        /// <summary>
        /// 1排钢筋强度
        /// </summary>
        public string RebarGrade1 { get; set; }

        /// <summary>
        /// 1排钢筋特征
        /// </summary>
        public string RebarChar1 { get; set; }

        /// <summary>
        /// 2排钢筋根数
        /// </summary>
        public int RebarCount2 { get; set; }

        /// <summary>
        /// 2排钢筋直径
        /// </summary>
        public double RebarDia2 { get; set; }

        /// <summary>
        /// 2排钢筋强度
        /// </summary>
        public string RebarGrade2 { get; set; }

        /// <summary>
        /// 2排钢筋特征
        /// </summary>
        public string RebarChar2 { get; set; }

        /// <summary>
        /// 钢筋其它信息
        /// </summary>
        public string Other { get; set; }
    }



    /// <summary>
    /// 序列化绑定类，避免反序列化时由于程序集版本造成的混淆
    /// </summary>
    public class UBinder1 : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// Ignores the assembly name in the stream and resolves by type name alone. Data saved
        /// under another assembly version can then bind to the types loaded now.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType returns null when the name cannot be resolved. For a name without an
            // assembly part, it searches only the calling assembly and mscorlib.
            return System.Type.GetType(typeName);
        }
    }
}
