/*
 * Declares an empty public business class with no members.
 */
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using ZENTANOR.XTCenter.DataModel;
using NHibernate.Criterion;

namespace ZENTANOR.XTCenter.Business.CreateRevitProject
{
    public class OpenRevitProjectBus
    {
    }
}
