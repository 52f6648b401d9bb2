using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using RelationOptions = ZENTANOR.DotNetDll.Geometry.RelationOptions;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitSign;
using ZENTANOR.RevitSign.SectionTag;
using ZENTANOR.RevitSign.Signs;
using Zentanor.Tests.RevitBaseDll;
using Zentanor.Tests.RevitText;

namespace Zentanor.Tests.RevitSign
{
    public class SignRuleTests : IDisposable
    {
        public SignRuleTests()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
            TaskDialog.Answers.Clear();
        }

        /// <summary>
        /// A level mark's family is named by its kind and, for the kinds with a direction, by the
        /// corner it opens to; the dot mark has no corner.
        /// </summary>
        [Fact]
        public void LevelMarksTakeTheFamilyOfTheirKindAndCorner()
        {
            PlanScene scene = new PlanScene("LevelFamilies.rvt");
            foreach (string name in new[] { "基线_左上", "基线_右下", "引出_左下", "T圆点" })
            {
                scene.AddSymbol(name, name, BuiltInCategory.OST_GenericAnnotation);
            }
            SignCreateParams signs = new SignCreateParams(new ExternalDataWrapper(scene.UIApp));

            Assert.Equal("基线_左上", signs.GetLevelTagSymbol(RelationOptions.LeftUp, LevelTagTypes.基线).Family.Name);
            Assert.Equal("基线_右下", signs.GetLevelTagSymbol(RelationOptions.RightDown, LevelTagTypes.基线).Family.Name);
            Assert.Equal("引出_左下", signs.GetLevelTagSymbol(RelationOptions.LeftDown, LevelTagTypes.引出_).Family.Name);
            Assert.Equal("T圆点", signs.GetLevelTagSymbol(RelationOptions.RightUp, LevelTagTypes.T圆点).Family.Name);
            Assert.Null(signs.GetLevelTagSymbol(RelationOptions.Override, LevelTagTypes.直标));
        }

        /// <summary>A section number already in use makes no section and tells the user.</summary>
        [Fact]
        public void SectionTagRefusesANumberInUse()
        {
            PlanScene scene = new PlanScene("SectionTagTaken.rvt");
            ViewFamilyType sectionType = scene.All<ViewFamilyType>().Single(t => t.ViewFamily == ViewFamily.Section);
            ViewSection existing = ViewSection.CreateSection(scene.Doc, sectionType.Id, new BoundingBoxXYZ());
            existing.Name = "1-1";
            Selection.Answers.Enqueue(new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(new XYZ(10, 0, 0));
            Selection.Answers.Enqueue(new XYZ(5, 3, 0));

            scene.RunForm<SectionTagForm>(new ZentanorSectionTag(), form => HostRun.Find<System.Windows.Forms.TextBox>(form, "txtViewName").Text = "1-1");

            Assert.Same(existing, scene.All<ViewSection>().Single());
            Assert.Contains(TaskDialog.Shown, shown => shown.Contains("剖面编号已存在"));
            Assert.Empty(scene.All<DetailCurve>());
        }
    }
}
