/*
 * Defines four string constants for vertical alignment choices: bottom, top, centre, other.
 */
namespace ZENTANOR.RevitBeam.STS
{
   public class ZAlignConsts
    {
        public const string Bottom = "底";
        public const string Top = "顶";
        public const string Center = "中心";
        public const string Other = "其他";
    }
}
