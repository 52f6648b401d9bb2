using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitText;
using ZENTANOR.RevitText.Text;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.RevitText
{
    /// <summary>The two other ways of the multi-line text: editing the selected note, and taking the text of a picked one.</summary>
    public class TextRuleTests : IDisposable
    {
        public TextRuleTests()
        {
            Selection.Answers.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
        }

        [Fact]
        public void MuitTextRewritesTheSelectedNoteInPlace()
        {
            PlanScene scene = new PlanScene("MuitTextEdit.rvt");
            TextNote note = scene.AddNote("旧文字", new XYZ(1, 1, 0));
            scene.UIApp.ActiveUIDocument.Selection.Elements.Add(note);
            string shownText = null;

            scene.Execute(new ZentanorMuitText(), form =>
            {
                if (!(form is MutiText)) return false;
                TextBox content = HostRun.Find<TextBox>(form, "txtContent");
                shownText = content.Text;
                content.Text = "新文字";
                HostRun.Find<Button>(form, "btnOK").PerformClick();
                return true;
            });

            Assert.Equal("旧文字", shownText);
            Assert.Equal("新文字", scene.All<TextNote>().Single().Text);
            Assert.True(note.Coord.IsAlmostEqualTo(new XYZ(1, 1, 0)));
        }

        [Fact]
        public void MuitTextReopensWithTheTextOfThePickedNote()
        {
            PlanScene scene = new PlanScene("MuitTextPick.rvt");
            TextNote picked = scene.AddNote("拾取的文字", new XYZ(0, 0, 0));
            Selection.Answers.Enqueue(picked);
            Selection.Answers.Enqueue(new XYZ(8, 2, 0));
            int shown = 0;

            scene.Execute(new ZentanorMuitText(), form =>
            {
                if (!(form is MutiText)) return false;
                shown++;
                if (shown == 1)
                {
                    HostRun.Find<Button>(form, "btnSelect").PerformClick();
                }
                else
                {
                    Assert.Equal("拾取的文字", HostRun.Find<TextBox>(form, "txtContent").Text);
                    HostRun.Find<Button>(form, "btnOK").PerformClick();
                }
                return true;
            });

            Assert.Equal(2, shown);
            TextNote placed = scene.All<TextNote>().Single(n => n.Id != picked.Id);
            Assert.Equal("拾取的文字", placed.Text);
            Assert.True(placed.Coord.IsAlmostEqualTo(new XYZ(8, 2, 0)));
        }
    }
}
