using System;
using System.Diagnostics.CodeAnalysis;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.OfcepB_Property
{
    /// <summary>
    /// 截面
    /// </summary>
    public class TDbSect
    {
        /// <summary>
        /// 截面出生方式（刚上去就有默认值，还是在界面上修改过）
        /// </summary>
        public Int32 mSectBornStyle;

        /// <summary>
        /// 截面参数
        /// </summary>
        public TDbSectBase mData;

        /// <summary>
        ///构造函数
        /// </summary>
        public TDbSect()
        {
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // mData gets a fresh TDbSectBase on every Init. mSectBornStyle is not reset, so it is
            // 0 only on a new instance.
            mData = new TDbSectBase();
        }
    }
}
