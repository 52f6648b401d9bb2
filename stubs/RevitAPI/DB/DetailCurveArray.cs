// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>The detail curves that Document.Create.NewDetailCurveArray drew.</summary>
    public class DetailCurveArray : IEnumerable
    {
        internal readonly List<DetailCurve> curves = new List<DetailCurve>();

        public IEnumerator GetEnumerator() { return curves.GetEnumerator(); }
    }
}
