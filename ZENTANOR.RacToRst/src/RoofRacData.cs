/*
 * Roof data reusing floor fields; its constructor replaces the Floor tag set by FloorRacData.
 */
using System;
using Autodesk.Revit.DB;

namespace ZENTANOR.RacToRst
{
    public class RoofRacData : FloorRacData
    {
        public RoofRacData()
        {
            Type = RacDataType.RoofBase;
        }
    }
}
