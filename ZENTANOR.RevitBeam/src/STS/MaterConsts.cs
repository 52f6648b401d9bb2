/*
 * Holds four steel grade names as string constants for comparing grade text.
 */
namespace ZENTANOR.RevitBeam.STS
{
  public  class MaterConsts
    {
        public const string Q235 = "Q235";
        public const string Q345 = "Q345";
        public const string Q390 = "Q390";
        public const string Q420 = "Q420";
    }
}
