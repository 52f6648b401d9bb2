/*
 * Defines three string constants for side alignment: two sides and a centre line.
 */
namespace ZENTANOR.RevitBeam.STS
{
   public class SideAlignConsts
   {
       public const string Side1 = "边1";
       public const string Side2 = "边2";
       public const string Center = "中心线";

   }
}
