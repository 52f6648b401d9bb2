using System;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
    /** TdbMembRelease
    */
    public class TDbMembRelease
    {
        /// <summary>
        /// mType stores one of these values as an Int64, so cast it before comparing.
        /// </summary>
        public enum EMembReleaseType
        {
            EMRT_NoVaild = 0,  //无效
            EMRT_Rigid = 1,    //完全刚接
            EMRT_Hinge = 2     //完全铰接
        }
        /// <summary>
        /// All six degree-of-freedom slots are created here, so each is non-null right after
        /// construction. Code that reads them relies on this, so a replacement must not be null.
        /// </summary>
        public TDbMembRelease()
        {
            mAxesEndReleaseN = new sAxesEndRelease();
            mAxesEndReleaseV2 = new sAxesEndRelease();
            mAxesEndReleaseV3 = new sAxesEndRelease();
            mAxesEndReleaseM11 = new sAxesEndRelease();
            mAxesEndRelease22 = new sAxesEndRelease();
            mAxesEndRelease33 = new sAxesEndRelease();
        }
        /// <summary>
        /// 释放信息类型 EMembReleaseType
        /// </summary>
        public Int64 mType;

        /// <summary>
        /// f自由度端点约束
        /// </summary>
        public sAxesEndRelease mAxesEndReleaseN;//N
        /// <summary>
        /// 绕v2自由度端点约束
        /// </summary>
        public sAxesEndRelease mAxesEndReleaseV2;//V2
        /// <summary>
        /// 绕v3自由度端点约束
        /// </summary>
        public sAxesEndRelease mAxesEndReleaseV3;// V3
        /// <summary>
        /// 绕m11自由度端点约束
        /// </summary>
        public sAxesEndRelease mAxesEndReleaseM11;
        /// <summary>
        /// 绕m22自由度端点约束
        /// </summary>
        public sAxesEndRelease mAxesEndRelease22;
        /// <summary>
        /// 绕m33自由度端点约束
        /// </summary>
        public sAxesEndRelease mAxesEndRelease33;

        /// <summary>
        /// 单个释放自由度信息
        /// </summary>
        public class sAxesEndRelease
        {
            /// <summary>
            /// Each single release starts with mMMMM true and a zero rotation release coefficient.
            /// </summary>
            public sAxesEndRelease()
            {
                mMMMM = true;
                mValue = 0;
            }
            /// <summary>
            /// 释放信息类型 EMembReleaseType
            /// </summary>
            public Boolean mMMMM;
            /// <summary>
            /// 转动释放系数
            /// </summary>
            public Double mValue;
        }
    }
} // namespace
