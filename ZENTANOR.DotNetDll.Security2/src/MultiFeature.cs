/*
 * Holds a nonempty set of feature enum values together with an operate type and a version record.
 * Instances are built only through the static Create overloads, which pass to a private
 * constructor that rejects a null version or an empty feature array. Equality and hashing compare
 * the features as sorted integer lists plus the operate type, so order does not matter but repeats
 * do, and the version record plays no part. The major and minor version properties read through to
 * the stored version record.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 功能集合
    /// </summary>
    [Serializable]
    public sealed class MultiFeature : IEquatable<MultiFeature>, IVersionInfo
    {
        /// <summary>
        /// Non-null and nonempty once constructed; the array passed in is stored as given.
        /// </summary>
        private Features[] features = null;
        private OperateTypes operateType;
        private VersionInfo versionInfo;

        private MultiFeature(VersionInfo versionInfo, Features[] features, OperateTypes operateType)
        {
            if (versionInfo == null)
            {
                throw new ArgumentNullException("versionInfo");
            }

            // Null and empty arrays are both reported as ArgumentNullException.
            if (features == null || features.Length <= 0)
            {
                throw new ArgumentNullException("features");
            }

            this.versionInfo = versionInfo;
            this.features = features;
            this.operateType = operateType;
        }

        /// <summary>
        /// 从功能数组创建
        /// </summary>
        /// <param name="features"></param>
        /// <returns></returns>
        public static MultiFeature Create(VersionInfo versionInfo, params Features[] features)
        {
            // Uses Or as the operate type when none is given.
            return Create(versionInfo, OperateTypes.Or, features);
        }

        /// <summary>
        /// 从操作类型和功能数组创建
        /// </summary>
        /// <param name="operateType"></param>
        /// <param name="features"></param>
        /// <returns></returns>
        public static MultiFeature Create(VersionInfo versionInfo, OperateTypes operateType, params Features[] features)
        {
            // Unlike the constructor, a null or empty feature list yields null here rather than an
            // exception; a null versionInfo still throws from the constructor.
            if (features == null || features.Length <= 0)
            {
                return null;
            }

            return new MultiFeature(versionInfo, features, operateType);
        }
        
        /// <summary>
        /// 获取功能
        /// </summary>
        public Features[] Feature
        {
            get
            {
                return this.features;
            }

        }

        /// <summary>
        /// 是否是组合功能
        /// </summary>
        public bool IsMulti
        {
            get
            { 
                // Counts array entries, so a repeated feature such as {A, A} also counts as
                // combined.
                return this.Feature.Length > 1;
            }
        }

        /// <summary>
        /// 否包含指定的功能
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public bool ContainsFeature(Features feature)
        {
            foreach (var item in this.Feature)
            {
                if (item == feature)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 操作类型
        /// </summary>
        public OperateTypes OperateType
        {
            get
            {
                return operateType;
            }
        }

        public override int GetHashCode()
        {
            // Sorting the integer values makes the hash independent of order, matching Equals;
            // e.g. features with values 3 and 1 sort to [1, 3] and give (h*31+1)*31+3, where h is
            // the operate type's hash.
            List<int> sorted = new List<int>();

            foreach (var item in this.features)
            {
                sorted.Add((int)item);
            }

            sorted.Sort();

            unchecked
            {
                int hash = this.OperateType.GetHashCode();

                foreach (int value in sorted)
                {
                    hash = hash * 31 + value;
                }

                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MultiFeature);
        }

        public override string ToString()
        {
            // The result starts with the operate type name and appends each feature after a comma,
            // so Or with features A and B gives "Or,A,B".
            string strResult = this.OperateType.ToString();

            foreach (var item in this.features)
            {
                if (strResult.Length <= 0)
                {
                    strResult = item.ToString();
                }
                else
                {
                    strResult += "," + item.ToString();
                }
            }

            return strResult;
        }

        #region IEquatable<MultiFeature> 成员

        public bool Equals(MultiFeature other)
        {
            if (other == null)
            {
                return false;
            }

            // Both sides are copied to int lists and sorted so the comparison is a multiset match:
            // {A, B} equals {B, A}, but {A, A} does not equal {A}.
            List<int> dt1 = new List<int>();
            List<int> dt2 = new List<int>();

            foreach (var item in other.features)
            {
                dt1.Add((int)item);
            }

            foreach (var item in this.features)
            {
                dt2.Add((int)item);
            }

            if (dt1.Count != dt2.Count)
            {
                return false;
            }

            dt1.Sort();
            dt2.Sort();

            for (int i = 0; i < dt1.Count; i++)
            {
                if (dt1[i] != dt2[i])
                {
                    return false;
                }
            }

            // The version record is not compared, so two instances differing only in version are
            // equal.
            if (this.OperateType != other.OperateType)
            {
                return false;
            }

            return true;
        }

        #endregion

        public VersionInfo VersionInfo
        {
            get
            {
                return this.versionInfo;
            }
        }

        public int MajorVersion
        {
            get
            {
                // Reads through versionInfo, which the constructor guarantees is non-null.
                return this.versionInfo.MajorVersion;
            }
        }
        public int MinorVersion
        {
            get 
            {
                return this.versionInfo.MinorVersion;
                
            }
        }
    }
}
