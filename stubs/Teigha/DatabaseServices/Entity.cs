// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: an entity of a drawing with the properties every kind
// shares, as the drawing file gives them (a missing value takes the file format's default).
using System;
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
    public abstract class Entity : DBObject
    {
        protected Entity()
        {
            Layer = "0";
            Linetype = "BYLAYER";
            LinetypeScale = 1;
            ColorIndex = 256;
            LineWeight = LineWeight.ByLayer;
            Visible = true;
        }

        public string Layer { get; internal set; }

        public string Linetype { get; internal set; }

        public double LinetypeScale { get; internal set; }

        /// <summary>0 by block, 256 by layer, 1..255 a colour of the palette.</summary>
        public int ColorIndex { get; internal set; }

        public Color Color
        {
            get { return new Color((short)ColorIndex); }
        }

        public LineWeight LineWeight { get; internal set; }

        /// <summary>Null unless set: the drawing file keeps plot styles by handle, not by name.</summary>
        public string PlotStyleName { get; internal set; }

        public bool Visible { get; internal set; }

        /// <summary>Every kind of entity this library holds lies in one plane.</summary>
        public bool IsPlanar
        {
            get { return true; }
        }

        /// <summary>Throws for an entity whose size is not known here (text needs its font).</summary>
        public virtual Extents3d GeometricExtents
        {
            get { throw new InvalidOperationException(ClassName + " has no geometric extents here."); }
        }

        /// <summary>Adds the simpler entities this one is made of; throws where there are none.</summary>
        public virtual void Explode(DBObjectCollection entitySet)
        {
            throw new InvalidOperationException(ClassName + " cannot be exploded.");
        }
    }
}
