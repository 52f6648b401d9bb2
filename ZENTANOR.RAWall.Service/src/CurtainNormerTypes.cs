/*
 * Tells apart the two kinds of curtain configuration.
 */
namespace ZENTANOR.RAWall.Service
{
    public enum CurtainNormerTypes
    {
        Curtain, WallCurtain
    }
}
