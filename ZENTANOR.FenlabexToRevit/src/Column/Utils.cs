/*
 * Snaps near-axis vectors: if X or Y rounds to 0 at four decimals, both X and Y are rounded and Z
 * is kept.
 */
using System;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.FenlabexToRevit.Column
{
    public static class Utils
    {
        public static XYZ IsCheckZero(this XYZ xyz)
        {
            if(DoubleExt.IsEqual(Math.Round(xyz.X,4), 0) || DoubleExt.IsEqual(Math.Round(xyz.Y, 4), 0))
              return new XYZ(Math.Round(xyz.X, 4),Math.Round(xyz.Y,4), xyz.Z);

            return xyz;
        }
    }
}
