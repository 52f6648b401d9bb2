// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>A grid line (a line or an arc) with a name.</summary>
    public class Grid : Element
    {
        /// <summary>Stand-in only: a grid along the curve (Document.Create.NewGrid makes one in a document).</summary>
        public Grid(Curve curve)
        {
            Curve = curve;
            builtInCategory = BuiltInCategory.OST_Grids;
            AddParameter(BuiltInParameter.DATUM_TEXT, string.Empty);
        }

        /// <summary>The grid's name is its DATUM_TEXT parameter: setting either changes both.</summary>
        public override string Name
        {
            get { return get_Parameter(BuiltInParameter.DATUM_TEXT).AsString() ?? string.Empty; }
            set { get_Parameter(BuiltInParameter.DATUM_TEXT).Set(value ?? string.Empty); }
        }

        /// <summary>The stand-in shows every grid on every level, so there is nothing to extend.</summary>
        public void ExtendToAllLevels()
        {
        }

        public Curve Curve { get; private set; }

        public GridType GridType
        {
            get { return Document == null ? null : Document.GetElement(GetTypeId()) as GridType; }
            set { ChangeTypeId(value.Id); }
        }

        internal override List<XYZ> GetExtentPoints() { return new List<XYZ>(Curve.Tessellate()); }
    }
}
