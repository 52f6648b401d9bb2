using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Teigha.Geometry;
using Xunit;
using ZENTANOR.DotNetDll;
using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.TsptInterfaceWrap;
using static Zentanor.Tests.TsptInterfaceWrap.DxfDrawing;

namespace Zentanor.Tests.TsptInterfaceWrap
{
    /// <summary>Reading a drawing into entity data, and picking entities out of it, as the import commands do.</summary>
    public class DwgMgdbWrappTests
    {
        static TddEntity Ent(string type, long handle, string layer = "0")
        {
            TddEntity e = type == "line" ? new TddLine() : type == "text" ? (TddEntity)new TddText() : new TddCircle();
            e.Handle = handle;
            e.Layer = layer;
            return e;
        }

        [Fact]
        public void TheModelSpaceEntitiesAreReadSortedByHandleAndOthersLeftOut()
        {
            DwgMgdbWrapp dwg = Read(
                Entity("CIRCLE", 5, "2B", 8, "柱", 62, 1, 10, 100, 20, 200, 30, 0, 40, 50),
                Entity("LINE", 5, "1A", 8, "梁", 10, 0, 20, 0, 30, 0, 11, 3000, 21, 0, 31, 0),
                Entity("POINT", 5, "1B", 8, "梁", 10, 1, 20, 1, 30, 0),
                Entity("LINE", 5, "1C", 8, "梁", 67, 1, 10, 0, 20, 0, 30, 0, 11, 1, 21, 0, 31, 0),
                Entity("ARC", 5, "20", 8, "梁", 10, 0, 20, 0, 30, 0, 40, 10, 50, 0, 51, 90));

            Assert.Equal(new[] { "AcDbLine", "AcDbArc", "AcDbCircle" }, dwg.DwgEntity.Select(e => e.RXClassName));
            TddLine line = (TddLine)dwg.DwgEntity[0];
            Assert.Equal(new[] { 0x1AL, 0x20, 0x2B }, dwg.DwgEntity.Select(e => e.Handle));
            Assert.Equal("1A", line.HandleHx);
            Assert.Equal(3000, line.EndPoint.x);
            Assert.Equal(3000, line.MaxExtents.x);
            TddArc arc = (TddArc)dwg.DwgEntity[1];
            Assert.Equal(Math.PI / 2, arc.EndAngle, 9);
            Assert.Equal(10, arc.EndPoint.y, 9);
            TddCircle circle = (TddCircle)dwg.DwgEntity[2];
            Assert.Equal(new[] { 100.0, 200, 50 }, new[] { circle.Center.x, circle.Center.y, circle.Radius });
            Assert.True(circle.Closed);
            Assert.Equal("1", circle.Color);
            Assert.Equal("BYLAYER", line.Color);
        }

        [Fact]
        public void RebarGradeCodesInTextBecomeTheRebarFontGlyphs()
        {
            DwgMgdbWrapp dwg = Read(Entity("TEXT", 5, "30", 8, "配筋", 10, 5, 20, 6, 30, 0, 40, 300, 1, "4%%13220×2%%130"));

            TddText text = (TddText)dwg.DwgEntity.Single();
            Assert.Equal("4\ue53220x2\ue530", text.TextString);
            Assert.Equal(300, text.Height);
            Assert.Equal(6, text.Position.y);
        }

        [Fact]
        public void EntitiesArePickedByLayer()
        {
            DwgMgdbWrapp dwg = Read(
                Entity("LINE", 5, "1", 8, "A", 11, 1),
                Entity("LINE", 5, "2", 8, "B", 11, 1),
                Entity("CIRCLE", 5, "3", 8, "C", 40, 1));

            Assert.Equal(new[] { 2L }, dwg.GetTddEntityLayer("B").Select(e => e.Handle));
            Assert.Equal(new[] { 1L, 3 }, dwg.GetTddEntityLayer(new List<string> { "A", "C" }).Select(e => e.Handle));
            Assert.Equal(new[] { 3L }, DwgMgdbWrapp.GetEntityList(dwg.DwgEntity, "AcDbCircle", "C").Select(e => e.Handle));
        }

        [Fact]
        public void EntitiesAreGroupedByRunsOfConsecutiveHandles()
        {
            List<TddEntity> list = new[] { 5L, 6, 7, 10 }.Select(h => Ent("text", h)).ToList();

            List<List<TddEntity>> groups = new DwgMgdbWrapp().GetTddEntityGroupHandle(list);

            Assert.Equal(new[] { "5,6,7", "10" }, groups.Select(g => string.Join(",", g.Select(e => e.Handle))));
        }

        [Fact]
        public void AGroupOfHandlesIsSplitAgainBeforeEachLineButTheFirst()
        {
            List<TddEntity> list = new List<TddEntity>
            {
                Ent("line", 1), Ent("text", 2), Ent("line", 3), Ent("text", 4), Ent("text", 8), Ent("line", 9)
            };

            List<List<TddEntity>> groups = new DwgMgdbWrapp().GetTddEntityGroup(list, typeof(TddText));

            Assert.Equal(new[] { "1,2", "3,4", "8", "9" }, groups.Select(g => string.Join(",", g.Select(e => e.Handle))));
        }

        [Fact]
        public void DeletingTheTempFileRemovesTheCopyAndKeepsTheDrawing()
        {
            string drawing = Write(Entity("LINE", 5, "1", 11, 1));
            DwgMgdbWrapp dwg = new DwgMgdbWrapp();
            dwg.ReadDwgFile(drawing);
            string copy = Path.Combine(AppBaseInfo.TempPath, "1F.dwg");
            Assert.True(File.Exists(copy));

            dwg.DeleteTempFile();

            Assert.False(File.Exists(copy));
            Assert.True(File.Exists(drawing));
            Assert.Single(dwg.DwgEntity);
        }

        [Fact]
        public void OffsetRotateTurnsAPointFirstAndThenMovesIt()
        {
            Point3d moved = new Point3d(1, 0, 0).TransformBy(DwgMgdbUtil.OffsetRotate(new Vector3d(10, 0, 0), Math.PI / 2));

            Assert.Equal(10, moved.X, 9);
            Assert.Equal(1, moved.Y, 9);
        }
    }
}
