using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitDimension;
using ZENTANOR.RevitDimension.SplitCombin;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitDimension
{
    /// <summary>
    /// The dimension split as the host runs it, on a plan with a dimension between two lines.
    /// </summary>
    public class DimensionCommandTests : IDisposable
    {
        public DimensionCommandTests()
        {
            Selection.Answers.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
        }

        /// <summary>A plan of 1F with a dimension from the line at x 0 to the line at x 10.</summary>
        private static Dimension Plan(UIApplication uiapp)
        {
            Document doc = uiapp.ActiveUIDocument.Document;
            Level level = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
            ViewPlan plan = doc.AddElement(new ViewPlan { Name = "1F", ViewType = ViewType.FloorPlan, GenLevel = level });
            uiapp.ActiveUIDocument.ActiveView = plan;
            ReferenceArray references = new ReferenceArray();
            foreach (double x in new[] { 0.0, 10.0 })
            {
                references.Append(new Reference(doc.Create.NewModelCurve(Line.CreateBound(new XYZ(x, -1, 0), new XYZ(x, 1, 0)), null)));
            }
            DimensionType type = doc.AddElement(new DimensionType { Name = "线性尺寸标注样式" });
            return doc.Create.NewDimension(plan, Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)), references, type);
        }

        /// <summary>
        /// Runs the split command: the form raises the split on the host's Idling, the user picks
        /// the dimension and then the points; once the points run out the user closes the form.
        /// </summary>
        private static void RunSplit(UIApplication uiapp, Action<SplitForm> setUp)
        {
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorSplitForm(), uiapp, out message));
            SplitForm form = HostRun.Shown<SplitForm>();
            setUp(form);
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            HostRun.Answering(f => false, () => uiapp.RaiseIdling());
            Assert.True(form.IsDisposed);
        }

        private static double[] SegmentValues(Document doc)
        {
            Dimension dim = doc.FilterElements<Dimension>().Single();
            return dim.Segments.Cast<DimensionSegment>().Select(s => Math.Round(s.Value.Value, 6)).ToArray();
        }

        [Fact]
        public void SplitBreaksTheDimensionAtThePickedPoint()
        {
            UIApplication uiapp = HostRun.Open("Split.rvt");
            Dimension dim = Plan(uiapp);
            DimensionType type = dim.DimensionType;
            Selection.Answers.Enqueue(new Reference(dim, new XYZ(5, 0, 0), null));
            Selection.Answers.Enqueue(new XYZ(4, 2, 0));

            RunSplit(uiapp, form => HostRun.Find<RadioButton>(form, "rdoPick").Checked = true);

            Assert.Equal(new[] { 4.0, 6.0 }, SegmentValues(uiapp.ActiveUIDocument.Document));
            Assert.Equal(type.Id, uiapp.ActiveUIDocument.Document.FilterElements<Dimension>().Single().DimensionType.Id);
        }

        [Fact]
        public void SplitIntoPartsTakesTenPartsForACountBelowTwo()
        {
            UIApplication uiapp = HostRun.Open("SplitParts.rvt");
            Dimension dim = Plan(uiapp);
            Selection.Answers.Enqueue(new Reference(dim, new XYZ(5, 0, 0), null));

            RunSplit(uiapp, form =>
            {
                HostRun.Find<RadioButton>(form, "rdoPart").Checked = true;
                HostRun.Find<TextBox>(form, "txtPart").Text = "1";
            });

            Assert.Equal(Enumerable.Repeat(1.0, 10), SegmentValues(uiapp.ActiveUIDocument.Document));
        }
    }
}
