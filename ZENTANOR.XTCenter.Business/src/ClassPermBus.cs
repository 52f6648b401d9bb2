/*
 * Reads and writes class permission rows, each keyed by a class ID plus an object ID, through
 * ActiveRecord. Lookups filter either by class ID alone or by both key parts. GetClassPermByKey is
 * the single-row lookup that IsDataExist and DeleteClassPerm build on. Writes update one existing
 * row, create one row, or replace every row of a class inside a single transaction scope.
 */
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.XTCenter.DataModel;
using ZENTANOR.XTManage.Common.DataModel;

namespace ZENTANOR.XTCenter.Business
{
    public class ClassPermBus
    {
        public static IEnumerable<ClassPermData> GetClassPerms()
        {
            return ActiveRecordBase<ClassPermData>.FindAll();
        }

        public static IEnumerable<ClassPermData> GetClassPermsByID(string classID)
        {
            // Returns every row whose class ID matches; an unknown ID gives an empty result rather
            // than null.
            return ActiveRecordBase<ClassPermData>.FindAll(NHibernate.Criterion.Expression.Eq(ClassPermData.Properties.ClassID, classID));
        }

        public int GetClassPermsCount(string classID)
        {
            // Loads all matching rows into memory and then counts them.
            return ActiveRecordBase<ClassPermData>.FindAll(NHibernate.Criterion.Expression.Eq(ClassPermData.Properties.ClassID, classID)).Count();
        }

        /// <summary>
        /// 根据classID获取有权限的用户
        /// </summary>
        /// <param name="classID">目录ID</param>
        /// <returns></returns>
        public static IEnumerable<UserData> GetUserByClassPerm(string classID)
        {
            var m_L = ActiveRecordLinq.AsQueryable<UserData>();
            var m_C = ActiveRecordLinq.AsQueryable<ClassPermData>();
            // An inner join from users to permission rows, matching user ID to the permission's
            // object ID, so only users with a row for this class come back. The query is deferred
            // and runs when the caller enumerates it.
            var dataList = m_L.Join(m_C, u => u.Usr_ID, c => c.ObjectID, (u, c) => new { u, c })
                .Where(h => h.c.Class_ID == classID).Select(h => h.u);
            return dataList;
        }

        public static ClassPermData GetClassPermByKey(string classID, string objectID)
        {
            // Matches on both key parts; FindOne yields null when nothing matches.
            return ActiveRecordBase<ClassPermData>.FindOne(NHibernate.Criterion.Expression.Eq(ClassPermData.Properties.ObjectID, objectID),
                NHibernate.Criterion.Expression.Eq(ClassPermData.Properties.ClassID, classID));
        }

        public static bool IsDataExist(string classID, string objectID)
        {
            if (GetClassPermByKey(classID, objectID) != null)
                return true;
            else
                return false;
        }

        public static bool SaveClassPerm(ClassPermData saveData)
        {
            // Looks the row up by its composite key. Only an existing row is updated; a missing
            // one returns false and nothing is inserted.
            ClassPermData newData = ActiveRecordBase<ClassPermData>.Get(saveData.KEY);
            if (newData != null)
            {
                saveData.Update();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 批量保存目录权限,先删除后插入
        /// </summary>
        /// <param name="classDatas"></param>
        /// <param name="classID"></param>
        /// <returns></returns>
        public static bool BatchSaveClassPerm(IEnumerable<ClassPermData> classDatas, string classID)
        {
            //根据目录ID查询原有权限数据,并删除
            var datas = ActiveRecordBase<ClassPermData>.FindAll(NHibernate.Criterion.Expression.Eq(ClassPermData.Properties.ClassID, classID));
            // The existing rows are read before the transaction opens, and only their keys are
            // passed on to DeleteAll.
            var keys = datas.Select(m => m.KEY);

            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    // This delete runs inside the transaction scope and is flushed before the
                    // inserts, so it is undone together with them when they fail and roll back.
                    ActiveRecordBase<ClassPermData>.DeleteAll(keys);
                    ts.Flush();
                    foreach (ClassPermData item in classDatas)
                    {
                        // Each new row's key takes the classID argument and the item's own
                        // ObjectID, so any class ID the item carried is replaced. An empty
                        // classDatas leaves the class with no permission rows.
                        item.KEY = new ClassPermDataKey() { Class_ID = classID, ObjectID = item.ObjectID };
                        item.Create();
                    }
                    ts.VoteCommit();
                    return true;
                }
                catch (Exception)
                {
                    // Any exception from the delete or the inserts is swallowed here and reported
                    // as false.
                    ts.VoteRollBack();
                    return false;
                }
            }
        }

        public static bool CreateClassPerm(ClassPermData saveData)
        {
            // Always returns true; a failing Create throws to the caller instead.
            saveData.Create();
            return true;
        }

        public static bool DeleteClassPerm(string classID, string objectID)
        {
            // Returns false when no row has this key pair.
            ClassPermData perm = GetClassPermByKey(classID, objectID);
            if (perm != null)
            {
                perm.Delete();
                return true;
            }
            return false;
        }

    }
}
