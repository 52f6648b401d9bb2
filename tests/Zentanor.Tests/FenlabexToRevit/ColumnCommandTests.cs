using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.EvlaTo;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.FenlabexToRevit;
using Zentanor.Tests.RevitBaseDll;
using Xunit;

namespace Zentanor.Tests.FenlabexToRevit
{
    /// <summary>
    /// Column rebar: the creation commands lay the counted main bars and hoops in each column.
    /// </summary>
    [Collection("ProjectDeal")]
    public class ColumnCommandTests : IDisposable
    {
        public ColumnCommandTests()
        {
            Selection.Answers.Clear();
            TaskDialog.Answers.Clear();
        }

        public void Dispose()
        {
            Selection.Answers.Clear();
            Selection.Prompt = null;
            TaskDialog.Answers.Clear();
        }

        private static RebarData Bar(ZentanorRebarFunType function, ZentanorRebarPosType position, int count, double dia)
        {
            return new RebarData
            {
                DefId = "C1", SerialNo = "KZ-1", StructFloor = 1, RebarFunction = function, RebarPostion = position,
                RebarCount = count, RebarDia = dia, RebarGrade = "HRB400", ProtectThick = 30, PerLength = 3000,
            };
        }

        /// <summary>Column KZ-1 (500 x 500) on floor 2 with its counted main bars and hoops.</summary>
        private static RebarScene ColumnScene(string fileName, out FamilyInstance column)
        {
            var scene = new RebarScene(fileName);
            Level level1 = scene.AddLevel(1, 0, 3000);
            Level level2 = scene.AddLevel(2, 3000, 3000);
            column = scene.AddColumn(level1, level2, new XYZ(0, 0, 0), 500, 500, "1");
            DcpDataWrap.InitDcpData();
            ProjectDeal.DtColumnProject = ProjTableDef.MakeColumnProjectTb();
            DataRow row = ProjectDeal.DtColumnProject.NewRow();
            row["DefId"] = "C1";
            row["StructFloor"] = 1;
            row["SerialNo"] = "KZ-1";
            ProjectDeal.DtColumnProject.Rows.Add(row);
            RebarData hoop = Bar(ZentanorRebarFunType.ColHoopRebar, ZentanorRebarPosType.ColRebarC, 20, 8);
            hoop.RebarGrade = "HPB300";
            hoop.HoopRebarSpace = 200;
            hoop.HoopRebarArea = 2800;
            hoop.HoopRebarCount = 15;
            ProjectDeal.ColumnRebarList = new List<RebarData>
            {
                Bar(ZentanorRebarFunType.ColMainRebar, ZentanorRebarPosType.ColRebarC, 4, 25),
                Bar(ZentanorRebarFunType.ColMainRebar, ZentanorRebarPosType.ColRebarB, 4, 20),
                Bar(ZentanorRebarFunType.ColMainRebar, ZentanorRebarPosType.ColRebarH, 4, 20),
                hoop,
            };
            // The starter bars into the foundation, at the column's corners and sides.
            foreach (ZentanorRebarPosType position in new[] { ZentanorRebarPosType.ColRebarC, ZentanorRebarPosType.ColRebarB, ZentanorRebarPosType.ColRebarH })
            {
                RebarData starter = Bar(ZentanorRebarFunType.ColSubInsertRebar, position, 4, position == ZentanorRebarPosType.ColRebarC ? 25 : 20);
                starter.HorizontalLength2 = 1200;
                ProjectDeal.ColumnRebarList.Add(starter);
            }
            return scene;
        }

        /// <summary>
        /// The hoops as one set at their spacing; the main bars and the starter bars below them,
        /// one bar each at the corners (25) and sides (20) of the section.
        /// </summary>
        private static void AssertColumnBars(Document doc)
        {
            List<Rebar> bars = new FilteredElementCollector(doc).OfClass(typeof(Rebar)).Cast<Rebar>().ToList();
            Rebar hoops = bars.Single(b => doc.GetElement(b.GetTypeId()).Name == "8HPB300");
            Assert.Equal(15, hoops.Quantity);
            Assert.Equal(200.0.ConvertToAPI(), hoops.get_Parameter(BuiltInParameter.REBAR_ELEM_BAR_SPACING).AsDouble(), 6);
            Assert.Equal(8, bars.Count(b => doc.GetElement(b.GetTypeId()).Name == "25HRB400"));
            Assert.Equal(16, bars.Count(b => doc.GetElement(b.GetTypeId()).Name == "20HRB400"));
            // The starter bars start at the foundation, the main bars above them.
            Assert.Equal(12, bars.Count(b => b.GetCenterlineCurves(false, false, false)[0].GetEndPoint(0).Z == 0));
        }

