/*
 * Persists newly created projects, folder classes and storage records through ActiveRecord, and
 * checks project names for duplicates; the batch of classes is written inside one transaction.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using ZENTANOR.XTCenter.DataModel;
using NHibernate.Criterion;

namespace ZENTANOR.XTCenter.Business.CreateProject
{
    public class CreateProjectBus
    {
        public void SaveProject(ProjectData project)
        {
            project.Create();
        }

        public bool IsExistProjName(string strProjID, string strProjName)
        {
            bool boolIsExist;
            // Without an ID the check is for a new project, so any project with that name counts;
            // with an ID the project itself is excluded, e.g. saving P1 under its own current name
            // is not a clash.
            if (string.IsNullOrEmpty(strProjID))
            {
                boolIsExist = ProjectData.Exists(Restrictions.Eq(ProjectData.Properties.ProjName, strProjName));
            }
            else
            {
                boolIsExist = ProjectData.Exists(Expression.And(Restrictions.Eq(ProjectData.Properties.ProjName, strProjName)
                , Restrictions.Not(Restrictions.Eq(ProjectData.Properties.ProjID, strProjID))));
            }
            return boolIsExist;
        }

        public void SaveClass(List<ClassData> classDatas)
        {
            // Every Create in the loop shares this scope, so one failing insert rolls back the
            // whole list before the exception is rethrown.
            using (var transScope = new TransactionScope())
            {
                try
                {
                    foreach (ClassData classData in classDatas)
                    {
                        classData.Create();
                    }
                    transScope.VoteCommit();
                }
                catch (Exception)
                {
                    transScope.VoteRollBack();
                    throw;
                }
            }
        }

        public void SavaStorage(StorageData storage)
        {
            storage.Create();
        }
    }
}
