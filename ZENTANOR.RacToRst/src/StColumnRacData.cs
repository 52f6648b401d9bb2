/*
 * Marks column data as the StColumn kind, overriding any Type set by base constructors.
 */
using System;

namespace ZENTANOR.RacToRst
{
    public class StColumnRacData : ColumnRacData
    {
        public StColumnRacData()
        {
            Type = RacDataType.StColumn;
        }
    }
}
