using System;
using System.Diagnostics.CodeAnalysis;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Observer
{
    /// <summary>
    /// 鼠标移动返回
    /// </summary>
    public class DataReturnMouseMove
    {
        /// <summary>
        /// 当前点坐标
        /// </summary>
        public TDbPoint mptSnap;
        /// <summary>
        /// 捕捉类型
        /// </summary>
        public int mSnapType;
        /// <summary>
        /// 捕捉的网格点
        /// </summary>
        public TDbPoint mptSnapGrid;
        /// <summary>
        /// 扩展数据
        /// </summary>
        public Int32 mXDataHandle;

        /// <summary>
        /// 鼠标所在位置的标注点坐标
        /// </summary>
        public TDbPoint mptSnapDim;


        /// <summary>
        /// 成功
        /// </summary>
        public bool oSuccess;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataReturnMouseMove()
        {
            Init();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // The three points are fresh instances on each Init, so points read from an earlier
            // move keep their values. mSnapType is not reset and keeps the last snap type.
            mptSnap = new TDbPoint();
            mXDataHandle = 0;
            mptSnapGrid = new TDbPoint();
            mptSnapDim = new TDbPoint();
            mXDataHandle = 0;
            oSuccess = false;
        }
    }
}
