/*
 * Holds one type of a Revit family as a data record: its name, its owning DbFamily and one value
 * record per parameter definition of that family. Three dictionary properties present those
 * records keyed by each definition's DisplayName. PairParameters and StorageParameters turn the
 * stored strings into typed values by StorageType, and ShowParameters gives the display strings.
 * Their setters write back into the matching records, so the records must already exist, which the
 * constructors ensure by building them before applying supplied values. GetElementType loads the
 * family into a Revit document and asks it for a type of this name with the typed values.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.Componets
{
    /// <summary>
    /// Equality and hashing go by FamilyType_ID, or by name while the ID is empty, and cloning
    /// copies every parameter record.
    /// </summary>
    public class DbFamilyType : BaseEntity, IEquatable<DbFamilyType>, ICloneable
    {
        #region 字段及属性

        /// <summary>
        /// 族类型的ID编号
        /// </summary>
        public string FamilyType_ID { get; set; }

        /// <summary>
        /// 族类型的名称
        /// </summary>
        public string FamilyTypeName { get; set; }

        /// <summary>
        /// 族的编号
        /// </summary>
        public string Family_ID { get; set; }

        /// <summary>
        /// 类型的显示名称
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 是否显示
        /// </summary>
        public bool IsShow { get; set; }

        /// <summary>
        /// 数据的排序号
        /// </summary>
        public int DataOrder { get; set; }

        /// <summary>
        /// 族的信息
        /// </summary>
        public DbFamily FamilyInfo { get; set; }

        /// <summary>
        /// Created on first read of TypeParameters; the property has no setter, so callers fill or
        /// empty this one list in place.
        /// </summary>
        private List<DbFamilyTypeParamV> m_TypeParameters;
        /// <summary>
        /// 当前族类型参数的值的信息
        /// </summary>
        public List<DbFamilyTypeParamV> TypeParameters
        {
            get
            {
                if (m_TypeParameters == null)
                {
                    m_TypeParameters = new List<DbFamilyTypeParamV>();
                }
                return m_TypeParameters;
            }
        }

        /// <summary>
        /// 当前族类型参数的值的信息
        /// </summary>
        public Dictionary<string, ParamValuePair> PairParameters
        {
            get
            {
                // A new dictionary is built on every read, so editing it changes no record unless
                // it is assigned back through the setter; two definitions with the same
                // DisplayName make Add throw.
                Dictionary<string, ParamValuePair> ps = new Dictionary<string, ParamValuePair>();
                ParamValuePair pValuePair;
                object objStorageValue;
                foreach (DbFamilyTypeParamV item in this.TypeParameters)
                {
                    pValuePair = new ParamValuePair();
                    objStorageValue = null;
                    // Any conversion error is swallowed and leaves a null value: a Double
                    // parameter stored as "abc" gives null, while a null stored string gives 0, 0
                    // or ElementId(0) for Double, Integer and ElementId, since Convert treats a
                    // null string as zero.
                    try
                    {
                        switch (item.Definition.StorageType)
                        {
                            case StorageType.Double:
                                objStorageValue = Convert.ToDouble(item.StorageValue);
                                break;
                            case StorageType.Integer:
                                objStorageValue = Convert.ToInt32(item.StorageValue);
                                break;
                            case StorageType.ElementId:
                                objStorageValue = new ElementId(Convert.ToInt32(item.StorageValue));
                                break;
                            case StorageType.String:
                                objStorageValue = item.StorageValue == null ? string.Empty : item.StorageValue;
                                break;
                            case StorageType.None:
                                objStorageValue = null;
                                break;
                            default:
                                break;
                        }
                    }
                    catch
                    {
                    }
                    // The display string is copied as stored, without conversion or a check
                    // against the typed value.
                    pValuePair.StorageValue = objStorageValue;
                    pValuePair.StorageValueString = item.StorageValueString;
                    ps.Add(item.Definition.DisplayName, pValuePair);
                }
                return ps;
            }
            set
            {
                // Assigning null changes nothing, keys matching no DisplayName are ignored, and
                // the break stops at the first record with a matching name.
                if (value != null)
                {
                    foreach (KeyValuePair<string, ParamValuePair> item in value)
                    {
                        foreach (DbFamilyTypeParamV p in this.TypeParameters)
                        {
                            if (p.Definition.DisplayName == item.Key)
                            {
                                if (item.Value != null)
                                {
                                    // A non-null value is stored as its ToString text, e.g. 2.5
                                    // becomes "2.5", and HasValue marks that a value was given.
                                    p.HasValue = item.Value.StorageValue == null ? false : true;
                                    p.StorageValue = item.Value.StorageValue == null ? null : item.Value.StorageValue.ToString();
                                    p.StorageValueString = item.Value.StorageValueString;
                                }
                                else
                                {
                                    // A null pair clears the record, replacing the definition
                                    // default that the constructor put there.
                                    p.HasValue = false;
                                    p.StorageValue = null;
                                    p.StorageValueString = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 当前族类型参数的值的信息
        /// </summary>
        public Dictionary<string, object> StorageParameters
        {
            // Converts values by the same rules as PairParameters, without display strings;
            // GetElementType passes this dictionary on to Revit.
            get
            {
                Dictionary<string, object> ps = new Dictionary<string, object>();
                object objStorageValue;
                foreach (DbFamilyTypeParamV item in this.TypeParameters)
                {
                    objStorageValue = null;
                    try
                    {
                        switch (item.Definition.StorageType)
                        {
                            case StorageType.Double:
                                objStorageValue = Convert.ToDouble(item.StorageValue);                                
                                break;
                            case StorageType.Integer:
                                objStorageValue = Convert.ToInt32(item.StorageValue);                                
                                break;
                            case StorageType.ElementId:
                                objStorageValue = new ElementId(Convert.ToInt32(item.StorageValue));     
                                break;
                            case StorageType.String:
                                objStorageValue = item.StorageValue == null ? string.Empty : item.StorageValue;                                
                                break;
                            case StorageType.None:
                                objStorageValue = null;
                                break;
                            default:
                                break;
                        }
                    }
                    catch
                    {
                    }
                    ps.Add(item.Definition.DisplayName, objStorageValue);
                }
                return ps;
            }
            set
            {
                if (value != null)
                {
                    foreach (KeyValuePair<string, object> item in value)
                    {
                        foreach (DbFamilyTypeParamV p in this.TypeParameters)
                        {
                            if (p.Definition.DisplayName == item.Key)
                            {
                                // Unlike the PairParameters setter, this leaves StorageValueString
                                // as it was, so the display text can fall out of step with the new
                                // value.
                                p.HasValue = item.Value == null ? false : true;
                                p.StorageValue = item.Value == null ? null : item.Value.ToString();
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 当前族类型参数的值的信息
        /// </summary>
        public Dictionary<string, string> ShowParameters
        {
            get
            {
                Dictionary<string, string> ps = new Dictionary<string, string>();
                foreach (DbFamilyTypeParamV item in this.TypeParameters)
                {
                    // Display strings pass through unchanged, nulls included.
                    ps.Add(item.Definition.DisplayName, item.StorageValueString);
                }
                return ps;
            }
            set
            {
                if (value != null)
                {
                    foreach (KeyValuePair<string, string> item in value)
                    {
                        foreach (DbFamilyTypeParamV p in this.TypeParameters)
                        {
                            if (p.Definition.DisplayName == item.Key)
                            {
                                // Only the display text changes; HasValue and StorageValue keep
                                // their values.
                                p.StorageValueString = item.Value;
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// Leaves FamilyInfo null, IsShow false and no parameter records; Clone starts from here
        /// and fills the rest.
        /// </summary>
        public DbFamilyType()
        {
            this.DisplayName = string.Empty;
        }

         /// <summary>
        /// 构建一个族类型设置
        /// </summary>
        /// <param name="dbFamily">族</param>
        /// <param name="strFamilyTypeName">族类型的名称</param>
        public DbFamilyType(DbFamily dbFamily, string strFamilyTypeName)
            : this(dbFamily, strFamilyTypeName, (Dictionary<string, ParamValuePair>)null)
        {            
        }

        /// <summary>
        /// 构建一个族类型设置
        /// </summary>
        /// <param name="dbFamily">族</param>
        /// <param name="strFamilyTypeName">族类型的名称</param>
        /// <param name="ps">族里各参数的定义及参数默认值</param>
        public DbFamilyType(DbFamily dbFamily, string strFamilyTypeName, Dictionary<string, object> ps)
            : this(dbFamily, strFamilyTypeName, CreateParamValuePairs(ps))        
        {            
        }

        /// <summary>
        /// 构建一个族类型设置
        /// </summary>
        /// <param name="dbFamily">族</param>
        /// <param name="strFamilyTypeName">族类型的名称</param>
        /// <param name="ps">族里各参数的定义及参数默认值</param>
        public DbFamilyType(DbFamily dbFamily, string strFamilyTypeName,Dictionary<string,ParamValuePair> ps)
        {
            // Shared by all three building constructors; dbFamily must not be null, and each
            // record starts with its definition's DefaultValue and HasValue false.
            this.FamilyType_ID = null;
            this.FamilyTypeName = strFamilyTypeName;
            this.DisplayName = string.Empty;
            this.IsShow = true;
            this.DataOrder = 0;
            this.FamilyInfo = dbFamily;
            DbFamilyTypeParamV item;
            foreach (DbFamilyParamDef p in dbFamily.Parameters)
            {
                item = new DbFamilyTypeParamV();
                item.ParamDef_ID = p.ParamDef_ID;
                item.Definition = p;
                item.HasValue = false;
                item.StorageValue = p.DefaultValue;
                this.TypeParameters.Add(item);
            }

            // Applied only after the records exist, since the setter updates existing records and
            // adds none; a null ps, as from the two-argument constructor, keeps every default.
            this.PairParameters = ps;
        }

        /// <summary>
        /// 判断两个对象是否一致
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any object that is not a DbFamilyType becomes null here and so compares unequal.
            return this.Equals(obj as DbFamilyType);
        }

        public bool Equals(DbFamilyType other)
        {
            if (other == null)
            {
                return false;
            }
            // Two types without an ID are compared by name, any other pair by ID, so an unsaved
            // type never equals a saved one, in either order.
            if (string.IsNullOrEmpty(this.FamilyType_ID) && string.IsNullOrEmpty(other.FamilyType_ID))
            {
                return (this.FamilyTypeName == other.FamilyTypeName);
            }
            else
            {
                return (this.FamilyType_ID == other.FamilyType_ID);
            }
        }

        public override int GetHashCode()
        {
            // Matches Equals: the name's hash while there is no ID, otherwise the ID's hash;
            // setting the ID or name later changes the hash, so an instance should not be changed
            // while it is a key in a hashed collection.
            if (string.IsNullOrEmpty(this.FamilyType_ID))
            {
                return this.FamilyTypeName == null ? 0 : this.FamilyTypeName.GetHashCode();
            }
            return this.FamilyType_ID.GetHashCode();
        }

        /// <summary>
        /// 返回当前类型的字符串形式
        /// </summary>
        public override string ToString()
        {            
            // Returns null when no name has been set.
            return this.FamilyTypeName;
        }

        /// <summary>
        /// 用于复制当前对象的所有值
        /// </summary>
        public DbFamilyType Clone(string strFamilyTypeName)
        {
            // Only the name differs from a plain Clone; the copy still has an empty ID and shares
            // the same FamilyInfo object.
            DbFamilyType wResult = (DbFamilyType)this.Clone();
            wResult.FamilyTypeName = strFamilyTypeName;            
            return wResult;
        }

        /// <summary>
        /// 用于复制当前对象的所有值
        /// </summary>
        public object Clone()
        {
            DbFamilyType wResult = new DbFamilyType();
            // The copy gets an empty ID, so it equals only types without an ID and of its name,
            // and not a saved source. DisplayName is not copied and stays empty.
            wResult.FamilyType_ID = string.Empty;
            wResult.FamilyTypeName = this.FamilyTypeName;
            wResult.IsShow = this.IsShow;
            wResult.DataOrder = this.DataOrder;
            wResult.FamilyInfo = this.FamilyInfo;
            wResult.TypeParameters.Clear();
            DbFamilyTypeParamV item;
            foreach (DbFamilyTypeParamV p in this.TypeParameters)
            {
                // Each record is copied through its own Clone and its ID blanked, so edits to the
                // copy's values leave the source untouched.
                item = (DbFamilyTypeParamV)p.Clone();
                item.FamilyType_ID = string.Empty;
                wResult.TypeParameters.Add(item);
            }            
            return wResult;
        }

        /// <summary>
        /// 获得族类型所属的类别
        /// </summary>
        public BuiltInCategory BuiltInCategory
        {
            get
            {
                // Needs FamilyInfo to be set, which the parameterless constructor does not do.
                return this.FamilyInfo.InCategory;
            }
        }

        /// <summary>
        /// 根据族类型的设置，获得相应的族
        /// </summary>
        public Autodesk.Revit.DB.Family GetFamily(Document doc)
        {
            // The family is located through the LoadFamilyExt extension by its rfa file name and
            // this type's category.
            return doc.LoadFamilyExt(this.FamilyInfo.RfaFileName, this.BuiltInCategory);
        }

        /// <summary>
        /// 根据族类型的设置，获得相应的族类型
        /// </summary>
        public ElementType GetElementType(Document doc)
        {
            Family family = this.GetFamily(doc);
            string strName = this.FamilyTypeName;
            if (family != null)
            {                
                // The type is asked for by name together with the converted values from
                // StorageParameters; null is returned when no family was obtained.
                return family.GetFamilySymbol(strName, this.StorageParameters);
            }
            return null;
        }

        /// <summary>
        /// 转换并创建默认的参数值信息
        /// </summary>
        public static Dictionary<string, ParamValuePair> CreateParamValuePairs(Dictionary<string,object> ps) 
        {
            // ps must not be null; each value is paired with an empty string, e.g. {"Width": 0.5}
            // yields a Width pair holding 0.5, which the PairParameters setter then stores as
            // "0.5" with an empty display text.
            Dictionary<string, ParamValuePair> wResult = new Dictionary<string, ParamValuePair>();
            foreach (KeyValuePair<string, object> item in ps)
            {
                wResult.Add(item.Key, new ParamValuePair(item.Value, string.Empty));                
            }
            return wResult;
        }
        #endregion
    }
}
