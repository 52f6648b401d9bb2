using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 命名参数：以参数名或内置参数标识的参数值
    /// </summary>
    public class NamedParam
    {
        /// <summary>
        /// 以参数名称指定
        /// </summary>
        public NamedParam(string name, object value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// 以内置参数指定
        /// </summary>
        public NamedParam(BuiltInParameter builtInParameter, object value)
        {
            BuiltInParameter = builtInParameter;
            Value = value;
        }

        /// <summary>
        /// 参数名称，以内置参数指定时为 null
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 内置参数，以名称指定时为 null
        /// </summary>
        public BuiltInParameter? BuiltInParameter { get; private set; }

        /// <summary>
        /// 参数值
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 构件上对应的参数，没有时为 null
        /// </summary>
        public Parameter GetParameter(Element element)
        {
            return BuiltInParameter.HasValue ? element.get_Parameter(BuiltInParameter.Value) : element.GetParameter(Name);
        }
    }
}
