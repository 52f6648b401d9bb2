/*
 * Holds an immutable major and minor version with the major clamped to at least 2014 and the minor
 * to at least 0; VersionInfo(2012, -3) stores 2014 and 0. BitAnswerAgent.Validate accepts a
 * version only if this major value is among the license's years.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 版本信息值句柄
    /// <para>需要注意， 本服务类不依赖于授权锁</para>
    /// </summary>
    [Serializable]
    public sealed class VersionInfo : IVersionInfo
    {
        #region Constructors

        private int majorVersion, minorVersion;

        /// <summary>
        /// 使用版本信息初始化对象
        /// </summary>
        /// <param name="majorVersion">传入年份值</param>
        /// <param name="minorVersion">可选参数默认为0，目前此值无效</param>
        public VersionInfo(int majorVersion, int minorVersion = 0)
        {
            // Any major value below 2014 becomes 2014, so a later check cannot receive an earlier
            // year.
            if (majorVersion < 2014)
            {
                majorVersion = 2014;
            }
            if (minorVersion < 0)
            {
                // Negative minor values are raised to zero.
                minorVersion = 0;
            }

            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
        }

        /// <summary>
        /// 获取主版本号 
        /// </summary>
        public int MajorVersion
        {
            get { return this.majorVersion; }
        }

        /// <summary>
        /// 获取次版本号
        /// </summary>
        public int MinorVersion
        {
            get { return this.minorVersion; }
        }
        #endregion
    }
}
