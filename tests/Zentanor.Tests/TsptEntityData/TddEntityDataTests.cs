using System;
using Xunit;
using ZENTANOR.TsptEntityData.DatabaseServices;
using static Zentanor.Tests.TsptInterfaceWrap.DxfDrawing;

namespace Zentanor.Tests.TsptEntityData
{
    /// <summary>The entity data that the drawing's polylines and solids become, as the slab and column imports read it.</summary>
    public class TddEntityDataTests
    {
        [Fact]
        public void APolylineHoldsOneEntryPerVertexInEachListItHas()
        {
            TddPolyline pline = (TddPolyline)Read(Entity("LWPOLYLINE", 5, "40", 8, "板", 90, 3, 70, 0,
                10, 0, 20, 0, 10, 100, 20, 0, 42, 1, 10, 100, 20, 100)).DwgEntity[0];

            Assert.Equal(3, pline.NumberOfVertices);
            Assert.Equal(new[] { TddSegmentType.Line, TddSegmentType.Arc, TddSegmentType.Empty },
                new[] { pline.GetSegmentType(0), pline.GetSegmentType(1), pline.GetSegmentType(2) });
            Assert.Equal(100, pline.GetPoint3dAt(2).y);
            Assert.Equal(1, pline.GetBulgeAt(1));
            Assert.Equal(0, pline.GetBulgeAt(2));
            Assert.False(pline.HasWidth);
            Assert.Throws<ArgumentOutOfRangeException>(() => pline.GetStartWidthAt(0));
        }

        [Fact]
        public void ASolidKeepsAllFourCornersAlsoWhenOneIsAtTheOrigin()
        {
            TddSolid whole = (TddSolid)Read(Entity("SOLID", 5, "50", 10, 1, 20, 1, 11, 5, 21, 1, 12, 1, 22, 5, 13, 5, 23, 5)).DwgEntity[0];
            TddSolid cut = (TddSolid)Read(Entity("SOLID", 5, "51", 10, 1, 20, 1, 11, 0, 21, 0, 12, 1, 22, 5, 13, 5, 23, 5)).DwgEntity[0];

            Assert.Equal(4, whole.NumberOfPoints);
            Assert.Equal(5, whole.GetPointAt(3).y);
            Assert.Equal(4, cut.NumberOfPoints);
            Assert.Equal(0, cut.GetPointAt(1).x);
            Assert.Equal(5, cut.GetPointAt(3).y);
        }
    }
}
