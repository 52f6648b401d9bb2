/*
 * Stores numbered history versions of an archive through ActiveRecord criteria queries. Each new
 * version's serial number is the archive's current history count plus one, and both the count and
 * the list filter on the archive ID property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.XTCenter.DataModel;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace ZENTANOR.XTCenter.Business
{
    public class ArchivesHistoryBus
    {
        /// <summary>
        /// 创建档案历史版本
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool CreateArchivesHistory(ArchivesHistoryData data)
        {
            try
            {
                // The count is read before Create, so the new row is not included in it. For
                // example, three existing rows give the key (Arch_ID, 4).
                data.ArchDataKey = new ArchDataKey() { Arch_ID = data.Arch_ID, SerialNo = GetArchivesHistoryCount(data.Arch_ID) + 1 };
                data.Create();
                return true;
            }
            catch (Exception)
            {
                // Any exception from the count query or from Create is discarded, and the caller
                // sees only false.
                return false;
            }
        }
        /// <summary>
        /// 获取档案历史版本的数量
        /// </summary>
        /// <param name="archID"></param>
        /// <returns></returns>
        public static int GetArchivesHistoryCount(string archID)
        {
            // Only the history rows of the given archive are counted.
            return ArchivesHistoryData.Count(Restrictions.Eq(ArchivesHistoryData.Properties.ArchID, archID));
        }
        /// <summary>
        /// 获取档案历史列表
        /// </summary>
        /// <param name="arch_ID"></param>
        /// <returns></returns>
        public static IEnumerable<ArchivesHistoryData> GetArchivesHistory(string arch_ID)
        {
            return ArchivesHistoryData.FindAll(Restrictions.Eq(ArchivesHistoryData.Properties.ArchID, arch_ID)).ToList();
        }
    }
}
