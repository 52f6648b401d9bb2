/*
 * Plain data holders for members read from a T3PT model and placed in Revit. Entity carries one
 * member's floor and beam numbers, endpoints, offsets, section, outline curves, openings, material
 * and joint data. ZentanorOpening describes one opening by its bounding points, size, depth and
 * curves, JointLine pairs a point with a vector and an offset, and BeamLJType keeps one start flag
 * and one end flag per Id. No type here holds logic beyond lazily creating two lists, so every
 * value comes from whoever fills the objects.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System.Collections.Generic;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;

namespace ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter
{
    public class Entity
    {
        public int Id { get; set; }
        public string ID { get; set; }
        public int FloorNo { get; set; }
        public int BeamNo { get; set; }
        public List<double> LineLengthList { get; set; }
        public XYZ StartPt { get; set; }
        public XYZ EndPt { get; set; }
        public XYZ DimensionPoint { get; set; }
        public double startOffSet { get; set; }
        public double endOffSet { get; set; }
        public double T3PTStartOffSet { get; set; }
        public double T3PTEndOffSet { get; set; }
        public double Angle { get; set; }
        public double Bulge { get; set; }
        public Section Section { get; set; }
        public List<Curve> Curves { get; set; }

        public List<Curve> WideCurves { get; set; }
        public List<Curve> ThinCurves { get; set; }

        /// <summary>
        /// Backing field for Openings; the getter creates an empty list on first read, so callers
        /// can Add without a null check, and assigning null only means the next read makes a fresh
        /// empty list.
        /// </summary>
        private List<ZentanorOpening> openings;
        public List<ZentanorOpening> Openings
        {
            get
            {
                if (openings == null)
                {
                    openings = new List<ZentanorOpening>();
                }
                return openings;
            }
            set
            {
                openings = value;
            }
        }
        public string Material { get; set; }
        public double Height { get; set; }
        public double Thick { get; set; }
        public string Name { get; set; }
        public EntityType TypeId { get; set; }
        public EntityType HostElementType { get; set; }
        public XYZ OffSet { get; set; }
        public double Radius { get; set; }
        public XYZ Center { get; set; }
        /// <summary>
        /// Backing field for JointData, defaulted lazily the same way as Openings; the other list
        /// properties here (Curves, AllJoint, AllJointNode and the rest) have no default and stay
        /// null until assigned.
        /// </summary>
        private List<JointLine> jointData;
        public List<JointLine> JointData
        {
            get
            {
                if (jointData == null)
                {
                    jointData = new List<JointLine>();
                }
                return jointData;
            }
            set
            {
                jointData = value;
            }
        }
        public List<JointNodeData> AllJointNode { get; set; }
        public List<JointBase> AllJoint { get; set; }
        public List<JointNodeData> AllJointNodeData { get; set; }
        public string Note { get; set; }
        public double Scale { get; set; }
        public List<XYZ> PointList { get; set; }
        public bool StartIsGJ { get; set; }
        public bool EndIsGJ { get; set; }
    }
    public class ZentanorOpening
    {
        public XYZ MaxPoint { get; set; }
        public XYZ MinPoint { get; set; }
        public double Radius { get; set; }
        public XYZ Point { get; set; }
        public double Deep { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public List<Curve> OpenCurves { get; set; }
    }
    public class JointLine
    {
        public XYZ Point { get; set; }
        public XYZ Vector { get; set; }
        public double Offset { get; set; }
        public string Id { get; set; }
    }
    /// <summary>
    /// Carries the same pair of per-end flags that Entity holds as StartIsGJ and EndIsGJ, keyed by
    /// an integer Id.
    /// </summary>
    public class BeamLJType
    {
        public int Id { get; set; }
        public bool StartIsGJ { get; set; }
        public bool EndIsGJ { get; set; }
    }
}
