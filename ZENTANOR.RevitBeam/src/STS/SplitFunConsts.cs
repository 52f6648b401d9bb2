/*
 * Defines two string constants naming the equal and unequal split modes.
 */
using Autodesk.Revit.DB;
namespace ZENTANOR.RevitBeam.STS
{
    public class SplitFunConsts
    {
        public const string EQ = "等分";
        public const string NotEQ = "不等分";
    }   
}
