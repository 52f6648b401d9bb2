/*
 * Holds the display and placement attributes that drawn entities share: block, layer, linetype,
 * color, style and material settings, plus extents. Each name sits beside a numeric id in a
 * separate property, and nothing here keeps the two in step.
 */
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.TsptEntityData.DatabaseServices
{
    public class TddEntity : TddObject
    {
        public string BlockName { get; set; }

        public virtual string PlotStyleName { get; set; }

        public virtual string Linetype { get; set; }

        public virtual string Layer { get; set; }

        public virtual double LinetypeScale { get; set; }

        public virtual bool ForceAnnoAllVisible { get; set; }

        public virtual bool Visible { get; set; }

        public virtual int LayerId { get; set; }

        /// <summary>
        /// Color is a string and ColorIndex is a separate int, so setting one does not change the
        /// other.
        /// </summary>
        public virtual string Color { get; set; }

        public int VisualStyleId { get; set; }

        public int FaceStyleId { get; set; }

        public int EdgeStyleId { get; set; }

        public virtual int LinetypeId { get; set; }

        public virtual bool ReceiveShadows { get; set; }

        public virtual bool CloneMeForDragging { get; set; }

        public virtual bool IsPlanar { get; set; }

        public virtual int ColorIndex { get; set; }

        public virtual bool CastShadows { get; set; }

        public virtual string LineWeight { get; set; }

        public int BlockId { get; set; }

        public int MaterialId { get; set; }

        public string Material { get; set; } 

        /// <summary>
        /// Set independently of MaxExtents, and nothing checks that it lies below it.
        /// </summary>
        public ZentanorXYZ MinExtents { get; set; }

        public ZentanorXYZ MaxExtents { get; set; }

        public TddEntity()
        {
        }
    }
}
