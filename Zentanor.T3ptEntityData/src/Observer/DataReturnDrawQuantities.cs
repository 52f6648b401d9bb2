/*
 * Returns drawing results: a source event id, note text, a map of figure handles keyed by int and
 * a success flag. Init zeroes the id, empties the notes, clears the map in place or creates it,
 * and sets the flag to false.
 */
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Data.Figure;
using Zentanor.T3ptEntityData.Ge;


namespace Zentanor.T3ptEntityData.Observer
{
    public class DataReturnDrawQuantities
    {

        //EnventID
        public int mEnventIDSrc;

        //图纸附加注释
        public string mStrNotes;

        //图元句柄
        public Dictionary<int, int> mFigureHand;

        //成功否
        public bool oSuccess;

        public DataReturnDrawQuantities()
        {
            Init();
        }

        public void Init()
        {
            mEnventIDSrc = 0;
            mStrNotes = "";

            if (mFigureHand != null)
            {
                mFigureHand.Clear();
            }
            else
            {
                mFigureHand = new Dictionary<int, int>();
            }
            oSuccess = false;
        }
    }
}
