/*
 * A DisposableSet of GraphicsDrawTracked items, adding no members.
 */
namespace ZENTANOR.DotNetDll.Drawing
{
    public class GraphicsDrawTrackedSet : DisposableSet<GraphicsDrawTracked>
    {
        public GraphicsDrawTrackedSet()
        {

        }
    }
}
