/*
 * Models one node of a classification tree: its ID, name, display flags and target
 * BuiltInCategory, a list of child nodes, and the families under it, which are fetched from an
 * IStandDataBase on first read. The recursive AllChilds walk feeds the filtered views
 * AllValidChilds and AllVisiableChilds. Nodes compare and hash by Class_ID alone.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.FamilyDB.Componets;


namespace ZENTANOR.RevitBaseDll.Componets
{
    /// <summary>
    /// 节点类
    /// </summary>
    public class DbClass : BaseEntity,IEquatable<DbClass>
    {

        /// <summary>
        /// Familys uses this source for its one-time load. When it is null, the family list stays
        /// empty.
        /// </summary>
        internal IStandDataBase DataBase { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public string Class_ID { get; set; }

        public string ClassName { get; set; }

        public DbClass Parent { get; set; }

        public bool IsShow { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>
        ///  体系 Category  
        /// </summary>
        public int ZentanorCategory { get; set; }

        /// <summary>
        ///   //放入Revit Category  
        /// </summary>
        public BuiltInCategory InCategory { get; set; }

        /// <summary>
        ///  数据顺序 只针对第一层树状数据
        /// </summary>
        public int DataOrder { get; set; }

        /// <summary>
        /// 通用规格[可直接读取Spec_ID] 
        /// </summary>
        public string Spec_ID { get; set; }

        private List<DbClass> m_Childs;
        
        /// <summary>
        /// 子集
        /// </summary>
        public  List<DbClass> Childs
        {
            // The list is created on first read. Childs has no setter, so the tree is built by
            // adding to the returned list, and Parent is not set by doing so.
            get
            {
                if (m_Childs == null)
                {
                    m_Childs = new List<DbClass>();
                }
                return m_Childs;
            }
        }

        private List<DbFamily> m_Familys;

        /// <summary>
        /// 节点下的族
        /// </summary>
        public List<DbFamily> Familys
        {
            get
            {
                // Loading happens only on the first read. Later reads return the same list even if
                // DataBase or FamilyCount change. If FamilyCount was 0 or DataBase was null at
                // that first read, the list stays empty.
                if (m_Familys == null)
                {
                    // The list is assigned before LoadDbFamily runs. Any read of Familys during
                    // the load therefore gets this same list instead of starting another load.
                    m_Familys = new List<DbFamily>();
                    if (this.FamilyCount > 0 && DataBase != null)
                    {
                        DataBase.LoadDbFamily(this);
                    }
                }
                return m_Familys;
            }
        }

        /// <summary>
        /// 子集个数
        /// </summary>
        public int ChildCount { get; set; }

        /// <summary>
        /// 族文件的个数
        /// </summary>
        public int FamilyCount { get; set; }

        /// <summary>
        /// 获取所有item 
        /// </summary>
        public List<DbClass> AllChilds
        {
            get
            {
                List<DbClass> allChilds = new List<DbClass>();
                GetAllChilds(this, allChilds);
                return allChilds;
            }
        }

        /// <summary>
        /// 有效子集
        /// </summary>
        public List<DbClass> AllValidChilds
        {
            get
            {
                List<DbClass> allChilds = new List<DbClass>();
                foreach (DbClass item in AllChilds)
                {
                    // This check uses the stored FamilyCount, not the Familys list, so it triggers
                    // no family loading.
                    if (item.FamilyCount > 0)
                    {
                        allChilds.Add(item);
                    }
                }

                return allChilds;
            }
        }

        public List<DbClass> AllVisiableChilds
        {
            get
            {
                List<DbClass> allChilds = new List<DbClass>();
                GetAllChilds(this, allChilds);

                // Filtering is per node, so a visible grandchild under a hidden child still
                // appears.
                allChilds.RemoveAll(p => p.IsShow == false);

                return allChilds;
            }
        }

        /// <summary>
        /// 递归获取子集
        /// </summary>
        /// <param name="dbClass"></param>
        /// <param name="allChilds"></param>
        private void GetAllChilds(DbClass dbClass, List<DbClass> allChilds)
        {
            // A node's direct children are added before any of them is expanded. With children A
            // and B, and A1 under A, the order is A, B, A1. The node itself is never included, and
            // Childs must form a tree.
            if (dbClass.Childs.Count > 0)
            {
                allChilds.AddRange(dbClass.Childs);
                foreach (DbClass item in dbClass.Childs)
                {
                    GetAllChilds(item, allChilds);
                }
            }
        }                   

        public override bool Equals(object obj)
        {
            return Equals(obj as DbClass);
        }

        public bool Equals(DbClass other)
        {
            if (other == null)
            {
                return false;
            }

            // Two nodes whose Class_ID values are both null compare equal, which matches the hash
            // of 0 below.
            return this.Class_ID == other.Class_ID;
        }

        public override int GetHashCode()
        {
            return Class_ID == null ? 0 : Class_ID.GetHashCode();
        }

        public override string ToString()
        {
            return ClassName;
        }
    }
}
