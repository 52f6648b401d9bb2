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
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit;
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.T3ptToRevit
{
    /// <summary>
    /// The joint commands on the parts that the import made for two joints (nodes 7 and 8),
    /// each part carrying its node number.
    /// </summary>
    public class T3ptJointTests : IDisposable
    {
        private readonly UIApplication uiapp;
        private readonly Document doc;
        private readonly View view;
        private readonly FamilyInstance part7;
        private readonly FamilyInstance part8;
        private readonly FamilyInstance beam;

        public T3ptJointTests()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
            RAxOfcepProxy.ClearAll();
            uiapp = T3ptCommandTests.OpenDocument("Joints.rvt");
            doc = uiapp.ActiveUIDocument.Document;
            view = doc.AddElement(new ViewPlan { Name = "1F", ViewType = ViewType.FloorPlan });
            uiapp.ActiveUIDocument.ActiveView = view;
            Family family = doc.AddElement(new Family { Name = "节点板" });
            FamilySymbol symbol = doc.AddElement(new FamilySymbol(family) { Name = "10" });
            new ExternalDataWrapper(new ExternalCommandData(uiapp));
            using (Transaction t = new Transaction(doc, "parts"))
            {
                t.Start();
                part7 = AddPart(symbol, 7);
                part8 = AddPart(symbol, 8);
                beam = doc.AddElement(new FamilyInstance(symbol, StructuralType.Beam));
                t.Commit();
            }
        }

        public void Dispose()
        {
            T3ptCommandTests.DeleteWrittenProject();
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
            RAxOfcepProxy.ClearAll();
        }

        private FamilyInstance AddPart(FamilySymbol symbol, int nodeId)
        {
            FamilyInstance part = doc.AddElement(new FamilyInstance(symbol, StructuralType.NonStructural) { Location = new LocationPoint(new XYZ(nodeId, 0, 0)) });
            part.SetElementData(DataEnum.jointComponentID, nodeId);
            return part;
        }

        /// <summary>The model line the import draws for a joint, with the joint's number.</summary>
        private ModelCurve AddJointLine(string jointId)
        {
            using (Transaction t = new Transaction(doc, "line"))
            {
                t.Start();
                ModelCurve line = doc.AddElement(new ModelCurve { GeometryCurve = Line.CreateBound(XYZ.Zero, new XYZ(1, 0, 0)) });
                line.SetJointXData(jointId);
                t.Commit();
                return line;
            }
        }

        private Result Run(IExternalCommand command)
        {
            string message;
            return HostRun.Execute(command, uiapp, out message);
        }

        [Fact]
        public void HideAllJointHidesEveryJointPartInTheView()
        {
            Assert.Equal(Result.Succeeded, Run(new ZentanorHideAllJoint()));

            Assert.True(part7.IsHidden(view));
            Assert.True(part8.IsHidden(view));
            Assert.False(beam.IsHidden(view));
        }

        [Fact]
        public void ShowHideJointShowsTheHiddenJointPartsAgain()
        {
            Run(new ZentanorHideAllJoint());

            Assert.Equal(Result.Succeeded, Run(new ZentanorShowHideJoint()));

            Assert.False(part7.IsHidden(view));
            Assert.False(part8.IsHidden(view));
        }

        [Fact]
        public void HideJointHidesTheWholeJointOfThePickedPart()
        {
            Selection.Answers.Enqueue(new List<Element> { part7 });

            Assert.Equal(Result.Succeeded, Run(new ZentanorHideJoint()));

            Assert.True(part7.IsHidden(view));
            Assert.False(part8.IsHidden(view));
        }

        [Fact]
        public void SelectShowHideJointShowsOnlyTheJointOfThePickedLine()
        {
            Run(new ZentanorHideAllJoint());
            ModelCurve line = AddJointLine("8");
            Selection.Answers.Enqueue(new List<Element> { line });

            Assert.Equal(Result.Succeeded, Run(new ZentanorSelectShowHideJoint()));

            Assert.True(part7.IsHidden(view));
            Assert.False(part8.IsHidden(view));
        }

        [Fact]
        public void CreateJointPartThreeDMakesAViewOfThePickedJoint()
        {
            Selection.Answers.Enqueue(new List<Element> { part8 });

            Assert.Equal(Result.Succeeded, Run(new ZentanorCreateJointPartThreeD()));

            View3D partView = doc.FilterElements<View3D>().Single(v => v.Name == "节点局部视图 8");
            Assert.Same(partView, uiapp.ActiveUIDocument.ActiveView);
        }

        [Fact]
        public void ShowJointOpensTheStoredProjectForTheJointDialog()
        {
            int floor = RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1" }, new clrMetaOprationReturn());
            T3ptCommandTests.StoreProject(uiapp);
            RAxOfcepProxy.ClearAll();
            Selection.Answers.Enqueue(new List<Element> { AddJointLine("7") });

            Assert.Equal(Result.Succeeded, Run(new ZentanorShowJoint()));

            Assert.Equal("F1", RClrOfcep_Db_Post.getData_PFloor(floor).mName);
        }

        /// <summary>
        /// The joints are built from the joint data the import stored; a joint that already has
        /// its parts is only rebuilt when the user agrees, and declining keeps its parts.
        /// </summary>
        [Fact]
        public void CreateJointAsksBeforeRebuildingAJointThatHasItsParts()
        {
            RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1" }, new clrMetaOprationReturn());
            T3ptCommandTests.StoreProject(uiapp);
            RAxOfcepProxy.ClearAll();
            using (Transaction t = new Transaction(doc, "joint data"))
            {
                t.Start();
                // Node 1; joint 7 of group 1 at it; group 1's part, a ring stiffener.
                ZentanorSaveFileStream.SaveJointData(new[] { "*NODE", "1,0,0,0", "*JOINTNODE", "7,1,1,0,1 0 0,0 0 0",
                    "*ACCESSORY", "1,RingStiffnessBoard,10,Q235,0,100,200", "1,0 0 0,0,0,0" });
                t.Commit();
            }
            Selection.Answers.Enqueue(new List<Element> { AddJointLine("7") });
            List<string> asked = new List<string>();

            string message;
            Result result = HostRun.ExecuteAnswering(new ZentanorCreateJoint(), uiapp, form =>
            {
                if (form.GetType().Name == "MessageBoxForm") asked.Add(form.Text);
                return false;
            }, out message);

            Assert.Equal(Result.Succeeded, result);
            Assert.Equal(new[] { "示例公司" }, asked.Distinct());
            Assert.True(part7.IsValidObject);
            Assert.Equal(7, part7.GetElementData<int>(DataEnum.jointComponentID));
        }
    }
}
