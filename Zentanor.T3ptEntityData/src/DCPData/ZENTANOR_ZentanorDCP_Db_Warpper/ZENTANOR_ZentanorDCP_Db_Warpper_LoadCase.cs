/*
 * TDbLoadCase carries a load case's numeric type, name and description, and TDbCDataLoadCase adds
 * nothing to it. LcTextAttribute attaches a name and a code string to an enum member, as
 * ELoadCaseType applies it through the short form LcText.
 */
using System;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData.OfcepB_Property;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    /// <summary>
    /// 荷载组合项
    /// </summary>
    public class TDbLoadCase
    {
        public Int64 mType;

        public String mName;

        public String mDescription;

        public TDbLoadCase()
        {
            // The strings start empty rather than null, so callers can compare or join them
            // without a null check.
            mName = "";
            mDescription = "";
        }
    }

    /// <summary>
    /// 组合数据项
    /// </summary>
    public class TDbCDataLoadCase : TDbLoadCase
    {
    }

    /// <summary>
    /// 荷载组合项 属性
    /// </summary>
    public class LcTextAttribute : Attribute
    {
        public LcTextAttribute(String strName, String strNumber)
        {
            Name = strName;
            Number = strNumber;
        }
        /// <summary>
        /// 组合名
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// 组合系数
        /// </summary>
        public String Number { get; set; }
    }
}
