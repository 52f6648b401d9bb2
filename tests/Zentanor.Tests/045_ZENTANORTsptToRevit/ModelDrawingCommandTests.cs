using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit;
using ZENTANOR.TsptToRevit;
using Zentanor.T3ptEntityData.Db;
using Zentanor.T3ptEntityData.DCPData.OfcepB_Property;
using Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post;
using Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper;
using Zentanor.Tests.RevitBaseDll;
using Zentanor.Tests.T3ptToRevit;
using static Zentanor.Tests.TsptInterfaceWrap.DxfDrawing;

namespace Zentanor.Tests.TsptToRevit
{
    /// <summary>
    /// The drawing jobs on a new project after 打开模型 of a small concrete frame: floors 0 and 3000,
    /// four 600x500 columns at the corners of a 6 m square and four 300x600 beams round the top.
    /// The drawings of floor 1 are at 1:100 and mark the four nodes of the floor.
    /// </summary>
    public class ModelDrawingCommandTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "TsptModelDrawing");
        private readonly UIApplication uiapp;
        private readonly Document doc;

        public ModelDrawingCommandTests()
        {
            Directory.CreateDirectory(folder);
            string model = Path.Combine(folder, "frame.Ofcep");
            RAxOfcepProxy.ClearAll();
            clrMetaOprationReturn re = new clrMetaOprationReturn();
            int bottom = RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F1", mEleVation = 0, mHeight = 3000 }, re);
            int top = RClrOfcep_Db_Post.AddDcpPFloor(new TDbPFloor { mName = "F2", mEleVation = 3000, mHeight = 3000 }, re);
            int column = RClrOfcepB_Property.AddSect(new TDbSect { mData = new TDbSectBase { mShape = "SectRect", Size = { 600, 500 } } }, re);
            int beam = RClrOfcepB_Property.AddSect(new TDbSect { mData = new TDbSectBase { mShape = "SectRect", Size = { 300, 600 } } }, re);
            int[] heads = Corners.Select(c => RClrOfcep_Db_Post.AddPNode(c[0], c[1], 3000, top)).ToArray();
            for (int i = 0; i < 4; i++)
            {
                int foot = RClrOfcep_Db_Post.AddPNode(Corners[i][0], Corners[i][1], 0, bottom);
                RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPColumn(new TDbDcpPColumn { mIdFloor = top }, new TDbPMemb { mIdSect = column, mIdNodes = { foot, heads[i] } }, re);
                RClrZENTANOR_ZentanorDCP_Db_Warpper.AddDcpPBeam(new TDbDcpPBeam { mIdFloor = top }, new TDbPMemb { mIdSect = beam, mIdNodes = { heads[i], heads[(i + 1) % 4] } }, re);
            }
            Assert.True(RClrOfcep_UPI_Menu.File_Save(model));
            RAxOfcepProxy.ClearAll();
            uiapp = HostRun.OpenNew("TsptModelDrawing.rvt");
            doc = uiapp.ActiveUIDocument.Document;
            string message;
            List<string> errors = new List<string>();
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(new File_Open(), uiapp, form =>
            {
                if (T3ptImportTests.AnswerFileDialog(form, model) || Zentanor.Tests.RevitSlab.SlabScene.ShownError(form, errors)) return true;
                if (!(form is T3PTSelectForm)) return false;
                HostRun.Click(form, "btnOK");
                return true;
            }, out message));
            Assert.True(errors.Count == 0, string.Join(" | ", errors));
        }

        public void Dispose()
        {
            ZENTANOR.RevitBaseDll.BIMData.DcpDataWrap.AllDcpLevel = null;
            RAxOfcepProxy.ClearAll();
            T3ptCommandTests.DeleteWrittenProject();
            Directory.Delete(folder, true);
        }

        private static readonly double[][] Corners = { new double[] { 0, 0 }, new double[] { 6000, 0 }, new double[] { 6000, 6000 }, new double[] { 0, 6000 } };

        private static int handle = 0x100;

        private static string On(string type, string layer, params object[] pairs)
        {
            return Entity(type, new object[] { 5, (handle++).ToString("X"), 8, layer }.Concat(pairs).ToArray());
        }

        /// <summary>A polyline through the points (drawing units).</summary>
        private static string Polyline(string layer, params double[] xy)
        {
            List<object> pairs = new List<object> { 90, xy.Length / 2, 70, 0 };
            for (int i = 0; i < xy.Length; i += 2) pairs.AddRange(new object[] { 10, xy[i], 20, xy[i + 1] });
            return On("LWPOLYLINE", layer, pairs.ToArray());
        }

        private static string Text(string layer, string text, double x, double y)
        {
            return On("TEXT", layer, 10, x, 20, y, 30, 0, 40, 3, 1, text);
        }

        /// <summary>The nodes of floor 1, each marked by a small square starting at it.</summary>
        private static IEnumerable<string> Nodes()
        {
            return Corners.Select(c => Polyline("节点", c[0] / 100, c[1] / 100, c[0] / 100 + 1, c[1] / 100, c[0] / 100 + 1, c[1] / 100 + 1));
        }

        /// <summary>Runs a drawing import on the drawing; returns the errors it showed.</summary>
        private List<string> Import(IExternalCommand command, string drawing)
        {
            List<string> errors = new List<string>();
            string message;
            Assert.Equal(Result.Succeeded, HostRun.ExecuteAnswering(command, uiapp, form =>
            {
                System.Console.WriteLine("FORM " + form.GetType().FullName + " " + form.Text + " " + string.Join("/", form.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text)));
                var f = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (f != null) System.Console.WriteLine("MSG " + f.GetValue(form));
                return T3ptImportTests.AnswerFileDialog(form, drawing) || Zentanor.Tests.RevitSlab.SlabScene.ShownError(form, errors);
            }, out message));
            return errors;
        }

        /// <summary>
        /// 柱施工图 of floor 1: each column's filled section with a leader from its corner noted KZ1,
        /// the first one in full (number, size, bars, hoops) with its hoop.
        /// </summary>
        private List<string> ColumnDrawing()
        {
            List<string> entities = Nodes().ToList();
            foreach (double[] c in Corners)
            {
                double x = c[0] / 100, y = c[1] / 100;
                entities.Add(On("SOLID", "柱涂实", 10, x - 3, 20, y - 2.5, 11, x + 3, 21, y - 2.5, 12, x - 3, 22, y + 2.5, 13, x + 3, 23, y + 2.5));
                entities.Add(On("LINE", "柱集中标注", 10, x + 3, 20, y + 2.5, 11, x + 10, 21, y + 10));
                entities.Add(Text("柱集中标注", "KZ1", x + 10, y + 20));
                if (c == Corners[0])
                {
                    entities.Add(Text("柱集中标注", "600x500", x + 10, y + 16));
                    entities.Add(Text("柱集中标注", "4C25", x + 10, y + 12));
                    entities.Add(Text("柱集中标注", "C8@100/200", x + 10, y + 8));
                    entities.Add(Polyline("柱平法箍筋", x - 2, y - 2, x - 2, y - 1.5, x - 2, y - 1, x + 2, y - 1, x + 2, y - 1.5, x + 2, y - 2));
                }
            }
            return Import(new ZentanorTsptColumnCmd(), Write(entities.ToArray()));
        }

        private List<FamilyInstance> Columns()
        {
            return doc.FilterElements<FamilyInstance>().Where(m => m.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Column).ToList();
        }

        [Fact]
        public void ColumnDrawingNumbersAndTagsTheNotedColumn()
        {
            foreach (var m in doc.FilterElements<FamilyInstance>()) System.Console.WriteLine("EL " + m.Symbol.Family.Name + " / " + m.Symbol.Name + " " + m.StructuralType + " " + m.GetParameterString("柱编号") + " lvl " + m.LevelId);
            List<string> errors = ColumnDrawing();

            Assert.True(errors.Count == 0, string.Join(" | ", errors));
            Assert.All(Columns(), c => Assert.Equal("KZ1", c.GetParameterString("柱编号") + c.GetParameterString("柱序号")));
            Assert.All(Columns(), c => Assert.Equal("4C25", c.GetParameterString("柱纵筋")));
            List<string> tags = doc.FilterElements<IndependentTag>().Select(t => t.Name).ToList();
            Assert.Equal(new[] { "原位标注", "原位标注", "原位标注", "柱集中标" }, tags.OrderBy(t => t));
        }

        [Fact]
        public void AllColumnSheetListsTheNotedColumn()
        {
            ColumnDrawing();
            string message;

            Assert.Equal(Result.Succeeded, HostRun.Execute(new AllColumnSheetCommand(), uiapp, out message));

            View sheet = uiapp.ActiveUIDocument.ActiveView;
            Assert.StartsWith("柱表", sheet.Name);
            List<string> texts = doc.FilterElements<TextNote>().Where(t => t.OwnerViewId == sheet.Id).Select(t => t.Text).ToList();
            Assert.Contains("KZ1", texts);
        }
    }
}
