/*
 * Holds one node of a component-class tree, adding audit fields, a path and flags to DbClass, and
 * derives display values from Class_ID, Spec_ID and Remark. The two date setters normalise
 * incoming text to one fixed timestamp format. The nested Readonly class hands out one cached
 * search-result node per XDataTypes value, built through the private constructor with IsLoaded
 * already true, and IsFindResult recognises those nodes by the ID prefix the factories give them.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 构件类数据类
    /// </summary>
    public class DbClassData : DbClass
    {
        #region 属性
        /// <summary>
        /// 非等级节点Key
        /// </summary>
        public const string ClassLevelsPrefix = "CLASSLEVELS=";

        /// <summary>
        /// 等级ID
        /// </summary>
        public string LevelID { get; set; }

        /// <summary>
        /// 上级类别ID
        /// </summary>
        public string SuperID { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string OperUsrID { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string OperDate
        {
            get
            {
                return m_OperDate;
            }
            set
            {
                // Null or empty clears the value; other text is parsed with Convert.ToDateTime
                // under the current culture and stored as "yyyy-MM-dd HH:mm:ss", so text that is
                // not a date throws FormatException from the setter.
                if (value != null && value.Length > 0)
                {
                    m_OperDate = Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    m_OperDate = null;
                }
            }
        }
        private string m_OperDate;

        /// <summary>
        /// 修改人
        /// </summary>
        public string ModifyUsrID { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string ModifyDate
        {
            get
            {
                return m_ModifyDate;
            }
            set
            {
                // Same normalisation as OperDate: empty clears, other text is reparsed and
                // reformatted, and text that is not a date throws.
                if (value != null && value.Length > 0)
                {
                    m_ModifyDate = Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    m_ModifyDate = null;
                }
            }
        }
        private string m_ModifyDate;

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 子节点是否已经加载完成
        /// </summary>
        public bool IsLoaded { get; set; }

        /// <summary>
        /// 是否允许出现Rfa文件
        /// </summary>
        public bool IsAllowRfaFile { get; set; }

        /// <summary>
        /// 节点类别排序'/'格式路径
        /// </summary>
        public string ClassPath { get; set; }

        /// <summary>
        /// 节点类别排序'/'格式父节点路径
        /// </summary>
        public string ClassPathParent
        {
            get
            {
                // A null or empty path gives an empty parent rather than null.
                if (ClassPath == null || ClassPath.Length <= 0) return string.Empty;
                // Splits on the last backslash and keeps it, e.g. "A\B\C" gives "A\B\".
                int index = ClassPath.LastIndexOf("\\");
                if (index > -1)
                {
                    return ClassPath.Substring(0, index + 1);
                }
                // With no backslash the whole path is returned, so a top-level node is its own
                // parent.
                return ClassPath;
            }
        }

        /// <summary>
        /// 专业名称
        /// </summary>
        public string SpecName
        {
            get
            {
                // Codes 1 to 5 and 9 map to discipline names; any other code, including null,
                // gives an empty string.
                switch (Spec_ID)
                {
                    case "1": return "建筑";
                    case "2": return "结构";
                    case "3": return "给排水";
                    case "4": return "暖通";
                    case "5": return "电气";
                    case "9": return "系统";
                    default: return string.Empty;
                }
            }
        }


        /// <summary>
        /// 是否是非等级节点
        /// </summary>
        public bool HasClassLevels
        {
            get
            {
                // A null Remark means the node is not a non-level node.
                return Remark != null && Remark.StartsWith(ClassLevelsPrefix);
            }
        }

        /// <summary>
        /// 非等级节点下，3D视图分组号
        /// </summary>
        public int ClassLevels
        {
            get
            {
                int result = 0;
                try
                {
                    if (HasClassLevels)
                    {
                        // Parses the text after the prefix; a non-numeric or out-of-range suffix
                        // throws, the exception is swallowed and 0 is returned, the same result as
                        // for nodes without the prefix.
                        result = Convert.ToInt32(Remark.Substring(ClassLevelsPrefix.Length));
                    }
                }
                catch { }
                return result;
            }
        }

        /// <summary>
        /// 是否是菜单搜索结果节点
        /// 用于快速建模工具
        /// </summary>
        public bool IsFindResult
        {
            get
            {
                // Search-result nodes are recognised by the Class_ID prefixes the Readonly
                // factories use when they build them.
                if (Class_ID.StartsWith("ZENTANOR__FindFamily") || Class_ID.StartsWith("ZENTANOR__FindClass"))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 是否是专业节点。
        /// 用于快速建模工具
        /// </summary>
        public bool IsSpecialityNode
        {
            get
            {
                if (Class_ID == null)
                    return false;

                // True when any of the six markers occurs anywhere in Class_ID, not only at its
                // end.
                if (Class_ID.IndexOf("_JZ") > -1
                    || Class_ID.IndexOf("_JG") > -1
                    || Class_ID.IndexOf("_GPS") > -1
                    || Class_ID.IndexOf("_NT") > -1
                    || Class_ID.IndexOf("_DQ") > -1
                    || Class_ID.IndexOf("_SYS") > -1)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Ordinary tree nodes start with children not yet loaded and RFA files not allowed.
        /// </summary>
        public DbClassData()
        {
            IsLoaded = false;
            IsAllowRfaFile = false;
        }

        /// <summary>
        /// Called by the Readonly factories; search-result nodes are created already marked as
        /// loaded, so there is nothing left to load under them.
        /// </summary>
        private DbClassData(string strClassID, string strClassName, XDataTypes xDataType)
        {
            this.Class_ID = strClassID;
            this.ClassName = strClassName;
            this.IsLoaded = true;
            this.XDataType = xDataType;
            this.IsAllowRfaFile = false;
        }

        /// <summary>
        /// 内部类
        /// </summary>
        public class Readonly
        {
            /// <summary>
            /// 返回并记录【族名称】查找类节点
            /// </summary>
            /// <param name="xdataType">扩展数据类型</param>
            /// <returns></returns>
            public static DbClassData ReadonlyFindFamilyNodeData(XDataTypes xdataType)
            {
                // Locking the dictionary means concurrent callers for the same type get one shared
                // instance instead of each adding their own.
                lock (listFindFamilyNodes)
                {
                    if (listFindFamilyNodes.ContainsKey(xdataType))
                    {
                        return listFindFamilyNodes[xdataType];
                    }
                    else
                    {
                        // The ID is the search prefix followed by the enum value's name, which is
                        // what IsFindResult checks for.
                        DbClassData data = new DbClassData("ZENTANOR__FindFamily" + xdataType.ToString(), "族查找结果", xdataType);
                        listFindFamilyNodes.Add(xdataType, data);
                        return data;
                    }
                }
            }

            /// <summary>
            /// 返回并记录【类别名称】查找类节点
            /// </summary>
            /// <param name="xdataType"></param>
            /// <returns></returns>
            public static DbClassData ReadonlyFindClassNodeData(XDataTypes xdataType)
            {
                // Same per-type caching as ReadonlyFindFamilyNodeData, on a separate dictionary
                // and lock, so family and class search nodes for one type stay distinct.
                lock (listFindClassNodes)
                {
                    if (listFindClassNodes.ContainsKey(xdataType))
                    {
                        return listFindClassNodes[xdataType];
                    }
                    else
                    {
                        DbClassData data = new DbClassData("ZENTANOR__FindClass" + xdataType.ToString(), "类别查找结果", xdataType);
                        listFindClassNodes.Add(xdataType, data);
                        return data;
                    }
                }
            }

            /// <summary>
            /// Caches for the two factories, keyed by data type; entries are never removed, so each
            /// returned node is shared and any change made to it is seen by later callers.
            /// </summary>
            private static Dictionary<XDataTypes, DbClassData> listFindFamilyNodes = new Dictionary<XDataTypes, DbClassData>();
            private static Dictionary<XDataTypes, DbClassData> listFindClassNodes = new Dictionary<XDataTypes, DbClassData>();
        }
    }
}
