using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// What may be done at a class of the family library: search-result nodes take nothing, a
    /// library's root class takes sub classes but no families.
    /// </summary>
    public class DbClassActionInfo
    {
        private readonly DbClassData dbClass;

        public DbClassActionInfo(DbClassData dbClass)
        {
            this.dbClass = dbClass;
        }

        /// <summary>是否专业节点</summary>
        public bool IsSpecialityNode
        {
            get { return dbClass.IsSpecialityNode; }
        }

        /// <summary>能否添加下级分类</summary>
        public bool AllowAddSubClass
        {
            get { return !dbClass.IsFindResult; }
        }

        /// <summary>能否添加族</summary>
        public bool AllowAddFamily
        {
            get { return !dbClass.IsFindResult && !string.IsNullOrEmpty(dbClass.SuperID); }
        }
    }
}
