namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 参数名称类
    /// </summary>
    public class ParameterName
    {
        /// <summary>
        /// 以字符串为参数名称
        /// </summary>
        /// <param name="strName"></param>
        public ParameterName(string strName)
        {
            // Exactly one of StringName and IdName is set; the other is null.
            this.StringName = strName;
            this.IdName = null;
        }
        /// <summary>
        /// 以整数为参数名称
        /// </summary>
        /// <param name="intIdName"></param>
        public ParameterName(int intIdName)
        {
            this.IdName = intIdName;
            this.StringName = null;
        }
        /// <summary>
        /// 以字符串为参数名称
        /// </summary>
        public string StringName { get; private set; }
        /// <summary>
        /// 以整数为参数名称
        /// </summary>
        public int? IdName { get; private set; }
    }
}
