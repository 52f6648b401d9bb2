using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit;
using ZENTANOR.T3ptToRevit.Forms;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.T3ptToRevit
{
    /// <summary>
    /// The drawings of the imported model: plan views of the imported levels, the detail index
    /// symbols in the plans and the drafting views (joint details) they point to.
    /// </summary>
    public class T3ptDrawingTests : IDisposable
    {
        private readonly UIApplication uiapp;
        private readonly Document doc;
        private readonly ViewPlan plan;
        private readonly Level level;

        public T3ptDrawingTests()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
            TaskDialog.Shown.Clear();
            RAxOfcepProxy.ClearAll();
            uiapp = T3ptCommandTests.OpenDocument("Drawings.rvt");
            doc = uiapp.ActiveUIDocument.Document;
            doc.AddElement(new ViewFamilyType { Name = "楼层平面", ViewFamily = ViewFamily.FloorPlan });
            new ExternalDataWrapper(new ExternalCommandData(uiapp));
            using (Transaction t = new Transaction(doc, "model"))
            {
                t.Start();
                level = doc.AddElement(new Level { Name = "1F", Elevation = 0 });
                // The import keeps the engine's floor number on the level.
                level.SetElementData(DataEnum.LEVEL_ID, 3);
                plan = ViewPlan.Create(doc, doc.FilterElements<ViewFamilyType>().First(v => v.ViewFamily == ViewFamily.FloorPlan).Id, level.Id);
                plan.Name = "1F";
                t.Commit();
            }
            uiapp.ActiveUIDocument.ActiveView = plan;
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
            RAxOfcepProxy.ClearAll();
        }

        /// <summary>A detail index symbol in the plan that points to the joint drawing of the group.</summary>
        private AnnotationSymbol AddIndex(int group)
        {
            Family family = doc.AddElement(new Family { Name = "详图索引", FamilyCategory = doc.Settings.Categories.get_Item(BuiltInCategory.OST_GenericAnnotation) });
            FamilySymbol symbol = doc.AddElement(new FamilySymbol(family) { Name = "索引" });
            using (Transaction t = new Transaction(doc, "index"))
            {
                t.Start();
                AnnotationSymbol index = doc.AddElement(new AnnotationSymbol(symbol));
                index.SetElementData(DataEnum.ViewScale, group);
                index.SetElementData(DataEnum.GroupId, group);
                t.Commit();
                return index;
            }
        }

        /// <summary>The joint drawing (a drafting view) of the group.</summary>
        private ViewDrafting AddJointDrawing(int group)
        {
            using (Transaction t = new Transaction(doc, "drawing"))
            {
                t.Start();
                ViewDrafting view = doc.AddElement(new ViewDrafting { Name = "节点" + group });
                view.SetElementData(DataEnum.BelongSystem, group);
                view.SetElementData(DataEnum.DetailGroupId, group);
                t.Commit();
                return view;
            }
        }

        private Result Run(IExternalCommand command)
        {
            string message;
            return HostRun.Execute(command, uiapp, out message);
        }

        [Fact]
        public void CreateT3ptIndexMakesALayoutPlanForTheChosenLevel()
        {
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorCreateT3ptIndex(), uiapp, form =>
            {
                if (!(form is SelectViewForm)) return false;
                HostRun.Click(form, "btnSure");
                return true;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            ViewPlan layout = doc.FilterElements<ViewPlan>().Single(v => v.Name == ".1F 平面布置图");
            Assert.Equal(level.Id, layout.GenLevel.Id);
        }

        [Fact]
        public void JumpViewOpensTheJointDrawingOfThePickedIndex()
        {
            AnnotationSymbol index = AddIndex(5);
            AddJointDrawing(4);
            ViewDrafting drawing = AddJointDrawing(5);
            Selection.Answers.Enqueue(index);

            Assert.Equal(Result.Succeeded, Run(new ZentanorJumpView()));

            Assert.Same(drawing, uiapp.ActiveUIDocument.ActiveView);
        }

        [Fact]
        public void ReturnViewSelectsTheIndexOfTheActiveJointDrawing()
        {
            AddIndex(4);
            AnnotationSymbol index = AddIndex(5);
            uiapp.ActiveUIDocument.ActiveView = AddJointDrawing(5);

            Assert.Equal(Result.Succeeded, Run(new ZentanorReturnView()));

            Assert.Equal(new[] { index.Id }, uiapp.ActiveUIDocument.Selection.Elements.Cast<Element>().Select(e => e.Id));
        }

        [Fact]
        public void UpdateIndexNumberWritesTheDrawingAndSheetNumbersIntoTheIndex()
        {
            AnnotationSymbol index = AddIndex(5);
            ViewDrafting drawing = AddJointDrawing(5);
            using (Transaction t = new Transaction(doc, "sheet"))
            {
                t.Start();
                index.AddParameter("索引编号", string.Empty);
                index.AddParameter("索引图号", string.Empty);
                drawing.AddParameter(BuiltInParameter.VIEW_NUMBER, "3");
                drawing.AddParameter(BuiltInParameter.VIEWER_SHEET_NUMBER, "J-2");
                ViewSheet sheet = ViewSheet.Create(doc, ElementId.InvalidElementId);
                Viewport.Create(doc, sheet.Id, drawing.Id, XYZ.Zero);
                t.Commit();
            }

            Assert.Equal(Result.Succeeded, Run(new ZentanorUpdateIndexNumber()));

            Assert.Equal("3", index.GetParameterString("索引编号"));
            Assert.Equal("J-2", index.GetParameterString("索引图号"));
        }

        /// <summary>
        /// The drawing software leaves the blocks of its wall drawings in a fixed file (d:\);
        /// without that file the command stops before its list of blocks. (Mono's path mapping
        /// looks for the drive's file in two different places, so the list itself is not tried here.)
        /// </summary>
        [Fact]
        public void GenrateViewSheetStopsWithoutTheDrawingFile()
        {
            bool listed = false;
            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorGenrateViewSheet(), uiapp, form =>
            {
                if (!(form is SelectListForm)) return false;
                listed = true;
                HostRun.Click(form, "btnCancel");
                return true;
            }, out message);

            Assert.Equal(Result.Cancelled, result);
            Assert.False(listed);
        }
    }
}
