using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.AsistCommand;
using ZENTANOR.AsistCommand.Forms;
using ZENTANOR.AsistCommand.HelperClass;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using Zentanor.AsistCommand.Forms;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.AsistCommand
{
    public class AsistCommandTests
    {
        [Fact]
        public void ExportGeometrySetsUpTheDocument()
        {
            UIApplication uiapp = HostRun.Open("ExportGeometry.rvt");
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorExportGeometry(), uiapp, out message));
            Assert.Equal(DisplayUnitType.DUT_MILLIMETERS, uiapp.ActiveUIDocument.Document.GetUnits().GetFormatOptions(UnitType.UT_Length).DisplayUnits);
        }

        /// <summary>
        /// The form's loop runs HardModifyClass on the host's idle time; it also brings the host's
        /// window to the front through the Windows API, which Mono lacks, so the test runs the
        /// loop's step itself.
        /// </summary>
        [Fact]
        public void ModifyHardSetsTheChosenGradeOnThePickedStructuralMembersOnly()
        {
            UIApplication uiapp = HostRun.Open("ModifyHard.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            Wall wall = doc.AddElement(new Wall { Name = "W1" });
            Room room = doc.AddElement(new Room { Name = "R1" });
            wall.AddParameter("砼等级", "C30");
            room.AddParameter("砼等级", "C30");

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorModifyHard(), uiapp, out message));
            ConcreteSelectForm form = HostRun.Shown<ConcreteSelectForm>();
            try
            {
                HostRun.Find<RadioButton>(form, "rdoMore").Checked = true;
                HostRun.Find<ComboBox>(form, "cmbHard").SelectedItem = "C40";
                Selection.Answers.Enqueue(new List<Element> { wall, room });
                Result result = new HardModifyClass(new ExternalDataWrapper(new ExternalCommandData(uiapp)), form).Execute();

                Assert.Equal(Result.Succeeded, result);
                Assert.Equal("C40", wall.GetConcreteGrade());
                Assert.Equal("C30", room.GetConcreteGrade());
                // The next pick is cancelled: the loop ends.
                Assert.Equal(Result.Cancelled, new HardModifyClass(new ExternalDataWrapper(new ExternalCommandData(uiapp)), form).Execute());
            }
            finally
            {
                Selection.Answers.Clear();
                HostRun.Close(form);
            }
        }

        [Fact]
        public void TypeMatchingGivesTheTargetsTheSourcesType()
        {
            UIApplication uiapp = HostRun.Open("TypeMatching.rvt");
            Document doc = uiapp.ActiveUIDocument.Document;
            WallType thick = doc.AddElement(new WallType { Name = "300" });
            WallType thin = doc.AddElement(new WallType { Name = "200" });
            Wall source = doc.AddElement(new Wall { Name = "W1" });
            Wall target = doc.AddElement(new Wall { Name = "W2" });
            source.ChangeTypeId(thick.Id);
            target.ChangeTypeId(thin.Id);

            Selection.Answers.Enqueue(source);
            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorTypeMatching(), uiapp, out message));
            ElementSelect form = HostRun.Shown<ElementSelect>();
            try
            {
                // What the form hands on after the user picks the targets.
                form.OnDoDealElement(new ElementSelectEventArgs(form, new List<Element> { target }));
                Assert.Equal(thick.Id, target.GetTypeId());
            }
            finally
            {
                Selection.Answers.Clear();
                HostRun.Close(form);
            }
        }

        [Fact]
        public void UpdateFamilyFileSavesTheFamiliesUnderTheDestinationAndStopsAtAnotherFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "UpdateFamilyFile." + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(folder, "source");
            string destination = Path.Combine(folder, "destination");
            Directory.CreateDirectory(Path.Combine(source, "门"));
            File.WriteAllText(Path.Combine(source, "门", "M1.rfa"), "family");
            File.WriteAllText(Path.Combine(source, "readme.txt"), "text");
            try
            {
                UIApplication uiapp = HostRun.Open("UpdateFamilyFile.rvt");
                string message;
                Result result = HostRun.ExecuteAnswering(new ZentanorUpdateFamilyFile(), uiapp, form =>
                {
                    if (!(form is FamilyFileUpdate)) return false;
                    HostRun.Find<TextBox>(form, "txtSource").Text = source;
                    HostRun.Find<TextBox>(form, "txtDestion").Text = destination;
                    HostRun.Click(form, "btnOK");
                    return true;
                }, out message);

                Assert.Equal(Result.Succeeded, result);
                // Subfolders come first; the text file is not a family, so the batch stops there.
                Assert.Equal("family", File.ReadAllText(Path.Combine(destination, "门", "M1.rfa")));
                Assert.False(File.Exists(Path.Combine(destination, "readme.txt")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
