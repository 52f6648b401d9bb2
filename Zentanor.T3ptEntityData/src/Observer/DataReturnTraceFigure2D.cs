/*
 * Returns the figures copied from a four-point region as an int-to-int map plus a success flag.
 * Init clears that map in place or creates it, and sets the flag to false.
 */
using System.Collections.Generic;

namespace Zentanor.T3ptEntityData.Observer
{
    public class DataReturnTraceFigure2D
    {

        //四个点区域复制进来的图形全局编号
        public Dictionary<int, int> mDataHand;

        //成功否
        public bool oSuccess;


        public DataReturnTraceFigure2D()
        {
            Init();
        }

        public void Init()
        {
            if (mDataHand != null)
            {
                mDataHand.Clear();
            }
            else
            {
                mDataHand = new Dictionary<int, int>();
            }

            oSuccess = false;
        }
    }
}
