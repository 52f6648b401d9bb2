/*
 * Returns a board's outline results together with its number, its thickness and a success flag.
 * Init zeroes the numbers, sets the flag to false and empties the outline list.
 */
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Observer;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;

namespace Zentanor.T3ptEntityData.Observer
{
    public class DataReturnBoardPolyLine
    {
        //板编号
        public int mDataHand;

        //截面厚度
        public double mdblThick;

        //板轮廓结果
        public List<TDbPolyLine2Ar> mStrNotes;

        //成功否
        public bool oSuccess;

        public DataReturnBoardPolyLine()
        {
            Init();
        }

        public void Init()
        {
            mdblThick = 0;
            mDataHand = 0;

            // An existing list is cleared in place rather than replaced, so references to it held
            // elsewhere also become empty.
            if (mStrNotes != null)
            {
                mStrNotes.Clear();
            }
            else
            {
                mStrNotes = new List<TDbPolyLine2Ar>();
            }
            oSuccess = false;
        }
    }
}
