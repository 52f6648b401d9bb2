/*
 * Pairs a DbFamilyParamDef with a DbFamilyTypeParamV; the constructor stores both as given without
 * null checks, and both stay settable afterwards.
 */
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    public class ParamDefValuePair
    {
        public ParamDefValuePair(DbFamilyParamDef paramDef, DbFamilyTypeParamV paramValue)
        {
            ParamDef = paramDef;
            ParamValue = paramValue;
        }
        public DbFamilyParamDef ParamDef { get; set; }
        public DbFamilyTypeParamV ParamValue { get; set; }
    }
}
