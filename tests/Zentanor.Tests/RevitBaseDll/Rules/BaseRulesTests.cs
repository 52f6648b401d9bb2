using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Xunit;

namespace Zentanor.Tests.RevitBaseDll.Rules
{
    /// <summary>
    /// The rules the add-in base gives every part: data kept on elements, unit conversion, element
    /// look-ups, parameter sets and free placement of family instances.
    /// </summary>
    public class BaseRulesTests
    {
        private static Document NewDocument(out ExternalDataWrapper wrapper)
        {
            UIApplication uiapp = new UIApplication(new Autodesk.Revit.ApplicationServices.Application());
            uiapp.OpenAndActivateDocument("Rules.rvt");
            wrapper = new ExternalDataWrapper(uiapp);
            return wrapper.Doc;
        }

        private static Wall AddWall(Document doc, XYZ start, XYZ end)
        {
            Level level = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            return Wall.Create(doc, Line.CreateBound(start, end), ElementId.InvalidElementId, level.Id, 10, 0, false, false);
        }

        [Fact]
        public void ElementDataKeepsValuesListsAndMapsPerKeyUntilDeleted()
        {
            ExternalDataWrapper wrapper;
            Document doc = NewDocument(out wrapper);
            Element info = doc.ProjectInformation;

            info.SetElementData(DataEnum.FloorNum, 3);
            info.SetElementData(DataEnum.GRID_ID, new List<int> { 1, 2 });
            info.SetElementData(DataEnum.LEVEL_INFO, new Dictionary<string, string> { { "1F", "0;3000" } });

            Assert.Equal(3, info.GetElementData<int>(DataEnum.FloorNum));
            Assert.Equal(new[] { 1, 2 }, info.GetElementData<IList<int>>(DataEnum.GRID_ID));
            Assert.Equal("0;3000", info.GetElementData<string, string>(DataEnum.LEVEL_INFO)["1F"]);
            // Another key, or another value type under the same key, is not the stored value.
            Assert.Equal(0, info.GetElementData<int>(DataEnum.ProjectNum));
            Assert.Null(info.GetElementData<string>(DataEnum.FloorNum));

            Assert.True(info.DeleteStorageEntity(DataEnum.FloorNum));
            Assert.Equal(0, info.GetElementData<int>(DataEnum.FloorNum));
            Assert.Equal(new[] { 1, 2 }, info.GetElementData<IList<int>>(DataEnum.GRID_ID));
        }

        [Fact]
        public void LengthsConvertBetweenMillimetresAndFeet()
        {
            Assert.Equal(1.0, 304.8.ConvertToAPI(), 9);
            Assert.Equal(3000.0, (3000.0).ToAPI().FromAPI(), 9);
            Assert.Equal(1.0, 1.0.ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / 0.028316846592, 9);
        }

        [Fact]
        public void ElementsAreFoundByClassPredicateBoxAndPoint()
        {
            ExternalDataWrapper wrapper;
            Document doc = NewDocument(out wrapper);
            Wall wall = AddWall(doc, XYZ.Zero, new XYZ(10, 0, 0));
            AddWall(doc, new XYZ(0, 20, 0), new XYZ(10, 20, 0));

            Assert.Equal(2, doc.FilterElements<Wall>().Count);
            Assert.Single(doc.FilterElements<Wall>(w => w.Id == wall.Id));
            Assert.Equal(new[] { wall.Id }, doc.GetElements(new BoundingBoxXYZ { Min = new XYZ(-1, -1, -1), Max = new XYZ(11, 1, 11) }).Select(e => e.Id));
            Assert.Equal(new[] { wall.Id }, doc.GetElements(new XYZ(5, 0, 5)).Select(e => e.Id));

            doc.Deletes(doc.FilterElements<Wall>());
            Assert.Empty(doc.FilterElements<Wall>());
        }

        [Fact]
        public void NamedParametersSetByNameAndBuiltInSkippingMissingAndReadOnly()
        {
            ExternalDataWrapper wrapper;
            Document doc = NewDocument(out wrapper);
            FamilySymbol symbol = doc.AddElement(new FamilySymbol(doc.AddElement(new Family { Name = "F" })) { Name = "T" });
            symbol.AddParameter("宽度", 0.0);
            symbol.AddParameter(BuiltInParameter.FAMILY_LEVEL_PARAM, ElementId.InvalidElementId);
            symbol.AddParameter("编号", "A").IsReadOnly = true;

            NamedParamSet ps = new NamedParamSet();
            ps.Add("宽度", 300.0.ToAPI());
            ps.Add(BuiltInParameter.FAMILY_LEVEL_PARAM, new ElementId(7));
            ps.Add("编号", "B");
            ps.Add("不存在", 1);
            FamilyInstanceCreate.ConfigSymbolParams(symbol, ps);

            Assert.Equal(300.0, symbol.GetParameterDouble("宽度").FromAPI(), 9);
            Assert.Equal(7, symbol.get_Parameter(BuiltInParameter.FAMILY_LEVEL_PARAM).AsElementId().IntegerValue);
            Assert.Equal("A", symbol.GetParameterString("编号"));
        }

