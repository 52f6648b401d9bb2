// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>An axis-aligned box given by its two corners.</summary>
    public class BoundingBoxXYZ
    {
        public BoundingBoxXYZ()
        {
            Min = XYZ.Zero;
            Max = XYZ.Zero;
        }

        public XYZ Min { get; set; }
        public XYZ Max { get; set; }

        /// <summary>Where the box stands: Min and Max are in the coordinates of this transform.</summary>
        public Transform Transform { get; set; } = Transform.Identity;
    }
}
