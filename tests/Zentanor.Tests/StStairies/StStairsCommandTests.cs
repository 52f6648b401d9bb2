using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies;
using ZENTANOR.StStairies;
using ZENTANOR.StStairies.StairsCheck;
using Zentanor.Tests.RevitBaseDll;
using Zentanor.Tests.Stairies;
using Xunit;

namespace Zentanor.Tests.StStairies
{
    public class StStairsCommandTests
    {
        [Theory]
        [InlineData(typeof(ZentanorSingleStStairCreate), "AT单跑直梯-中间层", BuiltInCategory.OST_GenericModel)]
        [InlineData(typeof(ZentanorDoubleParellelStStair), "AT双跑平行梯-中间层", BuiltInCategory.OST_Assemblies)]
        [InlineData(typeof(ZentanorThreeParellelStStair), "AT三折平行梯-中间层", BuiltInCategory.OST_Assemblies)]
        [InlineData(typeof(ZentanorTwoSeparateParellelStStair), "AT双分平行梯-中间层", BuiltInCategory.OST_GenericModel)]
        [InlineData(typeof(ZentanorTwoSeparateAngleStStair), "AT双分转角梯-中间层", BuiltInCategory.OST_StairsRuns)]
        [InlineData(typeof(ZentanorForfexStStair), "AT剪刀防火梯-中间层", BuiltInCategory.OST_Assemblies)]
        public void SlabStairsCommandPlacesTheFamilyOfItsTypeOnThePickedLine(Type command, string familyName, BuiltInCategory category)
        {
            UIApplication uiapp = StairsProject.Open(command.Name + ".rvt");
            Document doc = uiapp.ActiveUIDocument.Document;

            Assert.Equal(Result.Succeeded, StairsProject.Run((IExternalCommand)Activator.CreateInstance(command), uiapp, XYZ.Zero, new XYZ(10, 0, 0)));

            FamilyInstance placed = doc.FilterElements<FamilyInstance>().Single();
            Assert.Equal(familyName, placed.Symbol.Family.Name);
            Assert.Equal((int)category, placed.Symbol.Family.FamilyCategory.Id.IntegerValue);
        }

        [Fact]
        public void SetStairThroughCheckedChangesNothing()
        {
            UIApplication uiapp = StairsProject.Open("SetStairThroughChecked.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            int before = doc.FilterElements<Element>().Count;

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorSetStairThroughChecked(), uiapp, out message));
            Assert.Equal(before, doc.FilterElements<Element>().Count);
        }

        [Fact]
        public void StairCheckListsEveryRunAndLandingOfTheStairs()
        {
            UIApplication uiapp = StairsProject.Open("StairCheck.rvt");
            StairsProject.Run(new ZentanorDoubleParallelStairs(), uiapp, XYZ.Zero, new XYZ(10, 0, 0));
            var rows = new List<string>();

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorStairCheck(), uiapp, form =>
            {
                if (!(form is StairsRambleCheckForm)) return false;
                DataGridView grid = HostRun.Find<DataGridView>(form, "dgvResult");
                rows.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + ":" + r.Cells[2].Value));
                HostRun.Click(form, "btnClose");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "梯段:合格", "梯段:合格", "休息平台高度:合格", "休息平台进深:合格" }, rows);
        }
    }

    public class StairCheckRulesTests
    {
        /// <summary>
        /// Stairs 3000 high with one run of the given risers (tread 300, width 1200) and, when a
        /// depth is given, a landing of that depth at the given height.
        /// </summary>
        private static Stairs BuildStairs(int risers, double landingDepth, double landingHeight)
        {
            UIApplication uiapp = StairsProject.Open("Rules.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            List<Level> levels = doc.FilterElements<Level>();
            using (var scope = new StairsEditScope(doc, "rules"))
            {
                var stairs = (Stairs)doc.GetElement(scope.Start(levels[0].Id, levels[1].Id));
                stairs.DesiredRisersNumber = risers;
                double tread = 300.0.ConvertToAPI(), width = 1200.0.ConvertToAPI();
                var riserLines = Enumerable.Range(0, risers).Select(i => (Curve)Line.CreateBound(new XYZ(0, i * tread, 0), new XYZ(width, i * tread, 0))).ToList();
                StairsRun.CreateSketchedRun(doc, stairs.Id, 0, new List<Curve>(), riserLines, new List<Curve>());
                if (landingDepth > 0)
                {
                    double y = risers * tread, depth = landingDepth.ConvertToAPI();
                    var corners = new[] { new XYZ(0, y, 0), new XYZ(width, y, 0), new XYZ(width, y + depth, 0), new XYZ(0, y + depth, 0) };
                    var loop = CurveLoop.Create(Enumerable.Range(0, 4).Select(i => (Curve)Line.CreateBound(corners[i], corners[(i + 1) % 4])).ToList());
                    StairsLanding.CreateSketchedLanding(doc, stairs.Id, loop, landingHeight.ConvertToAPI());
                }
                scope.Commit();
                return stairs;
            }
        }

        private static string[] Failed(Stairs stairs)
        {
            return StairsRambleCheckForm.CheckStairs(stairs).Where(r => r.Value != null).Select(r => r.Key.ToString()).ToArray();
        }

        [Fact]
        public void RunsOfMoreThanEighteenRisersFail()
        {
            Assert.Empty(Failed(BuildStairs(18, 0, 0)));
            Assert.Equal(new[] { "StairRun" }, Failed(BuildStairs(19, 0, 0)));
        }

        [Fact]
        public void LandingsMustLieOnARunTopAndBeDeepEnough()
        {
            Assert.Empty(Failed(BuildStairs(10, 1200, 3000)));
            Assert.Equal(new[] { "LandingHeight", "LandingWidth" }, Failed(BuildStairs(10, 1100, 1500)));
        }
    }
}
