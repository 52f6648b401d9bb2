/*
 * Marks column data as an arc column; this assignment runs after base constructors, so it wins.
 */
using System;

namespace ZENTANOR.RacToRst
{
    public class ArcColumnRacData : ColumnRacData
    {
        public ArcColumnRacData()
        {
            Type = RacDataType.ArcColumn;
        }
    }
}
