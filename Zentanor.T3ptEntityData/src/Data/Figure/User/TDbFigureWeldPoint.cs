/*
 * Holds a weld point as an integer type code and a point that is never null straight after
 * construction.
 */
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Data.Figure.User
{
    public class TDbFigureWeldPoint
    {
        public TDbFigureWeldPoint()
        {
            Initialize();
        }

        /// <summary>
        /// Replaces ptPoint with a new TDbPoint but leaves nType unchanged.
        /// </summary>
        public void Initialize()
        {
            ptPoint = new TDbPoint();
        }
        public int nType { get; set; }
        public TDbPoint ptPoint { get; set; }
    }
}
