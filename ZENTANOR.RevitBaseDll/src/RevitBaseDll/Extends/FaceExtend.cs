/*
 * Extension methods on Revit faces: area comparison, points sampled from the UV bounding box,
 * edges, curves and triangulated vertices, normal lines and planes, and lines found across a face.
 * GetEdges feeds both GetCurves and GetLine(Line), and GetLine(Line) in turn serves
 * GetLine(UVDirection). GetPoints feeds the horizontal and parallel tests, and GetPlane feeds
 * IsInFace. Coordinate, length and area comparisons go through the tolerant IsEqual extension.
 */
namespace ZENTANOR.RevitBaseDll.Extends
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using Autodesk.Revit.DB;

    using ZENTANOR.RevitBaseDll;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.DotNetDll;

    public static class FaceExtend
    {
        /// <summary>
        /// Areas within the IsEqual tolerance tie, and a larger area sorts later.
        /// </summary>
        public static int CompareTo(this Face face1,Face face2)
        {
            if (face1.Area.IsEqual(face2.Area)) return 0;
            if (face1.Area > face2.Area) return 1;
            return -1;
        }

        /// <summary>
        /// Evaluates the face at the max corner of its UV bounding box; on a trimmed face that
        /// corner need not lie inside the face's edges.
        /// </summary>
        public static XYZ MaxPoint(this Face face)
        {
            BoundingBoxUV bx = face.GetBoundingBox();
            return face.Evaluate(bx.Max);
        }

        public static XYZ MinPoint(this Face face)
        {
            BoundingBoxUV bx = face.GetBoundingBox();
            return face.Evaluate(bx.Min);
        }

        /// <summary>
        /// Uses the midpoint of the UV box corners, not the area centroid of the face.
        /// </summary>
        public static XYZ MiddlePoint(this Face face)
        {
            BoundingBoxUV bx = face.GetBoundingBox();
            UV uv = bx.Min.MiddlePoint(bx.Max);
            return face.Evaluate(uv);
        }

        /// <summary>
        /// Returns null for any face that is not a PlanarFace. The line starts at the transformed
        /// middle point and follows the transformed normal.
        /// </summary>
        public static Line NormalLine(this Face face,Transform tf)
        {
            Line line = null;
            PlanarFace face1 = face as PlanarFace;
            if (face1 != null)
            {
                // 1000 goes through ConvertToAPI first, so the line length is the converted value
                // and not 1000 in internal units.
                double height = 1000;
                height = height.ConvertToAPI();

                XYZ point = face1.MiddlePoint();
                point = tf.OfPoint(point);

                XYZ normal = tf.OfVector(face1.Normal);
                line = point.PointToLine(normal, height, false);

            }
            return line;
        }

        /// <summary>
        /// Intersects every edge with the probe line and builds a line only when exactly two hits
        /// are found; zero, one, or three or more hits give null. For example, a probe crossing two
        /// opposite sides of a rectangle yields the segment between those crossings.
        /// </summary>
        public static Line GetLine(this Face face,Line line)
        {
            Line result = null;
            List<XYZ> points = new List<XYZ>();

            List<Edge> edges = face.GetEdges();

            foreach (Edge edge in edges)
            {
                Curve curve = edge.AsCurve();
                // Edges the probe misses give null and are skipped.
                XYZ point = CurveExtend.GetIntersection(curve, line);
                  if( point != null) points.Add(point);
            }
            if (points.Count == 2)
            {
                result = PubMethodR.CreateBound(points[0], points[1]);
            }

            return result ;
        }

        /// <summary>
        /// Builds a probe across the MinPoint/MaxPoint box along X or Y through the box's middle,
        /// first sloping from min Z to max Z and, if that does not hit exactly two edges, again
        /// flat at mid Z.
        /// </summary>
        public static Line GetLine(this Face face,UVDirection dir)
        {
            Line result = null;
            XYZ maxPoint = face.MaxPoint();
            XYZ minPoint = face.MinPoint();
            XYZ mid = maxPoint.MiddlePoint(minPoint);
            XYZ Start = null;
            XYZ End = null;
            Line line = null;

            UVDirection uvdir = dir;
            switch (uvdir)
            {
                case UVDirection.X:

                    Start = new XYZ(minPoint.X, mid.Y, minPoint.Z);
                    End = new XYZ(maxPoint.X, mid.Y, maxPoint.Z);

                    break;
                // 如果是Y方向，想Y方向发射射线 
                case UVDirection.Y:

                    Start = new XYZ(mid.X, minPoint.Y, minPoint.Z);
                    End = new XYZ(mid.X, maxPoint.Y, maxPoint.Z);

                    break;
                // Any direction other than X or Y leaves Start and End null when NewLine is
                // called.
                default:
                    break;
            }

            line = XYZExtend.NewLine(Start, End);

            result = face.GetLine(line);

            // Second attempt with a horizontal probe at mid.Z, for faces where the sloped first
            // probe does not yield two edge hits.
            if (result == null)
            {
                UVDirection uvdir2 = dir;
                switch (uvdir2)
                {
                    case UVDirection.X:

                        Start = new XYZ(minPoint.X, mid.Y, mid.Z);
                        End = new XYZ(maxPoint.X, mid.Y, mid.Z);

                        break;
                    // 如果是Y方向，想Y方向发射射线 
                    case UVDirection.Y:

                        Start = new XYZ(mid.X, minPoint.Y, mid.Z);
                        End = new XYZ(mid.X, maxPoint.Y, mid.Z);

                        break;
                    default:
                        break;
                }

                line = XYZExtend.NewLine(Start, End);

                result = face.GetLine(line);
            }

            return result;
        }

        /// <summary>
        /// Flattens every edge loop of the face into one list, loop by loop, in iteration order.
        /// </summary>
        public static List<Edge> GetEdges(this Face face)
        {
            List<Edge> edges = new List<Edge>();

            foreach (EdgeArray loop in face.EdgeLoops)
            {
                foreach (Edge ed in loop)
                {
                    edges.Add(ed);
                }

            }
            return edges;
        }

        public static List<Curve> GetCurves(this Face face,Transform tf = null)
        {
            List<Curve> result = new List<Curve>();
            List<Edge> list = face.GetEdges();
            foreach(Edge edge in list)
            {
                if (tf != null)
                {
                    // With tf, each edge curve is transformed by GetTransformedEx; without it, the
                    // curves stay in the face's own coordinates.
                    result.Add(edge.AsCurve().GetTransformedEx(tf));
                }
                else
                {
                    result.Add(edge.AsCurve());
                }
            }
            return result;
        }

        public static List<XYZ> GetPoints(this Face face)
        {
            List<XYZ> result = new List<XYZ>();

            // The vertices come from the face's triangulation mesh, so a curved face yields many
            // approximating points.
            List<XYZ> points = face.Triangulate().Vertices as List<XYZ>;

            foreach (XYZ point in points)
            {
                result.Add(point);
            }
            return result;
        }

        /// <summary>
        /// Compares each vertex's Z with the previous one within tolerance and stops at the first
        /// jump; an empty vertex list counts as horizontal.
        /// </summary>
        public static bool IsHorizontalFace(this Face face)
        {
            List<XYZ> points = face.GetPoints();

            double? lastZ = null;
            bool key = true;
            foreach (XYZ point in points)
            {
                if (lastZ == null || lastZ.Value.IsEqual(point.Z))
                {
                    lastZ = point.Z;
                }
                else
                {
                    key = false;
                    break;
                }
            }
            return key;
        }

        /// <summary>
        /// Needs at least three vertices. The normal is the cross product of two edges spanned by
        /// the first three, and the line counts as parallel when the absolute dot product of that
        /// normal with the line's direction is under 0.1. Neither vector is normalised, so e.g. a
        /// normal of (0,0,4) and a direction of (1,0,0.02) give 0.08, which counts as parallel.
        /// </summary>
        public static bool IsParallel(this Face face,Line line)
        {
            List<XYZ> points = face.GetPoints();
            XYZ pt1 = points[0] - points[1];
            XYZ pt2 = points[1] - points[2];
            XYZ pt3 = line.StartPoint().Subtract(line.EndPoint());
            XYZ faceNormal = pt1.CrossProduct(pt2);
            double dFlag = Math.Abs(faceNormal.DotProduct(pt3));
            if (dFlag < 0.1) return true;
            return false;
        }

        /// <summary>
        /// Returns null for non-planar faces, so IsInFace answers false for them. With tf, both the
        /// origin and the normal are transformed.
        /// </summary>
        public static Plane GetPlane(this Face face, Transform tf = null)
        {
            PlanarFace pface = face as PlanarFace;
            if (pface != null)
            {
                if (tf != null)
                {
                    // Planes are created through ExternalDataWrapper.Current.AppCreater, so this
                    // shared wrapper has to be in place before GetPlane is called.
                    return ExternalDataWrapper.Current.AppCreater.NewPlane(tf.OfVector(pface.Normal), pface.Origin.TransformPoint(tf));
                }
                else
                {
                    return ExternalDataWrapper.Current.AppCreater.NewPlane(pface.Normal, pface.Origin);
                }
            }
            return null;
        }

        /// <summary>
        /// Checks the point only against the face's plane, not against its edges, so any point on
        /// the plane counts, even one outside the face.
        /// </summary>
        public static bool IsInFace(this Face face, XYZ point, Transform tf = null)
        {
            Plane plane = face.GetPlane(tf);
            if (plane != null && plane.Distance(point).IsEqual(0))
            {
                return true;
            }
            return false;
        }
    }

}
