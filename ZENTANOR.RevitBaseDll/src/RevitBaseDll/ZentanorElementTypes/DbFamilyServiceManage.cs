/*
 * Wraps one TFamilyDataBase instance; GetTreeFamilys looks up the DbClass for a group and returns
 * a ServiceTreeViewFamily over that same instance and class.
 */
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.RevitBaseDll.ZentanorElementTypes
{
    public class DbFamilyServiceManage
    {
        // Fields
        private TFamilyDataBase m_DbFamilyService = new TFamilyDataBase();

        public ITreeViewFamily GetTreeFamilys(DbClassGroups group)
        {
            DbClass cls = this.m_DbFamilyService.GetDbClass(group);
            return new ServiceTreeViewFamily(this.m_DbFamilyService, cls);
        }
    }
}
