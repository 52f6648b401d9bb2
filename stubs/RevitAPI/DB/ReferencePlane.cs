// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A reference plane drawn from its free end to its bubble end.</summary>
    public class ReferencePlane : Element
    {
        /// <summary>Stand-in only: the plane through the two ends, reaching out along cutVector.</summary>
        public ReferencePlane(XYZ bubbleEnd, XYZ freeEnd, XYZ cutVector)
        {
            BubbleEnd = bubbleEnd;
            FreeEnd = freeEnd;
            Normal = (bubbleEnd - freeEnd).CrossProduct(cutVector).Normalize();
        }

        public XYZ BubbleEnd { get; private set; }
        public XYZ FreeEnd { get; private set; }
        public XYZ Normal { get; private set; }

        /// <summary>The plane as a reference (to dimension to).</summary>
        public Reference Reference { get { return new Reference(this); } }

        /// <summary>From the free end toward the bubble end.</summary>
        public XYZ Direction { get { return (BubbleEnd - FreeEnd).Normalize(); } }

        /// <summary>The plane through the two ends, with the plane's normal.</summary>
        public Plane Plane { get { return new Plane(Normal, BubbleEnd); } }
    }
}
