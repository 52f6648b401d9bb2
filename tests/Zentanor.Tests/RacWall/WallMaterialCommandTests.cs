using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RacWall;
using ZENTANOR.RacWall.Walls;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RacWall
{
    /// <summary>
    /// The wall insulation commands as the host runs them: the walls are boxed, the insulation
    /// form is confirmed with its preset layers, and the walls get a layered type of their own.
    /// </summary>
    public class WallMaterialCommandTests : IDisposable
    {
        public WallMaterialCommandTests()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
        }

        /// <summary>A 200 mm concrete wall of a type with the given function (0 interior, 1 exterior).</summary>
        private static Wall OpenWithWall(string fileName, int function, out UIApplication uiapp)
        {
            uiapp = HostRun.Open(fileName);
            Document doc = uiapp.ActiveUIDocument.Document;
            Level level = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            Material concrete = doc.AddElement(new Material { Name = "结构-钢筋混凝土" });
            WallType type = doc.AddElement(new WallType { Name = "常规 - 200mm", Kind = WallKind.Basic });
            type.SetCompoundStructure(new CompoundStructure(new List<CompoundStructureLayer> { new CompoundStructureLayer(200.0.ConvertToAPI(), MaterialFunctionAssignment.Structure, concrete.Id) }));
            type.AddParameter(BuiltInParameter.FUNCTION_PARAM, function);
            using (Transaction t = new Transaction(doc, "wall"))
            {
                t.Start();
                Wall wall = Wall.Create(doc, Line.CreateBound(XYZ.Zero, new XYZ(10, 0, 0)), type.Id, level.Id, 10, 0, false, true);
                t.Commit();
                return wall;
            }
        }

        /// <summary>Runs the command with the walls boxed, confirming its form with the preset layers.</summary>
        private static Result Run<TForm>(IExternalCommand command, UIApplication uiapp, Wall wall) where TForm : Form
        {
            Selection.Answers.Enqueue(new List<Element> { wall });
            string message;
            return HostRun.ExecuteAnswering(command, uiapp, form =>
            {
                if (!(form is TForm)) return false;
                HostRun.Click(form, "btnOK");
                return true;
            }, out message);
        }

        private static double Thickness(WallType type)
        {
            return type.GetCompoundStructure().GetLayers().Sum(l => l.Width).ConvertFromAPI();
        }

        [Fact]
        public void WallMaterialGivesTheExteriorWallAnInsulatedTypeAndKeepsItsOuterFace()
        {
            UIApplication uiapp;
            Wall wall = OpenWithWall("WallMaterial.rvt", 1, out uiapp);
            Document doc = uiapp.ActiveUIDocument.Document;
            XYZ orientation = wall.Orientation;

            Assert.Equal(Result.Succeeded, Run<WallMaterial>(new ZentanorWallMaterial(), uiapp, wall));

            Wall result = doc.FilterElements<Wall>().Single();
            Assert.Equal("常规 - 200mm - A", result.WallType.Name);
            IList<CompoundStructureLayer> layers = result.WallType.GetCompoundStructure().GetLayers();
            Assert.Contains(layers, l => l.Function == MaterialFunctionAssignment.Insulation);
            Assert.Contains(layers, l => l.Function == MaterialFunctionAssignment.Structure);
            // The copy moves by half the change of thickness along the exterior side, so the outer
            // face stays where it was.
            double thickness = Thickness(result.WallType);
            XYZ moved = ((LocationCurve)result.Location).Curve.GetEndPoint(0) - XYZ.Zero;
            Assert.True(moved.IsAlmostEqualTo(orientation * ((200 - thickness) / 2).ConvertToAPI()));
        }

        [Fact]
        public void WallMaterialLeavesInteriorWallsAlone()
        {
            UIApplication uiapp;
            Wall wall = OpenWithWall("WallMaterialInteriorOnly.rvt", 0, out uiapp);

            Assert.Equal(Result.Cancelled, Run<WallMaterial>(new ZentanorWallMaterial(), uiapp, wall));

            Assert.Equal("常规 - 200mm", wall.WallType.Name);
        }

        [Fact]
        public void WallMaterialInteriorGivesTheInteriorWallAnInsulatedTypeOnItsCentreLine()
        {
            UIApplication uiapp;
            Wall wall = OpenWithWall("WallMaterialInterior.rvt", 0, out uiapp);
            Document doc = uiapp.ActiveUIDocument.Document;

            Assert.Equal(Result.Succeeded, Run<WallMaterialInterior>(new ZentanorWallMaterialInterior(), uiapp, wall));

            Wall result = doc.FilterElements<Wall>().Single();
            Assert.Same(wall, result);
            Assert.Equal("常规 - 200mm - 内保温", result.WallType.Name);
            Assert.Contains(result.WallType.GetCompoundStructure().GetLayers(), l => l.Function == MaterialFunctionAssignment.Insulation);
            Assert.True(((LocationCurve)result.Location).Curve.GetEndPoint(0).IsAlmostEqualTo(XYZ.Zero));
        }
    }
}
