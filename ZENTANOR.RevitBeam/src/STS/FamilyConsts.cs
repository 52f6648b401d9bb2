/*
 * Defines four string constants used as beam family names, matched as text elsewhere.
 */
namespace ZENTANOR.RevitBeam.STS
{
  public  class FamilyConsts
    {
        public const string BeamEq1A = "等截面梁-1a";
        public const string BeamUnEq2A = "变截面梁-2a";
        public const string BeanUnEq2B = "变截面梁-2b";
        public const string BeamUnEq3A = "变截面梁-3a";
    }
}
