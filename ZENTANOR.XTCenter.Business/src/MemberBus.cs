/*
 * Reads and inserts project member rows with ActiveRecord criteria. Lookup filters by project and
 * specification together, while insertion refuses a row whose project, user and member type
 * already exist.
 */
using ZENTANOR.XTCenter.DataModel;
using NHibernate.Criterion;
using Castle.ActiveRecord;


namespace ZENTANOR.XTCenter.Business
{
    public class MemberBus
    {
        /// <summary>
        /// 获取项目下，规范下的全部项目成员
        /// </summary>
        /// <param name="strProjectId"></param>
        /// <param name="strSpecId"></param>
        /// <returns></returns>
        public static MemberData[] FindMembers(string strProjectId, string strSpecId)
        {
            // Both restrictions must match, so only members of this project under this
            // specification are returned.
            return MemberData.FindAll(Restrictions.Eq(MemberData.Properties.ProjID, strProjectId)
                                  , Restrictions.Eq(MemberData.Properties.SpecID, strSpecId));
        }
        /// <summary>
        /// 向项目成员表添加成员信息
        /// </summary>
        /// <param name="datamember"></param>
        /// <returns></returns>
        public static bool AddMemberInfo(MemberData datamember)
        {
            // The name is misleading: bnewmember is true when a matching row already exists.
            // Because the check includes member type, the same user can be added to a project
            // again under a different member type.
            bool bnewmember = MemberData.Exists(Restrictions.Eq(MemberData.Properties.ProjID, datamember.KEY.Proj_ID)
                                              , Restrictions.Eq(MemberData.Properties.UsrID, datamember.KEY.Usr_ID)
                                              , Restrictions.Eq(MemberData.Properties.MemberType, datamember.KEY.MemberType));
            if (bnewmember)
                return false;
            datamember.Create();
            return true;
        }
    }
}
