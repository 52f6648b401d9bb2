using System.Linq;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.RevitBaseDll.ZentanorElementTypes
{
    /// <summary>
    /// 族库分类的树：分类为节点，族为叶子（Tag 为 DbFamily），选中族时给出对应的族服务
    /// </summary>
    public class ServiceTreeViewFamily : ITreeViewFamily
    {
        private readonly TFamilyDataBase m_DbFamilyService;
        private readonly DbClass m_DbClass;

        public ServiceTreeViewFamily(TFamilyDataBase dbFamilyService, DbClass dbClass)
        {
            this.m_DbFamilyService = dbFamilyService;
            this.m_DbClass = dbClass;
        }

        /// <summary>
        /// 根节点（分类），其下为显示的子分类与族
        /// </summary>
        public TreeNode TreeNode
        {
            get { return CreateNode(m_DbClass); }
        }

        /// <summary>
        /// 默认族（标为默认的，没有时为第一个显示的族）
        /// </summary>
        public IFamily DefaultIFamily
        {
            get
            {
                if (m_DbClass == null)
                {
                    return null;
                }
                var familys = m_DbClass.AllValidChilds.Prepend(m_DbClass).SelectMany(c => c.Familys).Where(f => f.IsShow).ToList();
                DbFamily family = familys.FirstOrDefault(f => f.IsDefault) ?? familys.FirstOrDefault();
                return family == null ? null : new FamilyService(m_DbFamilyService, family);
            }
        }

        /// <summary>
        /// 节点 Tag 对应的族服务，Tag 不是族时为 null
        /// </summary>
        public IFamily GetIFamily(object tag)
        {
            DbFamily family = tag as DbFamily;
            return family == null ? null : new FamilyService(m_DbFamilyService, family);
        }

        private static TreeNode CreateNode(DbClass dbClass)
        {
            TreeNode node = new TreeNode(dbClass == null ? string.Empty : dbClass.ClassName);
            if (dbClass == null)
            {
                return node;
            }
            node.Tag = dbClass;
            foreach (DbClass child in dbClass.Childs.Where(c => c.IsShow))
            {
                node.Nodes.Add(CreateNode(child));
            }
            foreach (DbFamily family in dbClass.Familys.Where(f => f.IsShow))
            {
                node.Nodes.Add(new TreeNode(string.IsNullOrEmpty(family.DisplayName) ? family.FamilyName : family.DisplayName) { Tag = family });
            }
            return node;
        }
    }
}
