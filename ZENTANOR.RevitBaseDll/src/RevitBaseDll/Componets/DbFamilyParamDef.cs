/*
 * Holds the definition of one family parameter: its identity, Revit type metadata, flags and UI
 * defaults. It also converts value strings based on StorageType, DefParameterType and
 * DisplayUnitType. ConvertToAPI and ConvertFromAPI branch in the same way and differ only in the
 * helper each branch calls: the DoubleExtend pair or ToRadian/ToAngle. Equality is decided by
 * ParamDef_ID, or by DefName when this instance has no ID. Display text falls back to DefName.
 */
using System;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.Componets
{
    public class DbFamilyParamDef : BaseEntity, IEquatable<DbFamilyParamDef>
    {

        /// <summary>
        /// Primary identity used by Equals whenever it is non-empty on this instance.
        /// </summary>
        public string ParamDef_ID { get; set; }

        public DbFamily FamilyInfo { get; set; }

        public string DefName { get; set; }

        private string m_DisplayName;
        public string DisplayName
        {
            get
            {
                // A null or empty stored name falls through to DefName, so readers never get an
                // empty DisplayName unless DefName is also empty.
                if (m_DisplayName != null && m_DisplayName.Length > 0)
                    return m_DisplayName;
                return DefName;
            }
            set { m_DisplayName = value; }
        }

        public BuiltInParameter DefBuiltInParameter { get; set; }

        public BuiltInParameterGroup DefParameterGroup { get; set; }

        public ParameterType DefParameterType { get; set; }

        public StorageType StorageType { get; set; }

        public DisplayUnitType DisplayUnitType { get; set; }

        public string Family_ID { get; set; }

        public bool IsShared { get; set; }

        public bool DefVisible { get; set; }

        public bool DefIsReadOnly { get; set; }

        public string Formula { get; set; }

        public bool IsParameterLockable { get; set; }
        public bool IsParameterLocked { get; set; }
        public bool IsDeterminedByFormula { get; set; }
        public bool IsReporting { get; set; }
        public bool CanAssignFormula { get; set; }

        public string GUID { get; set; }

        public bool IsInstance { get; set; }

        /// <summary>
        /// 是否为项目标准参数
        /// </summary>
        public bool IsNormer { get; set; }

        public bool IsShow { get; set; }

        public int DataOrder { get; set; }

        /// <summary>
        /// 默认值，UI参数定义列表专用
        /// </summary>
        public string DefaultValue { get; set; }
        public string[] RangValue { get; set; }

        public bool IsReadOnly { get; set; }


        /// <summary>
        /// 根据元素参数类型，进行单位转换。仅支持double,int类型
        /// </summary>
        /// <param name="storageValue"></param>
        /// <returns></returns>
        public string ConvertToAPI(string storageValue)
        {
            // Only Double and Integer storage are converted; every other storage type is returned
            // unchanged by the default branch.
            switch (StorageType)
            {
                case StorageType.Double:
                    double storageDoubleValue = Convert.ToDouble(storageValue);
                    switch (DefParameterType)
                    {
                            // 转换为英制单位
                        case ParameterType.Length:
                            // Length, Area and Volume all go through the same DoubleExtend helper;
                            // DisplayUnitType tells it which unit to convert from.
                            double valueLength = DoubleExtend.ConvertToAPI(storageDoubleValue, DisplayUnitType);
                            return valueLength.ToString();

                        case ParameterType.Area:
                        case ParameterType.Volume:
                            double valueM = DoubleExtend.ConvertToAPI(storageDoubleValue, DisplayUnitType);
                            return valueM.ToString();
                        case ParameterType.Angle:
                            // Angles ignore DisplayUnitType and go only through ToRadian.
                            double valueD = storageDoubleValue.ToRadian();
                            return valueD.ToString();
                        default:
                            // Unitless doubles are parsed and reformatted, so the output text can
                            // differ from the input even though the value is kept.
                            return storageDoubleValue.ToString();
                    }
                case StorageType.Integer:

                    // Convert.ToInt32 rejects decimal text such as "1.5" with a FormatException,
                    // so integer parameters need whole-number input.
                    int storageIntValue = Convert.ToInt32(storageValue);
                    switch (DefParameterType)
                    {
                        case ParameterType.Length:
                            // The int widens to double, so an integer length comes back as double
                            // text and may carry a fractional part.
                            double valueLength = DoubleExtend.ConvertToAPI(storageIntValue, DisplayUnitType);
                            return valueLength.ToString();
                        case ParameterType.Area:
                        case ParameterType.Volume:
                            double valueM = DoubleExtend.ConvertToAPI(storageIntValue, DisplayUnitType);
                            return valueM.ToString();
                        case ParameterType.Angle:
                            double valueA = ((double)storageIntValue).ToRadian();
                            return valueA.ToString();
                        default:
                            return storageIntValue.ToString();
                    }

                // String, ElementId and other storage types pass through as given.
                default:
                    return storageValue;
            }
        }


        /// <summary>
        /// 根据元素参数类型，进行单位转换。仅支持double,int类型
        /// </summary>
        /// <param name="storageValue"></param>
        /// <returns></returns>
        public string ConvertFromAPI(string storageValue)
        {
            // Mirrors ConvertToAPI branch for branch, calling the ConvertFromAPI helper and
            // ToAngle in their place.
            switch (StorageType)
            {
                case StorageType.Double:
                    double storageDoubleValue = Convert.ToDouble(storageValue);
                    switch (DefParameterType)
                    {
                        case ParameterType.Length:
                            double valueLength = DoubleExtend.ConvertFromAPI(storageDoubleValue,DisplayUnitType);
                            return valueLength.ToString();

                        case ParameterType.Area:
                        case ParameterType.Volume:
                            double valueM = DoubleExtend.ConvertFromAPI(storageDoubleValue, DisplayUnitType);
                            return valueM.ToString();
                        case ParameterType.Angle:
                            // Angles use ToAngle here, where ConvertToAPI uses ToRadian.
                            double valueD = storageDoubleValue.ToAngle();
                            return valueD.ToString();
                        default:
                            return storageDoubleValue.ToString();
                    }
                case StorageType.Integer:

                    int storageIntValue = Convert.ToInt32(storageValue);
                    switch (DefParameterType)
                    {
                        case ParameterType.Length:
                            double valueLength = DoubleExtend.ConvertFromAPI(storageIntValue, DisplayUnitType);
                            return valueLength.ToString();
                        case ParameterType.Area:
                        case ParameterType.Volume:
                            double valueM = DoubleExtend.ConvertFromAPI(storageIntValue, DisplayUnitType);
                            return valueM.ToString();
                        case ParameterType.Angle:
                            double valueA = ((double)storageIntValue).ToAngle();
                            return valueA.ToString();
                        default:
                            return storageIntValue.ToString();
                    }

                // Non-numeric storage passes through unchanged, as in ConvertToAPI.
                default:
                    return storageValue;
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DbFamilyParamDef);
        }

        public bool Equals(DbFamilyParamDef other)
        {
            // The object overload arrives here with null when obj is not a DbFamilyParamDef, so
            // any other type compares unequal.
            if (other == null)
                return false;

            // true if ID are equal
            if (ParamDef_ID == null || ParamDef_ID.Length <= 0)
                return DefName == other.DefName;
            // Only this instance's ID picks the rule. If this has ID "A" and the other has none,
            // the result is false, while the reverse call compares names.
            return ParamDef_ID == other.ParamDef_ID;
        }

        public override string ToString()
        {
            // The DisplayName getter already falls back to DefName, so this check only matters
            // when DefName itself is null or empty.
            if (DisplayName == null || DisplayName.Length <= 0)
                return DefName;
            return DisplayName;
        }

        public string CombineName
        {
            get
            {
                // With no display name set, DisplayName returns DefName and this branch is taken.
                // With DefName "Width" and DisplayName "W", the result is "Width (W)".
                if (DefName == DisplayName)
                    return DefName;
                return DefName + " (" + DisplayName + ")";
            }
        }
    }
}
