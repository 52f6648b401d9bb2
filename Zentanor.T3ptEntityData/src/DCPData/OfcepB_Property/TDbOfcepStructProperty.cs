using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.OfcepB_Property
{
    public class TDbSectBase
    {
        public int mSectType;
        /// <summary>
        /// 截面代号"CB"
        /// </summary>
         public string mShape;

        /// <summary>
        /// 截面类型  T I
        /// </summary>
         public string mCodeName;
        /// <summary>
        /// 截面详细类型  T  T型截面  I 工字型截面
        /// </summary>
         public string mCodeNameDetail;
        /// <summary>
        /// 截面名称
        /// 例如：“H-100*150*7*10”
        /// 名字包含了截面的尺寸信息。
        /// </summary>
         public string mSectName;
        /// <summary>
        ///  尺寸信息
        /// </summary>
         public List<double> Size = new List<double>();
        /// <summary>
        /// 节点间距
        /// 只对网格节点有意义，对构件无意义（为0），节点间距指节点连结的构件间的坐标差。
        /// </summary>
        public double PeriIn;
        /// <summary>
        ///  节点间距
        /// </summary>
        public double PeriOut;
        /// <summary>
        /// 单位长度重量
        /// 只对构件而言，指单位长度构件的重量
        /// </summary>
        public double WeightUnit;
        /// <summary>
        /// 双槽钢标记
        /// </summary>
        public int BuiltUpFlag;
        /// <summary>
        /// 剪力中心
        /// </summary>
        public TDbsSectEccentricity SectEccentricity;
        /// <summary>
        /// 新型截面的名称，新型截面名称一般存在CodeNmae字段中，SectName字段存放的是新型截面的名称。
        /// </summary>
         public string mSectNameOfcep;

        public TDbSectBase()
        {
            Init();
        }

        /// <summary>
        /// Clears the existing Size list instead of replacing it, so any code holding that list
        /// sees it empty afterwards. It also swaps in a fresh TDbsSectEccentricity, which drops the
        /// old offsets.
        /// </summary>
        public void Init()
        {
            // Size already starts with a field initializer, so the null branch only matters when a
            // caller has set Size to null before calling Init again.
            if (this.Size == null)
            {
                this.Size = new List<double>();
            }
            else
            {
                this.Size.Clear();
            }
            // Strings are reset to empty, never to null, so readers can compare or concatenate
            // them without a null check. The numeric fields PeriIn, PeriOut, WeightUnit and
            // BuiltUpFlag are left as they are.
            this.mShape = "";
            this.mCodeName = "";
            this.mCodeNameDetail = "";
            this.mSectName = "";
            this.mSectNameOfcep = "";
            this.SectEccentricity = new TDbsSectEccentricity();
        }

        
    }

    /// <summary>
    /// 形心位置和偏心信息的外部使用结构体
    /// </summary>
    public class TDbsSectEccentricity
    {
        // 截面偏心类型
        // 0 形心
        // 1 左上
        // 2 中上
        // 3 右上
        // 4 左中
        // 5 中心
        // 6 右中
        // 7 左下
        // 8 中下
        // 9 右下
        public long mSET;
        // 截面偏心方向
        // 0 默认
        // 1 正向
        // 2 逆向
        public long mERT;
        // 截面坐标系
        // 0 左手
        // 1 右手
        public long mCRT;

        // 构件 I 端的偏心向量的 Y 分量
        public double mOffsetYI;
        // 构件 I 端的偏心向量的 Z 分量
        public double mOffsetZI;
        // 构件 J 端的偏心向量的 Y 分量
        public double mOffsetYJ;
        // 构件 J 端的偏心向量的 Z 分量
        public double mOffsetZJ;

        // 截面顶角偏心基准点编号
        public long mYOT;
        // 截面顶角偏心基准点编号
        public long mZOT;

        // 截面形心（剪力中心）
        public TDbPoint mMassCtr;

        // 截面顶角偏心位置的坐标值
        public TDbPoint mSETpoint;
        // 截面例图插入点的坐标值（可选）
        public TDbPoint mInsertPoint;

        /// <summary>
        /// All three points are allocated here, while the numeric codes and offsets start at 0.
        /// Going by the comments, that means the centroid type, the default direction and a
        /// left-handed system.
        /// </summary>
        public TDbsSectEccentricity()
        {
            mMassCtr = new TDbPoint();
            mSETpoint = new TDbPoint();
            mInsertPoint = new TDbPoint();
        }
    }
}