        [Fact]
        public void FreeLayerPlacesOneInstancePerPickedPointUntilCancelled()
        {
            ExternalDataWrapper wrapper;
            Document doc = NewDocument(out wrapper);
            FamilySymbol symbol = doc.AddElement(new FamilySymbol(doc.AddElement(new Family { Name = "F" })) { Name = "T" });
            Selection.Answers.Clear();
            try
            {
                Selection.Answers.Enqueue(new XYZ(1, 2, 0));
                Selection.Answers.Enqueue(new XYZ(3, 4, 0));
                FamilyInstance[] placed;
                Result result = new FamilyInstanceCreate(wrapper).FreeLayerInstance(symbol, out placed);

                Assert.Equal(Result.Succeeded, result);
                Assert.Equal(new[] { new XYZ(1, 2, 0), new XYZ(3, 4, 0) }.Select(p => p.ToString()),
                    placed.Select(fi => ((LocationPoint)fi.Location).Point.ToString()));
                // Nothing picked: cancelled, with no instances.
                Assert.Equal(Result.Cancelled, new FamilyInstanceCreate(wrapper).FreeLayerInstance(symbol, out placed));
                Assert.Empty(placed);
            }
            finally
            {
                Selection.Answers.Clear();
            }
        }

        [Fact]
        public void GridCrossingsAreFoundAndKeptInsideThePickedBox()
        {
            ExternalDataWrapper wrapper;
            Document doc = NewDocument(out wrapper);
            Grid a = doc.Create.NewGrid(Line.CreateBound(new XYZ(0, 0, 0), new XYZ(0, 30, 0)));
            Grid b = doc.Create.NewGrid(Line.CreateBound(new XYZ(20, 0, 0), new XYZ(20, 30, 0)));
            Grid c = doc.Create.NewGrid(Line.CreateBound(new XYZ(-5, 10, 0), new XYZ(25, 10, 0)));

            XPointInfoArray crossings = c.GetXPointInfos(new List<Element> { a, b, c });
            Assert.Equal(new[] { "0,10", "20,10" }, crossings.Points.Select(p => p.X + "," + p.Y).OrderBy(s => s));

            XPointInfoArray inBox = crossings.GetFixboxXPointInfoArray(new PickedBox(new XYZ(-1, 5, 0), new XYZ(5, 15, 0)));
            Assert.Equal(new XYZ(0, 10, 0).ToString(), inBox.Single().Point.ToString());
        }

        [Fact]
        public void PickedBoxMeetsCurvesThatCrossItWithoutAnEndInside()
        {
            PickedBox box = new PickedBox(new XYZ(0, 0, 0), new XYZ(10, 10, 0));
            Assert.True(box.IsIntersectCurve(Line.CreateBound(new XYZ(-5, 5, 0), new XYZ(15, 5, 0))));
            Assert.False(box.IsIntersectCurve(Line.CreateBound(new XYZ(-5, 15, 0), new XYZ(15, 15, 0))));
            Assert.True(new PickedBox(new XYZ(1, 1, 0), new XYZ(1, 5, 0)).IsEmpty());
        }

        [Fact]
        public void APointOffACurvedFaceIsNotInIt()
        {
            Face face = new CylindricalFace(XYZ.Zero, XYZ.BasisZ, XYZ.BasisX, 1, new EdgeArrayArray());
            Assert.False(face.IsInFace(new XYZ(5, 0, 0)));
        }

        [Fact]
        public void CollinearTouchingLinesAreMergedIntoOne()
        {
            CurveArray array = new List<Curve>
            {
                Line.CreateBound(new XYZ(0, 0, 0), new XYZ(5, 0, 0)),
                Line.CreateBound(new XYZ(5, 0, 0), new XYZ(9, 0, 0)),
                Line.CreateBound(new XYZ(0, 3, 0), new XYZ(5, 3, 0)),
            }.ToCurveArray();

            CurveArray merged = array.CombinOnLineCurves();
            Assert.Equal(2, merged.Size);
            Assert.Contains(merged.Cast<Curve>(), c => c.Length > 8.99 && c.Length < 9.01);
        }
    }
}
