/*
 * Declares an empty public class with no members in the grid namespace.
 */
namespace ZENTANOR.RevitGrid
{
    public class GeometryUnit
    {

    }
}
