using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Xunit;
using ZENTANOR.FormworkBuild;
using ZENTANOR.FormworkBuild.BeilengManage;
using ZENTANOR.FormworkBuild.PartManage;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.FormworkBuild
{
    /// <summary>
    /// The rules the rib and part jobs rest on: the spacing lists typed and stored as text, and
    /// the rib spacings each kind of panel gives.
    /// </summary>
    public class FormworkRuleTests
    {
        [Fact]
        public void SpacingTextKeepsThePositiveNumbersAndIsJoinedWithCommas()
        {
            Assert.Equal(new[] { 300.0, 450.0 }, "300,,450".GetTxtSpace());
            Assert.Equal(new[] { 300.0 }, "300,-5,abc,0".GetTxtSpace());
            Assert.Empty(string.Empty.GetTxtSpace());

            List<string> stored = new List<double> { 300, 1200.5 }.SpaceToString();
            Assert.Equal(new[] { "300", "1200.5" }, stored);
            Assert.Equal("300,1200.5", stored.SpaceToString());
            Assert.Equal(string.Empty, new List<string>().SpaceToString());
        }

        [Fact]
        public void RibSpacingsFollowTheKindOfPanel()
        {
            using (FormworkScene scene = new FormworkScene("RibSpacings.rvt"))
            {
                FamilyInstance bm = scene.AddPanel(XYZ.Zero, 1200, 3000, "BM");
                bm.Symbol.AddParameter("N", 2);
                FamilyInstance fm = scene.AddPanel(FormworkScene.Mm(2000, 0), 900, 3000, "FM");
                FamilyInstance corner = scene.AddPanel(FormworkScene.Mm(4000, 0), 0, 3000, "FJ");
                using (Transaction t = new Transaction(scene.Doc, "ribs"))
                {
                    t.Start();
                    fm.SetElementData<IList<string>>(DataEnum.垂直背楞间距, new List<string> { "300", "1199.6", "1500" });
                    t.Commit();
                }
                PartBaseBus bus = new PartBaseBus(new ExternalDataWrapper(scene.UIApp));

                // BM: N + 1 spacings of 300; FM: the stored spacings, rounded; other kinds: none.
                Assert.Equal(new[] { 300.0, 300.0, 300.0 }, bus.GetBeilengSpaces(bm));
                Assert.Equal(new[] { 300.0, 1200.0, 1500.0 }, bus.GetBeilengSpaces(fm));
                Assert.Empty(bus.GetBeilengSpaces(corner));
            }
        }

        [Fact]
        public void ShelfCreateSkipsAPanelWithFewerRibsThanTheStartRib()
        {
            using (FormworkScene scene = new FormworkScene("ShelfStart.rvt"))
            {
                scene.AddFamily("挑架", BuiltInCategory.OST_GenericModel);
                FamilyInstance panel = scene.AddPanel(XYZ.Zero, 600, 3000, "BM");
                panel.Symbol.AddParameter("N", 1);
                int shown = 0, messages = 0;

                scene.Run(new ZentanorShelfCreateCmd(), f =>
                {
                    if (f.GetType().Name == "MessageBoxForm") messages++;
                    if (!(f is ShelfCreate)) return false;
                    if (shown++ == 0)
                    {
                        HostRun.Find<RadioButton>(f, "rdoSingle").Checked = true;
                        HostRun.Find<ComboBox>(f, "drpStartSpace").SelectedIndex = 2;
                        HostRun.Click(f, "btnConfirm");
                    }
                    else
                    {
                        HostRun.Click(f, "btnCancel");
                    }
                    return true;
                }, new Reference(panel));

                // The panel has one rib, the third is asked for: the user is told, nothing is hung.
                Assert.Equal(1, messages);
                Assert.Empty(scene.Instances("挑架"));
            }
        }
    }
}
