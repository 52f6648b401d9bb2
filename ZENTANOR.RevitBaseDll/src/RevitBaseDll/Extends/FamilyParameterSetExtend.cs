using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary> FamilyParameterSet扩展方法集。 </summary>
    public static class FamilyParameterSetExtend
    {
        /// <summary> 根据参数名称获取指定FamilyParameter对象。 </summary>
        /// <param name="ps"> FamilyParameterSet 类型对象。 </param>
        /// <param name="strName"> 参数的名称。 </param>
        /// <returns> 一个指定的FamilyParameter对象。 </returns>
        public static FamilyParameter GetByName(this FamilyParameterSet ps, string strName)
        {
            foreach (FamilyParameter parameter in ps)
            {
                // Names are compared after trimming both sides, so "Width " matches "Width"; a
                // null strName throws.
                if (parameter.Definition != null
                    && parameter.Definition.Name != null
                    && parameter.Definition.Name.Trim() == strName.Trim())
                {
                    return parameter;
                }
            }
            return null;
        }

        /// <summary> 根据族类型名称获取指定FamilyType对象。 </summary>
        /// <param name="types"> FamilyTypeSet 类型对象。 </param>
        /// <param name="strName"> 族类型名称。 </param>
        /// <returns> 一个指定的FamilyType对象。 </returns>
        public static FamilyType GetByName(this FamilyTypeSet types, string strName)
        {
            foreach (FamilyType type in types)
            {
                if (type.Name != null
                    && type.Name.Trim() == strName.Trim())
                {
                    return type;
                }
            }
            return null;
        }
    }
}
