/*
 * Looks up archive records through ActiveRecord criteria: either every archive whose ClassID
 * equals the given value, returned as a list, or the single archive whose ArchID matches.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using Castle.ActiveRecord;
using ZENTANOR.XTCenter.DataModel;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.DataService;
using ZENTANOR.BaseInfo.DataModel;
using ZENTANOR.XTManage.Common;
using System.Data.Common;

namespace ZENTANOR.XTCenter.Business
{
    public class ArchivesBus
    {
        public static List<ArchivesData> GetArchivesByClassID(string classID)
        {
            var nodes = ArchivesData.FindAll(Restrictions.Eq(ArchivesData.Properties.ClassID, classID));
            return nodes.ToList<ArchivesData>();
        }

        public static ArchivesData GetArchivesByID(string archID)
        {
            // FindOne returns null when no row matches the ID.
            return ArchivesData.FindOne(Restrictions.Eq(ArchivesData.Properties.ArchID, archID));
        }
    }
}
