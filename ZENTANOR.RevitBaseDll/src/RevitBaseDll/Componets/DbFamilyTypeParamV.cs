/*
 * Holds one parameter value of a family type, both as the stored value and as a display string,
 * together with its definition. The display properties choose between StorageValue and
 * StorageValueString either by storage type or by whether a definition can convert the stored
 * value. Equality compares the IDs and the value fields, and Compare uses it to test two parameter
 * lists for the same content in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Componets
{
    public class DbFamilyTypeParamV : BaseEntity, IEquatable<DbFamilyTypeParamV>, ICloneable
    {
        public string ParamDef_ID { get; set; }

        public string FamilyType_ID { get; set; }

        /// <summary>
        /// False marks a parameter with no value set. DbFamily.CreateTypeParams sets it false for
        /// defaults and for null inputs.
        /// </summary>
        public bool HasValue { get; set; }

        public StorageType StorageType { get; set; }

        public string StorageValue { get; set; }

        public string StorageValueString { get; set; }

        /// <summary>
        /// 参数定义
        /// </summary>
        public DbFamilyParamDef Definition { get; set; }

        /// <summary>
        /// 数据库的UnitType
        /// </summary>
        public DisplayUnitType DisplayUnitType { get; set; }

        public string StorageValueString2
        {
            get
            {
                // Integer values show the raw stored text. Double values show StorageValueString
                // after PubMethod.RemoveEmptyZero, with null staying null. Any other storage type
                // shows StorageValueString unchanged.
                if (StorageType == StorageType.Integer)
                {
                    return StorageValue;
                }
                else if (StorageType == StorageType.Double)
                {
                    if (StorageValueString != null)
                    {
                        return PubMethod.RemoveEmptyZero(this.StorageValueString);
                    }
                    return StorageValueString;
                }
                return StorageValueString;
            }
        }

        /// <summary>
        /// 当定义存在时从定义读
        /// </summary>
        public string StorageValueStringFromAPI
        {
            get
            {
                // Falls back to the stored display string when there is no definition or the
                // stored value is null or empty. Otherwise the definition converts StorageValue.
                if (Definition == null || StorageValue == null || StorageValue.Length <= 0)
                {
                    return this.StorageValueString;
                }
                return Definition.ConvertFromAPI(StorageValue);
            }
        }

        #region IEquatable<DbFamilyTypeParamV> Members

        public override bool Equals(object obj)
        {
            return Equals(obj as DbFamilyTypeParamV);
        }

        public bool Equals(DbFamilyTypeParamV other)
        {
            if (other == null)
                return false;

            // When both sides have a definition, the definitions are compared with their own
            // Equals instead of ParamDef_ID; otherwise ParamDef_ID decides. In both branches
            // StorageType and DisplayUnitType play no part.
            if (this.Definition != null && other.Definition != null)
            {
                return this.Definition.Equals(other.Definition)
                    && this.FamilyType_ID == other.FamilyType_ID 
                    && this.HasValue == other.HasValue
                    && this.StorageValue == other.StorageValue
                    && this.StorageValueString == other.StorageValueString
                    ;
            }
            return this.ParamDef_ID == other.ParamDef_ID
                && this.FamilyType_ID == other.FamilyType_ID
                && this.HasValue == other.HasValue
                && this.StorageValue == other.StorageValue
                && this.StorageValueString == other.StorageValueString
                ;
        }

        #endregion

        public override string ToString()
        {
            // A non-empty display string wins; otherwise StorageValue is returned, which may be
            // null.
            if (StorageValueString != null && StorageValueString.Length > 0)
                return this.StorageValueString;
            return this.StorageValue;
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            // A shallow copy: the new value refers to the same Definition object.
            return new DbFamilyTypeParamV()
            {
                ParamDef_ID = this.ParamDef_ID,
                FamilyType_ID = this.FamilyType_ID,
                HasValue = this.HasValue,
                StorageType = this.StorageType,
                StorageValue = this.StorageValue,
                StorageValueString = this.StorageValueString,
                Definition = this.Definition
            };
        }

        #endregion

        /// <summary>
        /// 比较两组参数的参数值是否一直
        /// </summary>
        /// <param name="ps1"></param>
        /// <param name="ps2"></param>
        /// <returns></returns>
        public static bool Compare(List<DbFamilyTypeParamV> ps1, List<DbFamilyTypeParamV> ps2)
        {
            // The order of elements does not matter. Counts must match, and each element of either
            // list must have an Equals match in the other. Duplicates are not counted, so [a, a,
            // b] and [a, b, b] compare equal.
            if (ps1.Count != ps2.Count)
                return false;
            foreach (DbFamilyTypeParamV p1 in ps1)
            {
                if (!ps2.Exists((p) => p.Equals(p1)))
                    return false;
            }
            foreach (DbFamilyTypeParamV p2 in ps2)
            {
                if (!ps1.Exists((p) => p.Equals(p2)))
                    return false;
            }
            return true;
        }
    }
}
