using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Form = System.Windows.Forms.Form;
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

        /// <summary>
        /// A steel model file as a user writes it: two columns and a beam, a beam-to-column joint
        /// (31) with a web plate and a bolt group, and a column foot joint (32) with its base plate.
        /// </summary>
        private const string JointModel = @"<Ofcep>
  <Record Handle='1' Class='CDataPFloor' Show='楼层'><Data><mName>F1</mName><mHeight>3000</mHeight></Data></Record>
  <Record Handle='2' Class='CDataPFloor' Show='楼层'><Data><mName>F2</mName><mEleVation>3000</mEleVation><mHeight>3000</mHeight></Data></Record>
  <Record Handle='3' Class='CDataSect' Show='截面'><Data><mData><mShape>HotRolledHWSteel</mShape><Size><i>300</i><i>300</i><i>10</i><i>15</i></Size></mData></Data></Record>
  <Record Handle='4' Class='CDataSect' Show='截面'><Data><mData><mShape>HotRolledHNSteel</mShape><Size><i>400</i><i>200</i><i>8</i><i>13</i></Size></mData></Data></Record>
  <Record Handle='11' Class='CDataPNode' Show='节点'><Data><mCenter><X>0</X><Y>0</Y><Z>0</Z></mCenter></Data></Record>
  <Record Handle='12' Class='CDataPNode' Show='节点'><Data><mCenter><X>6000</X><Y>0</Y><Z>0</Z></mCenter></Data></Record>
  <Record Handle='13' Class='CDataPNode' Show='节点'><Data><mCenter><X>0</X><Y>0</Y><Z>3000</Z></mCenter></Data></Record>
  <Record Handle='14' Class='CDataPNode' Show='节点'><Data><mCenter><X>6000</X><Y>0</Y><Z>3000</Z></mCenter></Data></Record>
  <Record Handle='21' Class='CDataDcpPColumn' Show='柱'><Data><mMembId>22</mMembId><mIdFloor>2</mIdFloor></Data></Record>
  <Record Handle='22' Class='CDataPMemb' Show='杆件'><Data><mIdSect>3</mIdSect><mIdNodes><i>11</i><i>13</i></mIdNodes></Data></Record>
  <Record Handle='23' Class='CDataDcpPColumn' Show='柱'><Data><mMembId>24</mMembId><mIdFloor>2</mIdFloor></Data></Record>
  <Record Handle='24' Class='CDataPMemb' Show='杆件'><Data><mIdSect>3</mIdSect><mIdNodes><i>12</i><i>14</i></mIdNodes></Data></Record>
  <Record Handle='25' Class='CDataDcpPBeam' Show='梁'><Data><mMembId>26</mMembId><mIdFloor>2</mIdFloor></Data></Record>
  <Record Handle='26' Class='CDataPMemb' Show='杆件'><Data><mIdSect>4</mIdSect><mIdNodes><i>13</i><i>14</i></mIdNodes></Data></Record>
  <Record Handle='31' Class='CDataLinkNode' Show='梁柱刚接节点'><Data><mNum>1</mNum><mIdNode>13</mIdNode><mMembId>25</mMembId><mVector><X>1</X><Y>0</Y><Z>0</Z></mVector></Data></Record>
  <Record Handle='32' Class='CDataColumnFootNode' Show='柱脚节点'><Data><mNum>2</mNum><mIdNode>11</mIdNode><mMembId>21</mMembId><mVector><X>0</X><Y>0</Y><Z>1</Z></mVector></Data></Record>
  <Record Handle='41' Class='CDataJointNodeComponent' Show='腹板连接板'><Data><mNum>1</mNum><mType>WebLinkBoard</mType>
    <mValues>10,Q235,0,200,300,0,0,0,0,0#0#0#0#0#0,0#0#0#0#0#0,0#0#0#0#0#0,0#0#0#0#0#0</mValues></Data></Record>
  <Record Handle='42' Class='CDataJointNodeComponent' Show='螺栓'><Data><mNum>1</mNum><mType>BoltGroup</mType><mValues>0,0,20,0,40,40,40,40,2,3,80,80</mValues></Data></Record>
  <Record Handle='43' Class='CDataJointNodeComponent' Show='柱脚底板'><Data><mNum>2</mNum><mType>BotBoard</mType><mValues>20,Q235,0,矩形,400,400</mValues></Data></Record>
