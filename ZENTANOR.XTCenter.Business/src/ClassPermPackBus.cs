/*
 * Reads and maintains permission-pack records scoped by project. Lookups go through ActiveRecord
 * criteria. The save and delete methods call GetPackByID first, so they only touch rows that
 * exist, and they report the outcome as a bool.
 */
using System.Collections.Generic;
using Castle.ActiveRecord;
using ZENTANOR.XTCenter.DataModel;
using NHibernate.Criterion;

namespace ZENTANOR.XTCenter.Business
{
    public class ClassPermPackBus
    {
        public static IEnumerable<ClassPermPackData> GetPackListByProj_ID(string proj_ID)
        {
            return ClassPermPackData.FindAll(Restrictions.Eq(ClassPermPackData.Properties.ProjID, proj_ID));
        }

        public static ClassPermPackData GetPackByID(string packID)
        {
            return ClassPermPackData.FindOne(Restrictions.Eq(ClassPermPackData.Properties.PackID, packID));
        }

        /// <summary>
        /// 添加或更新权限分组
        /// </summary>
        /// <param name="savePack"></param>
        /// <returns></returns>
        public static bool SaveClassPermPack(ClassPermPackData savePack)
        {
            // An empty Pack_ID marks a new pack: it gets a generated ID and is inserted, so
            // callers should leave the ID blank for new packs.
            if (string.IsNullOrEmpty(savePack.Pack_ID))
            {
                savePack.Pack_ID = ClassPermPackData.GetNewId("ABC");
                savePack.Create();
                return true;
            }
            else
            {
                // A non-empty ID that matches no stored pack returns false instead of inserting a
                // row under a caller-chosen ID.
                ClassPermPackData classPermPack = GetPackByID(savePack.Pack_ID);
                if (classPermPack != null)
                {
                    savePack.Update();
                    return true;
                }
                return false;                
            }
        }

        /// <summary>
        /// 删除权限分组
        /// </summary>
        /// <param name="packID"></param>
        /// <returns></returns>
        public static bool DeleteClassPermPack(string packID)
        {
            var removePack = GetPackByID(packID);
            if (removePack != null)
            {
                removePack.Delete();
                return true;
            }
            return false;
        }
    }
}
