using System;
using System.Collections.Generic;
using System.Drawing;
using ZENTANOR.DotNetDll.Geometry;
using Xunit;

namespace Zentanor.Tests.DotNetDll
{
    public class GeometryTests
    {
        [Fact]
        public void XYZComparerOrdersByZThenYThenXWithinTolerance()
        {
            var points = new List<ZentanorXYZ>
            {
                new ZentanorXYZ(0, 0, 2), new ZentanorXYZ(9, 9, 1), new ZentanorXYZ(5, 0, 1), new ZentanorXYZ(1, 0, 1)
            };
            points.Sort(new XYZComparer());
            Assert.Equal(new[] { "1,0,1", "5,0,1", "9,9,1", "0,0,2" }, points.ConvertAll(ZentanorGeoUtil.XYZToString));
            IComparer<ZentanorXYZ> comparer = new XYZComparer();
            Assert.Equal(0, comparer.Compare(new ZentanorXYZ(1, 2, 3), new ZentanorXYZ(1.000001, 2, 3)));
        }

        [Fact]
        public void ShiftedPointSurvivesTheTextRoundTrip()
        {
            // A node plus its eccentricity goes through XYZToString, as the T3PT import does.
            ZentanorXYZ shifted = new ZentanorXYZ(1000, 2000, 3000) + new ZentanorXYZ(0, -50, 25.5);
            ZentanorXYZ back = ZentanorGeoUtil.StringToXYZ("(" + ZentanorGeoUtil.XYZToString(shifted) + ")");
            Assert.True(ZentanorGeoUtil.IsEqual(new ZentanorXYZ(1000, 1950, 3025.5), back));
        }

        [Fact]
        public void TransformPointAppliesBasesThenOrigin()
        {
            var transform = new ZentanorTransform();
            transform.set_Basis(0, new ZentanorXYZ(0, 1, 0));
            transform.set_Basis(1, new ZentanorXYZ(-1, 0, 0));
            transform.Origin = new ZentanorXYZ(10, 0, 5);
            ZentanorXYZ p = ZentanorGeoUtil.TransformPoint(new ZentanorXYZ(2, 3, 1), transform);
            Assert.True(ZentanorGeoUtil.IsEqual(new ZentanorXYZ(7, 2, 6), p));
            Assert.True(ZentanorGeoUtil.IsEqual(new ZentanorXYZ(1, 2, 3), ZentanorGeoUtil.TransformPoint(new ZentanorXYZ(1, 2, 3), new ZentanorTransform())));
        }

        [Fact]
        public void PositiveBulgeGivesCounterclockwiseArc()
        {
            ZentanorXYZ center;
            double radius, start, end;
            ZentanorGeoUtil.GetArcInfo(new ZentanorXYZ(0, 0), new ZentanorXYZ(2, 0), 1, out center, out radius, out start, out end);
            Assert.True(ZentanorGeoUtil.IsEqual(new ZentanorXYZ(1, 0), center));
            Assert.Equal(1, radius, 6);
            Assert.Equal(Math.PI, start, 6);
            Assert.Equal(2 * Math.PI, end, 6);
        }

        [Fact]
        public void FixAngleFoldsIntoOneTurnAndSnaps()
        {
            Assert.Equal(4.7123889803844, ZentanorGeoUtil.FixAngle(-Math.PI / 2));
            Assert.Equal(0.0, ZentanorGeoUtil.FixAngle(4 * Math.PI + 0.0000001));
            Assert.Equal(6.2831853071796, ZentanorGeoUtil.FixAngle(2 * Math.PI));
        }

