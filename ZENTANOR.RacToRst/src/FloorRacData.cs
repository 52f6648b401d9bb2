/*
 * Holds a floor's width, offset, boundary curves and opening loops, tagged Floor; roof data reuses
 * these fields.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RacToRst
{
    public class FloorRacData : BaseRacData
    {
        public FloorRacData()
        {
            Type = RacDataType.Floor;
        }
        
        public double Width { get; set; }
        public double Offset { get; set; }
        public CurveArray FloorCurves { get; set; }
        /// <summary>
        /// One CurveArray per opening; the list is null until assigned.
        /// </summary>
        public List<CurveArray> OpeningCurves { get; set; }
    }
}
