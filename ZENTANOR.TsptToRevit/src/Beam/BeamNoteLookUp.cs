/*
 * Declares a class with only an empty public constructor; it holds no state and does no work.
 */
using Autodesk.Revit.DB;

using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.TsptToRevit.Beam
{
    public class BeamNoteLookUp
    {
        public BeamNoteLookUp()
        {

        }
    }
}
