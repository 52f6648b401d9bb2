/*
 * Immutable pair of a Results value and the MultiFeature it concerns. Three shared instances carry
 * no feature, and factory methods create new instances that do.
 */
using System;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 带功能特性的验证结果类
    /// </summary>
    [Serializable()]
    public sealed class TResults
    {
        /// <summary>
        /// 构造一个验证结果实例
        /// </summary>
        /// <param name="value"></param>
        public TResults(Results value)
        {
            this.MFeature = null;
            this.Value = value;
        }
        /// <summary>
        /// 构造一个验证结果实例
        /// </summary>
        /// <param name="mfeature"></param>
        /// <param name="value"></param>
        public TResults(MultiFeature mfeature, Results value)
        {
            this.MFeature = mfeature;
            this.Value = value;
        }

        /// <summary>
        /// These shared instances carry a null MFeature. Both properties have private setters, so
        /// callers cannot alter them, and one instance can be returned from many places, as
        /// ErrorControler.Validate does with Failed.
        /// </summary>
        public static readonly TResults Failed = new TResults(Results.Failed);
        public static readonly TResults Error = new TResults(Results.Error);
        public static readonly TResults Success = new TResults(Results.Success);

        /// <summary>
        /// 验证功能特性
        /// </summary>
        public MultiFeature MFeature { get; private set; }

        /// <summary>
        /// 验证结果
        /// </summary>
        public Results Value { get; private set; }

        /// <summary>
        /// Each factory call returns a new instance, so results carrying a feature are never the
        /// shared ones.
        /// </summary>
        public static TResults CreateFailed(MultiFeature mfeature)
        {
            return new TResults(mfeature, Results.Failed);
        }
        public static TResults CreateError(MultiFeature mfeature)
        {
            return new TResults(mfeature, Results.Error);
        }
        public static TResults CreateSuccess(MultiFeature mfeature)
        {
            return new TResults(mfeature, Results.Success);
        }
    }
}