        [Fact]
        public void ColumnRebarCreateLaysTheBarsOfEveryColumn()
        {
            FamilyInstance column;
            RebarScene scene = ColumnScene("ColumnRebarCreate.rvt", out column);

            string message;
            Result result = HostRun.ExecuteAnswering(new ColumnRebarCreate(), scene.UIApp, f => false, out message);
            Assert.Equal(Result.Succeeded, result);
            AssertColumnBars(scene.Doc);
        }

        [Fact]
        public void ColumnRebarCreateOneLaysTheBarsOfThePickedColumn()
        {
            FamilyInstance column;
            RebarScene scene = ColumnScene("ColumnRebarCreateOne.rvt", out column);
            Selection.Answers.Enqueue(column);

            string message;
            Assert.Equal(Result.Succeeded, HostRun.Execute(new ColumnRebarCreateOne(), scene.UIApp, out message));
            ElementSelect form = HostRun.Shown<ElementSelect>();
            Selection.Prompt = (prompt, type) => { form.Close(); return null; };
            scene.UIApp.RaiseIdling();
            Assert.True(form.IsDisposed);
            AssertColumnBars(scene.Doc);
        }

        /// <summary>
        /// The counted bars and the table that ColumnProjectCount keeps in the project read back;
        /// kept data that holds a type the count never stores is refused.
        /// </summary>
        [Fact]
        public void ColumnDataKeptInTheProjectReadsBackOnlyTheStoredTypes()
        {
            FamilyInstance column;
            Document doc = ColumnScene("ColumnKept.rvt", out column).Doc;
            Globals.SaveDataToProject<RebarData>("ColumnRebarList", ProjectDeal.ColumnRebarList.ToArray(), doc);
            Globals.SaveDataToProject(ProjectDeal.DtColumnProject, doc);
            Assert.Equal(7, Globals.GetListFromProject<RebarData[]>("ColumnRebarList", doc).Length);
            Assert.Equal("KZ-1", Globals.GetDataTableFromProject("ColumnProject", doc).Rows[0]["SerialNo"]);

            SaveRebarData other = new SaveRebarData();
            other.Dictionary.Add("ColumnRebarList", new System.Collections.ArrayList { "外来数据" });
            using (var stream = new System.IO.MemoryStream())
            using (Transaction transaction = new Transaction(doc, "外来数据"))
            {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, other);
                transaction.Start();
                ZENTANOR.RevitBaseDll.ElementDataStorage.SetElementData(doc.ProjectInformation, ZENTANOR.RevitBaseDll.DataEnum.SaveDataForReinforcement, stream.ToArray().ToList());
                transaction.Commit();
            }
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => Globals.Deserialize(doc));
        }

        /// <summary>
        /// What GetColumnGeneralInfo, GetColumnData and ColumnProjectCount run behind the side
        /// page (a WPF page, so their Execute needs WPF): the floors' settings, a row per column
        /// read from its parameters, and the counted bars, the outer hoop among them at the corners, where the creation looks for it.
        /// </summary>
        [Fact]
        public void ColumnDataReadFromTheModelIsCountedIntoBarsAndHoops()
        {
            var scene = new RebarScene("ColumnData.rvt");
            Level level1 = scene.AddLevel(1, 0, 3000);
            Level level2 = scene.AddLevel(2, 3000, 3000);
            FamilyInstance column = scene.AddColumn(level1, level2, new XYZ(0, 0, 0), 500, 500, "1");
            DcpDataWrap.InitDcpData();

            HostRun.Answering(f => false, () =>
            {
                ZENTANOR.FenlabexToRevit.Column.DealColumnsData.GetColumnGeneralData();
                ZENTANOR.FenlabexToRevit.Column.DealColumnsData.SaveColumnData(new List<KeyValuePair<int, FamilyInstance>> { new KeyValuePair<int, FamilyInstance>(1, column) });
                ZENTANOR.FenlabexToRevit.Column.DealColumnsData.DealData();
            });
            DataRow row = ProjectDeal.DtColumn.Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "KZ-1", 1, "4C25", "2C20", "C8@100/200", 1 },
                new[] { "SerialNo", "StructFloor", "ConerRebar", "BRebar", "HoopRebar", "IsTopCol" }.Select(c => row[c]));

            var count = new ZENTANOR.PribeVo.ColumnRebar();
            bool counted = false;
            HostRun.Answering(f => false, () => counted = count.ColumnProjectCount());
            Assert.True(counted);
            Assert.NotEmpty(ProjectDeal.DtColumnProject.Rows);
            Assert.Contains(count.ColumnRebarList, r => r.RebarFunction == ZentanorRebarFunType.ColHoopRebar && r.RebarPostion == ZentanorRebarPosType.ColRebarC);
        }
    }
}
