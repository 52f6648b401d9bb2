/*
 * Represents a plan-view graph node at an XYZ vertex and records the arc edges attached to it.
 * Each edge is tagged with the direction angle from this node toward the edge's other end.
 * AddArcInfo keeps that list free of duplicates and sorted by angle, so ArcEdgeAngles and ArcEdges
 * list the edges counterclockwise from +X, and Degree is their count. Node equality compares only
 * X and Y within a fixed tolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class NodePoint : IEquatable<NodePoint>
    {
        const double PRECISION = 0.00001;
        public NodePoint(XYZ vertex)
        {
            this.Vertex = vertex;
            // Index starts at -1 and can only be set from inside this assembly.
            Index = -1;
            this.arcEdgeAngles = new List<ArcEdgeAngle>();
        }
        public XYZ Vertex { get; set; }
        public int Index { get; internal set; }

        public int Degree { get { return this.arcEdgeAngles.Count; } }

        public void Reset()
        {
        }

        public bool Equals(NodePoint other)
        {
            if (other == null)
                return false;
            double dx = Math.Abs(Vertex.X - other.Vertex.X);
            double dy = Math.Abs(Vertex.Y - other.Vertex.Y);
            // Z is ignored: two points are equal when they are closer than PRECISION in both X and
            // Y.
            return dx < PRECISION && dy < PRECISION;
        }


        List<ArcEdgeAngle> arcEdgeAngles;
        public class ArcEdgeAngle
        {
            public ArcEdgeAngle(ArcEdge arcEdge, double angle)
            {
                this.ArcEdge = arcEdge;
                this.Angle = angle;
            }
            public ArcEdge ArcEdge { get; private set; }
            public double Angle { get; private set; }
        }
        public ArcEdgeAngle[] ArcEdgeAngles
        {
            get { return this.arcEdgeAngles.ToArray(); }
        }

        public ArcEdge[] ArcEdges
        {
            get
            {
                List<ArcEdge> arcEdges = new List<ArcEdge>();
                foreach (ArcEdgeAngle arcEA in arcEdgeAngles)
                {
                    arcEdges.Add(arcEA.ArcEdge);
                }
                return arcEdges.ToArray();
            }
        }
        class ArcEdgeAngleCompare : IComparer<NodePoint.ArcEdgeAngle>
        {

            public int Compare(NodePoint.ArcEdgeAngle x, NodePoint.ArcEdgeAngle y)
            {
                if (x.Angle.IsThan(y.Angle))
                    return 1;
                else if (x.Angle.IsLess(y.Angle))
                    return -1;
                else
                    return 0;
            }
        }
        public void AddArcInfo(ArcEdge arcEdge)
        {
            // An edge that is already recorded is skipped, so Degree counts each edge once.
            foreach (ArcEdgeAngle arcEA in arcEdgeAngles)
            {
                if (arcEA.ArcEdge.Equals(arcEdge))
                    return;
            }
            NodePoint other = this;
            // The angle is measured from this node toward the far endpoint of the edge.
            NodePoint self = arcEdge.GetOtherPoint(other);
            double angle = other.ComputeLocalAngle(self);
            arcEdgeAngles.Add(new ArcEdgeAngle(arcEdge, angle));

            // Re-sorting after each insert keeps the list in ascending angle order. Angles that
            // the comparer finds neither greater nor less are treated as ties.
            arcEdgeAngles.Sort(new ArcEdgeAngleCompare());
        }

        public override bool Equals(object obj)
        {
            NodePoint npObj = obj as NodePoint;

            return base.Equals(npObj);
        }
        public override string ToString()
        {
            string str = "{0} = {1}";
            return string.Format(str, this.Index, Vertex.ToString2d());
        }
        public override int GetHashCode()
        {
            return Vertex.GetHashCode();
        }
        public double ComputeLocalAngle(NodePoint other)
        {
            NodePoint first = this;
            NodePoint second = other;
            double dxx = second.Vertex.X - first.Vertex.X;
            double dyy = second.Vertex.Y - first.Vertex.Y;
            // A zero dy is replaced with a tiny positive value to avoid dividing by zero. This
            // maps due +X to 0 and due -X to 180.
            if (dyy == 0)
            {
                dyy = 0.000000000000000000001;
            }
            // Produces the counterclockwise angle from +X in degrees, within [0, 360). For
            // example, dx=1, dy=1 gives 45; dx=0, dy=-1 gives 270; dx=1, dy=-1 gives 315.
            double dneiji = Math.PI - Math.PI / 2 * Math.Sign(dyy) - Math.Atan(dxx / dyy);
            dneiji = dneiji * 180 / Math.PI;
            return dneiji;

        }

    }

}
