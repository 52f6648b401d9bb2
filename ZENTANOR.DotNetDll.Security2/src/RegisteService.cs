/*
 * Tracks MultiFeature registrations in a per-instance RegistedMultiFeature and in the shared
 * RegistedMultiFeature.Default, and reports a fixed version through IVersionInfo.
 */
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 获取全局访问信息的访问锁
    /// </summary>
    public class RegisteService : IVersionInfo
    {
        private RegistedMultiFeature registedFeatures;
        public RegisteService()
        {
            registedFeatures = new RegistedMultiFeature();
        }

        /// <summary>
        /// Each registration goes into both registries. UnRegiste below removes entries only from
        /// this instance's registry, so they stay in RegistedMultiFeature.Default.
        /// </summary>
        protected void Registe(MultiFeature mfeature)
        {
            registedFeatures.Registe(mfeature);
            RegistedMultiFeature.Default.Registe(mfeature);
        }
        protected void Registe(MultiFeature[] mfeatures)
        {
            // A null or empty array is ignored rather than raising an error.
            if (mfeatures == null || mfeatures.Length <= 0) return;
            foreach (MultiFeature mfeature in mfeatures)
            {
                registedFeatures.Registe(mfeature);
                RegistedMultiFeature.Default.Registe(mfeature);
            }
        }
        protected void UnRegiste(MultiFeature mfeature)
        {
            this.UnRegiste(new MultiFeature[] { mfeature });
        }
        protected void UnRegiste(MultiFeature[] mfeatures)
        {
            if (mfeatures == null || mfeatures.Length <= 0) return;
            foreach (MultiFeature mfeature in mfeatures)
                registedFeatures.UnRegiste(mfeature);
        }
        /// <summary>
        /// Forwards to the instance registry's parameterless UnRegiste, leaving
        /// RegistedMultiFeature.Default untouched.
        /// </summary>
        protected void UnRegiste()
        {
            registedFeatures.UnRegiste();
        }
        protected bool IsRegisted(MultiFeature mfeature)
        {
            return registedFeatures.IsRegisted(mfeature);
        }

        protected MultiFeature[] RegistedFeatures
        {
            get
            {
                // Builds a new array on every read, so a caller changing the returned array does
                // not change the one the registry exposes through Registeds.
                List<MultiFeature> result = new List<MultiFeature>();
                MultiFeature[] values = registedFeatures.Registeds;
                result.AddRange(values);
                return result.ToArray();
            }
        }

        /// <summary>
        /// 获取当前库的主版本。
        /// </summary>
        /// <remarks>主版本用于指示功能的增删或调整，较高的主版本表明此库中已增加了功能特性，而较低的主版本表明已减少了功能特性。正确使用的情形如在较低的主版本中获取较高的主版本。而错误使用的情形则是在较高的主版本中获取较低的主版本，这样会造成部分的功能特性将失效。</remarks>
        public virtual int MajorVersion
        {
            get
            {
                // A fixed value; since the property is virtual, subclasses can override it.
                return 2014;
            }
        }
        /// <summary>
        /// 获取当前库的次版本。
        /// </summary>
        /// <remarks>次版本用于指示功能中Bug的修复，较高的次版本表明Bug已被修复，而较低的次版本表明了当前库拥有的Bug。正确使用的情形如在较高的次版本中获取较低的次版本。而错误使用的情形则是在较低的次版本中获取较高版本，这样虽然无总体的功能特性将失效，但是可能会造成部分的功能不稳定。</remarks>
        public virtual int MinorVersion
        {
            get
            {
                return 0;
            }
        }


        /// <summary>
        /// 检查访问锁
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        protected bool CheckAccessLock(ref string message)
        {
            #region 取消校验
            // Returns true on every call and leaves message as passed in.
            return true;
            #endregion
        }
    }

}
