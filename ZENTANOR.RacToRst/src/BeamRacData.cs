/*
 * Holds one beam's endpoints, bulge and named numeric parameters, tagged with the Beam type.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RacToRst
{
    public class BeamRacData : BaseRacData
    {
        public BeamRacData()
        {
            Type = RacDataType.Beam;
        }
        
        public XYZ Start { get; set; }
        public XYZ End { get; set; }
        public double Bulge { get; set; }
        /// <summary>
        /// Starts null, so a caller must assign a dictionary before adding entries.
        /// </summary>
        public Dictionary<string, double> Parameters { get; set; }
    }
}
