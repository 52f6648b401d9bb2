using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 族实例创建：自由布置族实例，设置类型与实例参数，并管理创建时的事务
    /// </summary>
    public class FamilyInstanceCreate : ITransaction
    {
        /// <summary>
        /// 运行环境
        /// </summary>
        protected ExternalDataWrapper wrapper;

        private Transaction transaction;

        public FamilyInstanceCreate(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        #region ITransaction 成员
        /// <summary>
        /// 事务管理
        /// </summary>
        public ITransaction TransManager
        {
            get { return this; }
        }

        /// <summary>
        /// 在当前文档上开始事务
        /// </summary>
        public TransactionStatus BeginTransaction()
        {
            transaction = new Transaction(wrapper.Doc, GetType().Name);
            return transaction.Start();
        }

        /// <summary>
        /// 提交事务，没有开始的事务时返回 Uninitialized
        /// </summary>
        public TransactionStatus CommitTransaction()
        {
            if (transaction == null || transaction.GetStatus() != TransactionStatus.Started)
            {
                return TransactionStatus.Uninitialized;
            }
            return transaction.Commit();
        }

        /// <summary>
        /// 回滚事务，没有开始的事务时返回 Uninitialized
        /// </summary>
        public TransactionStatus RollBackTransaction()
        {
            if (transaction == null || transaction.GetStatus() != TransactionStatus.Started)
            {
                return TransactionStatus.Uninitialized;
            }
            return transaction.RollBack();
        }
        #endregion

        #region 自由布置
        /// <summary>
        /// 由用户逐点布置族实例
        /// </summary>
        public Result FreeLayerInstance(FamilySymbol symbol)
        {
            FamilyInstance[] instances;
            return FreeLayerInstance(symbol, null, out instances);
        }

        /// <summary>
        /// 由用户逐点布置族实例，并返回布置的实例
        /// </summary>
        public Result FreeLayerInstance(FamilySymbol symbol, out FamilyInstance[] instances)
        {
            return FreeLayerInstance(symbol, null, out instances);
        }

        /// <summary>
        /// 由用户逐点布置族实例，布置后设置实例参数
        /// </summary>
        public Result FreeLayerInstance(FamilySymbol symbol, NamedParamSet parameters)
        {
            FamilyInstance[] instances;
            return FreeLayerInstance(symbol, parameters, out instances);
        }

        /// <summary>
        /// 由用户逐点布置族实例，布置后设置实例参数；没有布置实例时返回 Cancelled
        /// </summary>
        public Result FreeLayerInstance(FamilySymbol symbol, NamedParamSet parameters, out FamilyInstance[] instances)
        {
            instances = new FamilyInstance[0];
            if (symbol == null)
            {
                return Result.Cancelled;
            }
            Document doc = wrapper.Doc;
            HashSet<ElementId> before = new HashSet<ElementId>(doc.FilterElements<FamilyInstance>().Select(fi => fi.Id));
            try
            {
                wrapper.UIDoc.PromptForFamilyInstancePlacement(symbol);
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
            }
            instances = doc.FilterElements<FamilyInstance>().Where(fi => !before.Contains(fi.Id) && fi.Symbol != null && fi.Symbol.Id == symbol.Id).ToArray();
            if (instances.Length == 0)
            {
                return Result.Cancelled;
            }
            if (parameters != null && parameters.Count > 0)
            {
                BeginTransaction();
                try
                {
                    ConfigInstanceParams(instances, parameters);
                    CommitTransaction();
                }
                catch
                {
                    RollBackTransaction();
                    throw;
                }
            }
            return Result.Succeeded;
        }
        #endregion

        #region 参数设置
        /// <summary>
        /// 设置类型参数（没有或只读的参数跳过）
        /// </summary>
        public static void ConfigSymbolParams(ElementType symbol, IEnumerable<NamedParam> parameters)
        {
            ConfigParams(symbol, parameters);
        }

        /// <summary>
        /// 设置实例参数（没有或只读的参数跳过）
        /// </summary>
        public static void ConfigInstanceParams(Element instance, IEnumerable<NamedParam> parameters)
        {
            ConfigParams(instance, parameters);
        }

        /// <summary>
        /// 设置一组实例的参数（没有或只读的参数跳过）
        /// </summary>
        public static void ConfigInstanceParams(IEnumerable<Element> instances, IEnumerable<NamedParam> parameters)
        {
            foreach (Element instance in instances)
            {
                ConfigParams(instance, parameters);
            }
        }

        private static void ConfigParams(Element element, IEnumerable<NamedParam> parameters)
        {
            if (element == null || parameters == null)
            {
                return;
            }
            foreach (NamedParam param in parameters)
            {
                Parameter parameter = param.GetParameter(element);
                if (parameter != null && !parameter.IsReadOnly)
                {
                    parameter.SetParameterValue(param.Value);
                }
            }
        }
        #endregion
    }
}