</Ofcep>";

        /// <summary>
        /// 打开模型 builds the joints of the model file in a new project (their parts included);
        /// 创建节点 on the picked joint, confirmed, places its parts anew from the shipped joint
        /// part families.
        /// </summary>
        [Fact]
        public void CreateJointPlacesThePartsOfAJointOfTheOpenedModel()
        {
            UIApplication project = HostRun.OpenNew("JointModel.rvt");
            Document newDoc = project.ActiveUIDocument.Document;
            string file = Path.Combine(Path.GetTempPath(), "T3ptJointModel.Ofcep");
            File.WriteAllText(file, JointModel);
            Func<Form, bool> confirm = form =>
            {
                if (T3ptImportTests.AnswerFileDialog(form, file)) return true;
                if (form is T3PTSelectForm) { HostRun.Click(form, "btnOK"); return true; }
                if (!form.Modal) return false;
                if (form.GetType().Name != "MessageBoxForm") throw new InvalidOperationException(string.Join(" | ", form.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text)));
                form.BeginInvoke((Action)form.AcceptButton.PerformClick);
                return true;
            };
            string message;
            try
            {
                Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new File_Open(), project, confirm, out message));
            }
            finally
            {
                File.Delete(file);
            }
            Func<List<FamilyInstance>> parts = () => newDoc.FilterElements<FamilyInstance>().Where(p => p.IsValidObject && p.GetElementData<int>(DataEnum.jointComponentID) == 31).ToList();
            List<ElementId> imported = parts().Select(p => p.Id).ToList();
            Element joint = newDoc.FilterElements<FamilyInstance>().Single(e => ZentanorLevel.GetJointXData(e) == "31");
            Selection.Answers.Enqueue(new List<Element> { joint });

            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorCreateJoint(), project, confirm, out message));

            List<FamilyInstance> created = parts();
            Assert.NotEmpty(imported);
            Assert.DoesNotContain(created, p => imported.Contains(p.Id));
            Assert.Equal(new[] { "普通C级六角头螺栓", "腹板连接板" }, created.Select(p => p.Symbol.Family.Name).Distinct().OrderBy(n => n, StringComparer.Ordinal));
        }

        /// <summary>Confirms the joint drawing commands' forms (and 打开模型's, with the file); any other dialog fails.</summary>
        private static Func<Form, bool> Confirm(string file)
        {
            return form =>
            {
                if (T3ptImportTests.AnswerFileDialog(form, file)) return true;
                if (form is T3PTSelectForm) { HostRun.Click(form, "btnOK"); return true; }
                if (form is ZENTANOR.T3ptToRevit.Forms.SelectViewForm || form is ZENTANOR.T3ptToRevit.Forms.SelectViewSheetForm) { HostRun.Click(form, "btnSure"); return true; }
                if (!form.Modal || form.GetType().Name == "MessageBoxForm") return false;
                throw new InvalidOperationException(string.Join(" | ", form.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text)));
            };
        }

        /// <summary>A new project into which 打开模型 opened the model with its beam-to-column joint composite.</summary>
        private static UIApplication OpenCompositeJointModel(string name)
        {
            UIApplication project = HostRun.OpenNew(name + ".rvt");
            string file = Path.Combine(Path.GetTempPath(), "T3pt" + name + ".Ofcep");
            File.WriteAllText(file, JointModel.Replace("<mMembId>25</mMembId>", "<mMembId>25</mMembId><mComposite>true</mComposite>"));
            string message;
            try
            {
                Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new File_Open(), project, Confirm(file), out message));
            }
            finally
            {
                File.Delete(file);
            }
            return project;
        }

        /// <summary>
        /// 节点详图 makes the drafting view of the composite joint of the opened model; 节点图纸, confirmed,
        /// puts that view on a sheet.
        /// </summary>
        [Fact]
        public void JointViewSheetPlacesTheJointViewThatCreateT3ptDrawMade()
        {
            UIApplication project = OpenCompositeJointModel("JointSheet");
            Document newDoc = project.ActiveUIDocument.Document;
            Func<Form, bool> confirm = Confirm(null);
            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorCreateT3ptDraw(), project, confirm, out message));
            ViewDrafting joint = newDoc.FilterElements<ViewDrafting>().First();

            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorCreateJointViewSheet(), project, confirm, out message));

            Assert.Contains(newDoc.FilterElements<Viewport>(), v => v.ViewId.IntegerValue == joint.Id.IntegerValue);

            // 返回索引 from the joint's view selects the index symbol that carries its joint number, as 布置图 draws one.
            Family family = newDoc.AddElement(new Family { Name = "详图索引", FamilyCategory = newDoc.Settings.Categories.get_Item(BuiltInCategory.OST_GenericAnnotation) });
            FamilyInstance index;
            using (Transaction t = new Transaction(newDoc, "index"))
            {
                t.Start();
                index = newDoc.Create.NewFamilyInstance(XYZ.Zero, newDoc.AddElement(new FamilySymbol(family) { Name = "详图索引" }), newDoc.ActiveView);
                index.SetElementData<int>(DataEnum._1045_Number, joint.GetElementData<int>(DataEnum.GROUPID));
                t.Commit();
            }
            project.ActiveUIDocument.ActiveView = joint;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ZentanorReturnView(), project, out message));
            Assert.Contains(index.Id, project.ActiveUIDocument.Selection.Elements.Cast<Element>().Select(e => e.Id));
        }

        /// <summary>
        /// 标准节点图 draws the joint views again after 节点详图 and 节点图纸 (the old views go, and
        /// their viewports with them); 节点图纸 then puts the new view on a new sheet.
        /// </summary>
        [Fact]
        public void JointViewSheetPlacesTheJointViewThatCriterionJointDrewAgain()
        {
            UIApplication project = OpenCompositeJointModel("JointSheetAgain");
            Document newDoc = project.ActiveUIDocument.Document;
            Func<Form, bool> confirm = Confirm(null);
            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorCreateT3ptDraw(), project, confirm, out message));
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorCreateJointViewSheet(), project, confirm, out message));
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorCriterionJoint(), project, confirm, out message));
            List<ElementId> sheets = newDoc.FilterElements<ViewSheet>().Select(s => s.Id).ToList();
            ViewDrafting joint = newDoc.FilterElements<ViewDrafting>().Single();

            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new ZentanorCreateJointViewSheet(), project, confirm, out message));

            ViewSheet sheet = newDoc.FilterElements<ViewSheet>().Single(s => !sheets.Contains(s.Id));
            Assert.Equal(new[] { joint.Id }, sheet.Views.Cast<View>().Select(v => v.Id));
        }
    }
}
