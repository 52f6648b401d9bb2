/*
 * Holds a level's name and elevation, tagged with the Level type.
 */
using System;
using Autodesk.Revit.DB;

namespace ZENTANOR.RacToRst
{
    public class LevelRacData : BaseRacData
    {
        public LevelRacData()
        {
            Type = RacDataType.Level;
        }

        public string LevelName { get; set; }
        public double Elevation { get; set; }
    }
}
