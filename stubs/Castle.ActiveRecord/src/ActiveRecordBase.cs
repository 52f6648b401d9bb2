// Part of the ActiveRecord replacement (Castle.ActiveRecord), written from its callers: the base of
// every record class. Each call runs in an NHibernate session (see SessionRunner).
using System;
using System.Collections;
using NHibernate;

namespace Castle.ActiveRecord
{
    [Serializable]
    public abstract class ActiveRecordBase
    {
        private static readonly ActiveRecordDataAccess s_DataAccess = new ActiveRecordDataAccess();

        /// <summary>Plain SQL on the records' database.</summary>
        public static ActiveRecordDataAccess DataAccess
        {
            get { return s_DataAccess; }
        }

        /// <summary>Inserts this record.</summary>
        public virtual void Create()
        {
            SessionRunner.Run(session => { session.Save(this); });
        }

        /// <summary>Writes this record's columns to its existing row.</summary>
        public virtual void Update()
        {
            SessionRunner.Run(session => { session.Update(this); });
        }

        /// <summary>Inserts this record, or updates it when its row exists.</summary>
        public virtual void Save()
        {
            SessionRunner.Run(session => { session.SaveOrUpdate(this); });
        }

        public virtual void Delete()
        {
            SessionRunner.Run(session => { session.Delete(this); });
        }

        /// <summary>Reads this record's columns again from its row.</summary>
        public virtual void Refresh()
        {
            SessionRunner.Run(session => { session.Refresh(this); });
        }

        /// <summary>Every record of the type, as an array of that type.</summary>
        public static Array FindAll(Type type)
        {
            return SessionRunner.Run(session =>
            {
                IList list = session.CreateCriteria(type).List();
                Array result = Array.CreateInstance(type, list.Count);
                list.CopyTo(result, 0);
                return result;
            });
        }

        /// <summary>The record with this key, or null.</summary>
        public static object FindByPrimaryKey(Type type, object id)
        {
            return SessionRunner.Run(session => session.Get(type, id));
        }

        /// <summary>Deletes every record of the type.</summary>
        public static void DeleteAll(Type type)
        {
            SessionRunner.Run(session =>
            {
                foreach (object record in session.CreateCriteria(type).List())
                    session.Delete(record);
            });
        }
    }
}
