// Part of the ActiveRecord replacement (Castle.ActiveRecord), written from its callers: the typed
// finders of a record class, as NHibernate criteria queries.
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;

namespace Castle.ActiveRecord
{
    [Serializable]
    public abstract class ActiveRecordBase<T> : ActiveRecordBase where T : class
    {
        private static ICriteria Criteria(ISession session, ICriterion[] criteria)
        {
            ICriteria query = session.CreateCriteria(typeof(T));
            if (criteria != null)
            {
                foreach (ICriterion criterion in criteria)
                    query.Add(criterion);
            }
            return query;
        }

        /// <summary>The records that meet every criterion (all records without one).</summary>
        public static T[] FindAll(params ICriterion[] criteria)
        {
            return SessionRunner.Run(session =>
            {
                IList<T> list = Criteria(session, criteria).List<T>();
                T[] result = new T[list.Count];
                list.CopyTo(result, 0);
                return result;
            });
        }

        /// <summary>The one record that meets the criteria, or null; throws when several do.</summary>
        public static T FindOne(params ICriterion[] criteria)
        {
            return SessionRunner.Run(session => Criteria(session, criteria).UniqueResult<T>());
        }

        /// <summary>The first record that meets the criteria, or null.</summary>
        public static T FindFirst(params ICriterion[] criteria)
        {
            return SessionRunner.Run(session =>
            {
                IList<T> list = Criteria(session, criteria).SetMaxResults(1).List<T>();
                return list.Count > 0 ? list[0] : null;
            });
        }

        /// <summary>The record with this key (a composite key object for composite keys), or null.</summary>
        public static T Get(object id)
        {
            return SessionRunner.Run(session => session.Get<T>(id));
        }

        public static int Count(params ICriterion[] criteria)
        {
            return SessionRunner.Run(session =>
                Criteria(session, criteria).SetProjection(Projections.RowCount()).UniqueResult<int>());
        }

        public static bool Exists(params ICriterion[] criteria)
        {
            return Count(criteria) > 0;
        }

        /// <summary>Deletes the records with these keys; keys without a row are skipped.</summary>
        public static void DeleteAll(IEnumerable ids)
        {
            SessionRunner.Run(session =>
            {
                foreach (object id in ids)
                {
                    T record = session.Get<T>(id);
                    if (record != null)
                        session.Delete(record);
                }
            });
        }

        /// <summary>Deletes the records that meet the criterion.</summary>
        public static void DeleteAll(ICriterion criterion)
        {
            SessionRunner.Run(session =>
            {
                foreach (T record in Criteria(session, new[] { criterion }).List<T>())
                    session.Delete(record);
            });
        }

        /// <summary>
        /// A new key for an assigned primary key: the prefix followed by 32 hexadecimal digits of a
        /// new GUID, so keys never repeat.
        /// </summary>
        public static string GetNewId(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N");
        }
    }
}
