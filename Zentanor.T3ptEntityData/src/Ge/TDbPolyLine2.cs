/*
 * Stores a polyline's vertices as a list of points.
 */
using System.Collections.Generic;

namespace Zentanor.T3ptEntityData.Ge
{
    public class TDbPolyLine2
    {
        public TDbPolyLine2()
        {
            Init();
        }

        public void Init()
        {
			// A repeated Init clears the existing list in place instead of replacing it.
			if (null == aVertex) {
				aVertex = new List<TDbPoint> ();
			} else {
				aVertex.Clear ();
			}
        }

        public List<TDbPoint> aVertex { get; set; }
    }
}