        [Fact]
        public void RelationsFollowCadAndGraphicsAxes()
        {
            var relation = new TwoPointRelation(new PointF(0, 0), new PointF(1, 1));
            Assert.Equal(RelationOptions.RightUp, relation.RelationCAD);
            Assert.Equal(RelationOptions.RightDown, relation.RelationGraphics);
            Assert.Equal(RelationOptions.LeftDown, new TwoPointRelation(new PointF(0, 0), new PointF(-1, -1)).RelationCAD);
            Assert.Equal(RelationOptions.Left, new HTwoPointRelation(new PointF(5, 5), new PointF(2, 9)).RelationGraphics);
            Assert.Equal(RelationOptions.Down, new VTwoPointRelation(new PointF(5, 5), new PointF(2, 9)).RelationGraphics);
            Assert.True(RelationOptionDirection.IsSameDirectionH(RelationOptions.LeftUp, RelationOptions.Left));
            Assert.False(RelationOptionDirection.IsSameDirectionV(RelationOptions.Left, RelationOptions.LeftUp));
        }

        [Fact]
        public void AngleIsSignedCounterclockwise()
        {
            var o = new Geometry2d.PointD(1, 1);
            Assert.Equal(Math.PI / 2, Geometry2d.Angle(o, new Geometry2d.PointD(2, 1), new Geometry2d.PointD(1, 3)), 9);
            Assert.Equal(-Math.PI / 2, o.Angle(new Geometry2d.PointD(1, 3), new Geometry2d.PointD(2, 1)), 9);
        }

        [Fact]
        public void SegmentTestsAndFootOfPerpendicular()
        {
            var seg = new Geometry2d.LineSeg(new Geometry2d.PointD(0, 0), new Geometry2d.PointD(4, 0));
            Assert.True(seg.Online(new Geometry2d.PointD(3, 0)));
            Assert.False(Geometry2d.Online(seg, new Geometry2d.PointD(5, 0)));
            Assert.False(Geometry2d.Online(seg, new Geometry2d.PointD(2, 0.1)));
            Assert.Equal(new Geometry2d.PointD(6, 0), Geometry2d.PerpenDicular(new Geometry2d.PointD(6, 2), seg));
        }

        [Fact]
        public void PolygonOrientationAreaAndCentre()
        {
            var square = new[] { new Geometry2d.PointD(0, 0), new Geometry2d.PointD(2, 0), new Geometry2d.PointD(2, 2), new Geometry2d.PointD(0, 2) };
            Assert.True(Geometry2d.IsConterClock(4, square));
            Assert.Equal(4, Geometry2d.AreaOfPolygon(4, square), 9);
            Geometry2d.PointD centre = null;
            Assert.True(Geometry2d.CoreExist(4, square, ref centre));
            Assert.Equal(new Geometry2d.PointD(1, 1), centre);
            Assert.True(Geometry2d.IsConvex(4, square));
            var bowTie = new[] { square[0], square[2], square[1], square[3] };
            Assert.False(Geometry2d.IsSimple(4, bowTie));
            Assert.True(Geometry2d.IsSimple(4, square));
            Array.Reverse(square);
            Assert.False(Geometry2d.IsConterClock(4, square));
        }

        [Fact]
        public void CircleThroughThreePoints()
        {
            Geometry2d.PointD centre = null;
            double r = 0;
            Assert.True(Geometry2d.GetCircle(new Geometry2d.PointD(0, 1), new Geometry2d.PointD(1, 0), new Geometry2d.PointD(-1, 0), ref centre, ref r));
            Assert.Equal(1, r, 9);
            Assert.Equal(0, Geometry2d.Dist(centre, new Geometry2d.PointD(0, 0)), 9);
            Assert.False(Geometry2d.GetCircle(new Geometry2d.PointD(0, 0), new Geometry2d.PointD(1, 1), new Geometry2d.PointD(2, 2), ref centre, ref r));
        }

        [Fact]
        public void FormulaWithAPowerIsEvaluated()
        {
            // A family parameter's formula with its parameter values, as the family forms evaluate it.
            var values = new System.Collections.Hashtable { { "b", 300 } };
            Assert.Equal("90000", new ZENTANOR.DotNetDll.CalculateExpress().Execute("b^2", values));
            Assert.Equal("1000", ZENTANOR.DotNetDll.CalculateExpress.Execute2("2*5^2*(4-2)^2*5"));
        }
    }
}
