/*
 * Axis records: a group lists its axes by integer id, and each axis lists its grid points in
 * order, each entry a grid point id with a bulge value.
 */
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Db.Axis
{
    public class TDbDcpPAxis
    {
        public string mName;
        public int mDcpPAxisGroupId;
        public int mIdFloor;

        /// <summary>
        /// 轴线上的网格点Id集合
        /// </summary> 
        public List<TDbsPoint> mPointIds;

        public TDbDcpPAxis()
        {
            // The name starts empty and the point list starts empty, so new axes can be filled
            // without null checks.
            mName = "";
            //首尾相连
            mPointIds = new List<TDbsPoint>();
        }
    }

    public class TDbDcpPAxisGroup 
    {
        public string mName;
        public List<int> mDcpPAxisIds;
 
        public TDbDcpPAxisGroup()
        {
            mName = "";
            mDcpPAxisIds = new List<int>();
        }
    }
 
    public class TDbsPoint
    {
        public int mPointID;

        public double mBuggle;
    }
}
