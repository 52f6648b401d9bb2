using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Xunit;
using ZENTANOR.FormworkBuild;
using ZENTANOR.FormworkBuild.BaseSetUp;
using ZENTANOR.FormworkBuild.BeilengManage;
using ZENTANOR.FormworkBuild.PartManage;
using ZENTANOR.FormworkBuild.StreamDesign;
using ZENTANOR.FormworkBuild.TempDispose;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.Tests.RevitBaseDll;

namespace Zentanor.Tests.FormworkBuild
{
    /// <summary>
    /// The formwork commands as the host runs them, on a plan with the formwork families loaded.
    /// </summary>
    public class FormworkCommandTests
    {
        [Fact]
        public void BaseSetUpKeepsTheEditedSettings()
        {
            BaseData before = BaseData.BData;
            try
            {
                using (FormworkScene scene = new FormworkScene("BaseSetUp.rvt"))
                {
                    scene.Run(new ZentanorBaseSetUp(), f =>
                    {
                        if (!(f is ZENTANOR.FormworkBuild.BaseSetUp.BaseSetUp)) return false;
                        ((BaseData)HostRun.Find<PropertyGrid>(f, "pgData").SelectedObject).HoleMaxSpLength = 1234;
                        HostRun.Click(f, "btnConfirm");
                        return true;
                    });
                }
                Assert.NotSame(before, BaseData.BData);
                Assert.Equal(1234, BaseData.BData.HoleMaxSpLength);
            }
            finally
            {
                BaseData.BData = before;
            }
        }

        [Fact]
        public void SchemeSetUpStoresTheDesignedSegments()
        {
            SchemeDataSave before = SchemeDataSave.SData;
            try
            {
                using (FormworkScene scene = new FormworkScene("SchemeSetUp.rvt"))
                {
                    scene.Run(new ZentanorSchemeSetUp(), f =>
                    {
                        if (!(f is Design)) return false;
                        HostRun.Find<TextBox>(f, "txtSegments").Lines = new[] { "一段", "二段", "", "一段" };
                        HostRun.Click(f, "btnConfirm");
                        return true;
                    });
                }
                Assert.Equal(new[] { "一段", "二段" }, SchemeDataSave.SData.streamSegment);
            }
            finally
            {
                SchemeDataSave.SData = before;
            }
        }

        [Fact]
        public void SchemeCompartmentalizePutsTheBeamsOfTheDrawnAreaIntoTheChosenSegment()
        {
            SchemeDataSave before = SchemeDataSave.SData;
            try
            {
                SchemeDataSave.SData = new SchemeDataSave { streamSegment = new List<string> { "一段", "二段" } };
                using (FormworkScene scene = new FormworkScene("Compartmentalize.rvt"))
                {
                    FamilySymbol beam = scene.AddFamily("矩形梁_ZENTANOR", BuiltInCategory.OST_StructuralFraming);
                    using (Transaction t = new Transaction(scene.Doc, "beams"))
                    {
                        t.Start();
                        scene.Doc.Create.NewFamilyInstance(Line.CreateBound(new XYZ(1, 5, 0), new XYZ(9, 5, 0)), beam, scene.Level, Autodesk.Revit.DB.Structure.StructuralType.Beam).Name = "KL1";
                        scene.Doc.Create.NewFamilyInstance(Line.CreateBound(new XYZ(21, 5, 0), new XYZ(29, 5, 0)), beam, scene.Level, Autodesk.Revit.DB.Structure.StructuralType.Beam).Name = "KL2";
                        t.Commit();
                    }

                    scene.Run(new ZentanorSchemeCompartmentalize(), f =>
                    {
                        if (!(f is Partition)) return false;
                        HostRun.Find<ListBox>(f, "lstSegment").SelectedItem = "二段";
                        HostRun.Click(f, "btnConfirm");
                        return true;
                    }, XYZ.Zero, new XYZ(10, 0, 0), new XYZ(10, 10, 0), new XYZ(0, 10, 0), XYZ.Zero);
                }
                Assert.Equal(new[] { "KL1" }, SchemeDataSave.SData.dic["二段"]);
                Assert.False(SchemeDataSave.SData.dic.ContainsKey("一段"));
            }
            finally
            {
                SchemeDataSave.SData = before;
            }
        }

        /// <summary>
        /// 直墙模板 on a wall 3600 mm long along X, its face at y = 100 mm picked, with the shipped
        /// panel family: a 3000 and a 600 mm panel on each face, the panels of the picked face first
        /// (wide, narrow).
        /// </summary>
        private static FamilyInstance[] PlaceWallPanels(FormworkScene scene, Wall wall = null)
        {
            if (wall == null) scene.AddWall(XYZ.Zero, FormworkScene.Mm(3600, 0));
            scene.Run(new ZentanorWallTemDispose(), f =>
            {
                if (!(f is TemDispose)) return false;
                HostRun.Click(f, "btnConfirm");
                return true;
            }, FormworkScene.Mm(0, 100, 1), FormworkScene.Mm(3600, 100, 1), FormworkScene.Mm(1800, 1000, 1));
            return scene.Instances("空板").OrderBy(p => -p.GetLocationPoint().Y).ThenBy(p => -p.GetTemplateWidth()).ToArray();
        }

        [Fact]
        public void TemplateCommuteSwapsTwoPanelsSideBySide()
        {
            using (FormworkScene scene = new FormworkScene("Commute.rvt"))
            {
                FamilyInstance[] panels = PlaceWallPanels(scene);
                FamilyInstance wide = panels[0], narrow = panels[1];

                scene.Run(new ZentanorTemplateCommute(), f => false, new Reference(wide), new Reference(narrow));

                // The picked face's panels run from their point towards -X: the wide one spanned
                // 3000 to 0 mm and the narrow one 3600 to 3000; now the narrow one spans 600 to 0.
                Assert.Equal(new[] { 600.0, 100.0, 0.0 }, MmPoint(narrow));
                Assert.Equal(new[] { 3600.0, 100.0, 0.0 }, MmPoint(wide));
            }
        }

        [Fact]
        public void TestBeilengBuildsTheBackRibsOfThePickedPanel()
        {
            using (FormworkScene scene = new FormworkScene("Beileng.rvt"))
            {
                foreach (string name in new[] { "横背楞", "竖背楞上孔1", "右孔小背楞" }) scene.AddFamily(name, BuiltInCategory.OST_SpecialityEquipment);
                scene.AddFamily("孔", BuiltInCategory.OST_GenericModel);
                FamilyInstance panel = scene.AddPanel(XYZ.Zero, 900, 3000);

                scene.RunModeless<CreateBeilengForm>(new ZentanorTestBeileng(), f =>
                {
                    if (!(f is BeilengInfoForm)) return false;
                    HostRun.Find<TextBox>(f, "txtHengSpace").Text = "300,1200,1200,300";
                    HostRun.Click(f, "btnSure");
                    return true;
                }, new Reference(panel));

                // The horizontal ribs sit between the four spacings, up the panel, 60 mm in from its edge.
                double[] heights = scene.Instances("横背楞").Select(h => Math.Round(h.GetLocationPoint().Z.ConvertFromAPI(), 6)).OrderBy(z => z).ToArray();
                Assert.Equal(new[] { 300.0, 1500.0, 2700.0 }, heights);
                Assert.All(scene.Instances("横背楞"), h => Assert.Equal(60.0, Math.Round(h.GetLocationPoint().X.ConvertFromAPI(), 6)));
                Assert.Equal("300,1200,1200,300", panel.GetParameterString("垂直穿墙孔"));
            }
        }

        [Fact]
        public void EditBigBeilengResizesThePanelAndRebuildsItsRibs()
        {
            using (FormworkScene scene = new FormworkScene("EditBeileng.rvt"))
            {
                foreach (string name in new[] { "横背楞", "竖背楞上孔1", "右孔小背楞" }) scene.AddFamily(name, BuiltInCategory.OST_SpecialityEquipment);
                scene.AddFamily("孔", BuiltInCategory.OST_GenericModel);
                FamilyInstance panel = scene.AddPanel(XYZ.Zero, 900, 3000);

                scene.Run(new ZentanorEditBigBeileng(), f =>
                {
                    if (!(f is BeilengInfoForm)) return false;
                    HostRun.Find<TextBox>(f, "txtHeight").Text = "2000";
                    HostRun.Find<TextBox>(f, "txtHengSpace").Text = "1000,1000";
                    HostRun.Click(f, "btnSure");
                    return true;
                }, new Reference(panel));

                Assert.Equal(2000.0, Math.Round(panel.GetTemplateHeight(), 6));
                Assert.Single(scene.Instances("横背楞"));
            }
        }

        [Fact]
        public void FormWorkRfaShowsTheFamilyManagerOfTheFormworkParts()
        {
            using (FormworkScene scene = new FormworkScene("FormWorkRfa.rvt"))
            {
                string title = null;
                scene.Run(new ZentanorFormWorkRfaCmd(), f =>
                {
                    if (f.Text != "族管理器") return false;
                    title = f.Text;
                    f.Close();
                    return true;
                });
                Assert.Equal("族管理器", title);
            }
        }

        /// <summary>Confirms the part dialog the first time it opens and cancels it the next time.</summary>
        private static Func<Form, bool> ConfirmOnce<TForm>(Action<TForm> setUp = null) where TForm : Form
        {
            int shown = 0;
            return f =>
            {
                if (!(f is TForm)) return false;
                if (shown++ == 0)
                {
                    if (setUp != null) setUp((TForm)f);
                    HostRun.Click(f, "btnConfirm");
                }
                else
                {
                    HostRun.Click(f, "btnCancel");
                }
                return true;
            };
        }

        [Fact]
        public void TemplateCombinMergesTwoPanelsIntoTheFirstOne()
        {
            using (FormworkScene scene = new FormworkScene("Combin.rvt"))
            {
                FamilyInstance first = scene.AddPanel(XYZ.Zero, 600, 3000);
                FamilyInstance second = scene.AddPanel(FormworkScene.Mm(600, 0), 400, 3000);

                scene.Run(new ZentanorTemplateCombin(), f => false, new Reference(second), new Reference(first));

                Assert.Equal(1000.0, Math.Round(first.GetTemplateWidth(), 6));
                Assert.False(second.IsValidObject);
            }
        }

        [Fact]
        public void ClampCreatePlacesClampsUpTheJointOfTwoPanels()
        {
            using (FormworkScene scene = new FormworkScene("Clamp.rvt"))
            {
                FamilyInstance[] panels = PlaceWallPanels(scene);

                scene.Run(new ZentanorClampCreateCmd(), ConfirmOnce<ZENTANOR.FormworkBuild.PartManage.ClampCreate>(f =>
                {
                    HostRun.Find<Control>(f, "ntbHeight").Text = "150";
                    HostRun.Find<Control>(f, "ntbSpace").Text = "300";
                    HostRun.Find<RadioButton>(f, "rdoSingle").Checked = true;
                }), new Reference(panels[0]), new Reference(panels[1]));

                // (3000 - 2 × 150) / 300 + 1 clamps, from 150 mm up the joint at 3000 mm.
                Assert.Equal(Enumerable.Range(0, 10).Select(i => 150.0 + 300 * i), scene.Instances("夹具").Select(c => MmPoint(c)[2]).OrderBy(z => z));
                Assert.All(scene.Instances("夹具"), c => Assert.Equal(3000.0, MmPoint(c)[0]));
            }
        }

        [Fact]
        public void WallBoltCreatePlacesABoltAtEachHoleOfThePanel()
        {
            using (FormworkScene scene = new FormworkScene("WallBolt.rvt"))
            {
                Wall wall = scene.AddWall(XYZ.Zero, FormworkScene.Mm(3600, 0));
                FamilyInstance panel = PlaceWallPanels(scene, wall)[1];
                // The ribs give the panel its holes.
                scene.RunModeless<CreateBeilengForm>(new ZentanorTestBeileng(), f =>
                {
                    if (!(f is BeilengInfoForm)) return false;
                    HostRun.Find<TextBox>(f, "txtHengSpace").Text = "300,1200,1200,300";
                    HostRun.Click(f, "btnSure");
                    return true;
                }, new Reference(panel));

                scene.Run(new ZentanorWallBoltCreateCmd(), ConfirmOnce<ZENTANOR.FormworkBuild.PartManage.WallBoltCreate>(f => HostRun.Find<RadioButton>(f, "rdoSingle").Checked = true), new Reference(panel));

                // The panel runs from 3600 mm towards -X: three columns of holes 150 mm apart by the
                // three rows between the rib spacings, on the wall's centre line.
                FamilyInstance[] bolts = scene.Instances("成套穿墙螺栓");
                Assert.Equal(9, bolts.Length);
                Assert.Equal(new[] { 3150.0, 3300.0, 3450.0 }, bolts.Select(b => MmPoint(b)[0]).Distinct().OrderBy(x => x));
                Assert.Equal(new[] { 300.0, 1500.0, 2700.0 }, bolts.Select(b => MmPoint(b)[2]).Distinct().OrderBy(z => z));
                Assert.All(bolts, b => Assert.Equal(0.0, MmPoint(b)[1]));
            }
        }

        /// <summary>
        /// 支撑 and 挑架 on the wide panel that 直墙模板 placed, after 背楞 gave it vertical ribs
        /// 300 mm apart: a brace seat and a bracket at each of its nine ribs.
        /// </summary>
        [Fact]
        public void BraceAndShelfFollowTheVerticalRibsThatBeilengSetOnAWallPanel()
        {
            using (FormworkScene scene = new FormworkScene("BraceShelfFm.rvt"))
            {
                FamilyInstance panel = PlaceWallPanels(scene)[0];
                TaskDialog.Shown.Clear();
                bool sure = false;
                scene.RunModeless<CreateBeilengForm>(new ZentanorTestBeileng(), f =>
                {
                    if (!(f is BeilengInfoForm)) return false;
                    // A form its checks keep open is closed, and what they said is asserted below.
                    if (sure) { f.Close(); return true; }
                    // The horizontal spacings enable the vertical rib group, which is then set to equal spacings.
                    HostRun.Find<TextBox>(f, "txtHengSpace").Text = "300,1200,1200,300";
                    HostRun.Find<RadioButton>(f, "rdoShuEqual").Checked = true;
                    HostRun.Find<TextBox>(f, "txtShuEqualSpace").Text = "300";
                    HostRun.Click(f, "btnSure");
                    return sure = true;
                }, new Reference(panel));
                Assert.Empty(TaskDialog.Shown);

                scene.Run(new ZentanorBraceCreateCmd(), ConfirmOnce<BraceCreate>(f =>
                {
                    HostRun.Find<RadioButton>(f, "rdoSingle").Checked = true;
                    HostRun.Find<Control>(f, "ntbHeight1").Text = "2000";
                    HostRun.Find<Control>(f, "ntbHeight2").Text = "300";
                    HostRun.Find<Control>(f, "ntbSeatSpace").Text = "800";
                    HostRun.Find<ComboBox>(f, "drpStartSpace").SelectedIndex = 0;
                    HostRun.Find<ComboBox>(f, "drpLay").SelectedIndex = 0;
                }), new Reference(panel));
                scene.Run(new ZentanorShelfCreateCmd(), ConfirmOnce<ShelfCreate>(f =>
                {
                    HostRun.Find<RadioButton>(f, "rdoSingle").Checked = true;
                    HostRun.Find<Control>(f, "ntbHeight").Text = "2000";
                    HostRun.Find<ComboBox>(f, "drpStartSpace").SelectedIndex = 0;
                    HostRun.Find<ComboBox>(f, "drpLay").SelectedIndex = 0;
                }), new Reference(panel));

                Assert.Empty(TaskDialog.Shown);
                double[] ribs = Enumerable.Range(1, 9).Select(i => 300.0 * i).ToArray();
                Assert.Equal(ribs, scene.Instances("斜撑支座").Select(s => MmPoint(s)[0]).OrderBy(x => x));
                Assert.Equal(ribs, scene.Instances("挑架").Select(s => MmPoint(s)[0]).OrderBy(x => x));
            }
        }

        [Fact]
        public void WallTemDisposeLaysPanelPairsAlongThePickedWallFace()
        {
            using (FormworkScene scene = new FormworkScene("WallTem.rvt"))
            {
                FamilyInstance[] panels = PlaceWallPanels(scene);

                // The 3600 mm face takes the first scheme for boards of at most 3000 mm, 3000*1+600*1,
                // a pair (both faces of the wall) each.
                Assert.Equal(new[] { 3000.0, 600.0, 3000.0, 600.0 }, panels.Select(p => Math.Round(p.GetTemplateWidth(), 6)));
            }
        }

        [Fact]
        public void WallTemDisposeLaysBoardsOfAMaxWidthUnder900()
        {
            double before = BaseData.BData.TemplateMaxLength;
            try
            {
                BaseData.BData.TemplateMaxLength = 600;
                using (FormworkScene scene = new FormworkScene("WallTem600.rvt"))
                {
                    FamilyInstance[] panels = PlaceWallPanels(scene);

                    // Boards of at most 600 mm: the 3600 mm face takes the first scheme, 600*6, on both faces.
                    Assert.Equal(Enumerable.Repeat(600.0, 12), panels.Select(p => Math.Round(p.GetTemplateWidth(), 6)));
                }
            }
            finally
            {
                BaseData.BData.TemplateMaxLength = before;
            }
        }

        /// <summary>A corner panel (FJ) of the height with legs of 300 mm.</summary>
        private static FamilyInstance AddCornerPanel(FormworkScene scene, double heightMm)
        {
            FamilyInstance panel = scene.AddPanel(XYZ.Zero, 0, heightMm, "FJ");
            panel.AddParameter("边长1", 300.0.ConvertToAPI());
            panel.AddParameter("边长2", 300.0.ConvertToAPI());
            return panel;
        }

        /// <summary>The hole counts left empty (allowed): the corner panel gets no wall holes, so no 纵距 is asked for.</summary>
        private static void NoHoles(Form f)
        {
            HostRun.Find<Control>(f, "cboHoleCount1").Text = string.Empty;
            HostRun.Find<Control>(f, "cboHoleCount2").Text = string.Empty;
        }

        [Fact]
        public void JiaoBeilengBuildsTheCornerRibsUpTheCornerPieceThatCornerBoardPlaced()
        {
            using (FormworkScene scene = new FormworkScene("JiaoBeileng.rvt"))
            {
                Reference[] walls = AddWallCorner(scene);
                scene.Run(new ZentanorCornerBoardCreateCmd(), ConfirmOnce<CornerBoardCreate>(f => PickTwoWalls(f)), walls[0], walls[1]);
                FamilyInstance panel = scene.Instances("标准阴角模").First();

                scene.RunModeless<CreateBeilengForm>(new ZentanorJiaoBeileng(), f =>
                {
                    if (!(f is JiaoBeilengInfoForm)) return false;
                    HostRun.Find<RadioButton>(f, "rdoEqual").Checked = true;
                    HostRun.Find<TextBox>(f, "txtEqualSpace").Text = "300";
                    NoHoles(f);
                    HostRun.Click(f, "btnSure");
                    return true;
                }, new Reference(panel));

                // Ten equal spacings of 300 up the shipped piece's 3000 mm: a rib between each two.
                Assert.Equal(9, scene.Instances("角背楞").Length);
            }
        }

        [Fact]
        public void EditJiaoBeilengOpensWithTheSavedSpacingsAndRebuildsTheRibs()
        {
            using (FormworkScene scene = new FormworkScene("EditJiaoBeileng.rvt"))
            {
                scene.AddFamily("角背楞", BuiltInCategory.OST_GenericModel);
                FamilyInstance panel = AddCornerPanel(scene, 1000);
                scene.RunModeless<CreateBeilengForm>(new ZentanorJiaoBeileng(), f =>
                {
                    if (!(f is JiaoBeilengInfoForm)) return false;
                    HostRun.Find<RadioButton>(f, "rdoNotEqual").Checked = true;
                    HostRun.Find<TextBox>(f, "txtNotEqualSpace").Text = "250,250,500";
                    NoHoles(f);
                    HostRun.Click(f, "btnSure");
                    return true;
                }, new Reference(panel));
                string saved = null;

                scene.Run(new ZentanorEditJiaoBeileng(), f =>
                {
                    if (!(f is JiaoBeilengInfoForm)) return false;
                    saved = HostRun.Find<TextBox>(f, "txtNotEqualSpace").Text;
                    HostRun.Find<TextBox>(f, "txtHeight").Text = "1500";
                    HostRun.Find<TextBox>(f, "txtNotEqualSpace").Text = "250,250,500,500";
                    HostRun.Click(f, "btnSure");
                    return true;
                }, new Reference(panel));

                Assert.Equal("250,250,500", saved);
                Assert.Equal(1500.0, Math.Round(panel.GetTemplateHeight(), 6));
                Assert.Equal(3, scene.Instances("角背楞").Length);
            }
        }

        [Fact]
        public void JiaoBeilengPutsTheWallHolesOfEachSideOnTheCornerPanel()
        {
            using (FormworkScene scene = new FormworkScene("JiaoBeilengHoles.rvt"))
            {
                scene.AddFamily("角背楞", BuiltInCategory.OST_GenericModel);
                scene.AddFamily("孔", BuiltInCategory.OST_GenericModel);
                FamilyInstance panel = AddCornerPanel(scene, 1000);
                // A body for the panel, so that it has the faces the holes go on.
                Level[] levels = scene.Doc.FilterElements<Level>().OrderBy(l => l.Elevation).ToArray();
                panel.AddParameter("b", 300.0.ConvertToAPI());
                panel.AddParameter("h", 300.0.ConvertToAPI());
                panel.AddParameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, levels[0].Id);
                panel.AddParameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, levels[1].Id);
                scene.RunModeless<CreateBeilengForm>(new ZentanorJiaoBeileng(), f =>
                {
                    if (!(f is JiaoBeilengInfoForm)) return false;
                    HostRun.Find<RadioButton>(f, "rdoEqual").Checked = true;
                    HostRun.Find<TextBox>(f, "txtEqualSpace").Text = "250";
                    HostRun.Find<Control>(f, "cboHoleCount1").Text = "1";
                    HostRun.Find<TextBox>(f, "txtHeightSpace1").Text = "500,500";
                    HostRun.Find<Control>(f, "cboHoleCount2").Text = "1";
                    HostRun.Find<TextBox>(f, "txtHeightSpace2").Text = "500,500";
                    HostRun.Click(f, "btnSure");
                    return true;
                }, new Reference(panel));

                // One hole on each side, 500 mm up, with the three ribs.
                Assert.Equal(3, scene.Instances("角背楞").Length);
                Assert.Equal(2, scene.Instances("孔").Length);
            }
        }

        [Fact]
        public void TemplateExtendLengthensThePickedPanelByTheGivenLength()
        {
            using (FormworkScene scene = new FormworkScene("TemplateExtend.rvt"))
            {
                FamilyInstance panel = scene.AddPanel(XYZ.Zero, 600, 3000);

                scene.RunModeless<TemplateExtendForm>(new ZentanorTemplateExtend(), f =>
                {
                    HostRun.Find<RadioButton>(f, "rdoLength").Checked = true;
                    HostRun.Find<TextBox>(f, "txtLength").Text = "300";
                }, f => false, new Reference(panel));

                Assert.Equal(900.0, Math.Round(panel.GetTemplateWidth(), 6));
            }
        }

        [Fact]
        public void ArcWallTemDisposeOffersTheArcLengthForTheArcPanels()
        {
            using (FormworkScene scene = new FormworkScene("ArcWallTem.rvt"))
            {
                WallType type = scene.Doc.AddElement(new WallType { Name = "弧墙", Kind = WallKind.Basic });
                Arc arc = Arc.Create(FormworkScene.Mm(-2000, 0), FormworkScene.Mm(2000, 0), FormworkScene.Mm(0, 2000));
                Wall wall;
                using (Transaction t = new Transaction(scene.Doc, "wall"))
                {
                    t.Start();
                    wall = Wall.Create(scene.Doc, arc, type.Id, scene.Level.Id, 10, 0, false, false);
                    t.Commit();
                }
                string title = null, length = null;

                scene.Run(new ZentanorArcWallTemDispose(), f =>
                {
                    if (!(f is TemDispose)) return false;
                    title = f.Text;
                    length = HostRun.Find<TextBox>(f, "txtFactSpace").Text;
                    HostRun.Click(f, "btnCancle");
                    return true;
                }, new Reference(wall));

                Assert.Equal("弧形模板布置", title);
                Assert.Equal(Math.Round(Math.PI * 2000, 1).ToString(), length);
            }
        }

        [Fact]
        public void ElevatorTemLaysPanelsAlongTheFourInnerSidesOfTheShaft()
        {
            using (FormworkScene scene = new FormworkScene("ElevatorTem.rvt"))
            {
                // The panel family comes from the library (a generic model), though the wall panels ask for it as equipment.
                scene.AddFamily("模板类型标记", BuiltInCategory.OST_MultiCategoryTags);
                scene.AddWall(FormworkScene.Mm(-1200, -1100), FormworkScene.Mm(1200, -1100));
                scene.AddWall(FormworkScene.Mm(1100, -1200), FormworkScene.Mm(1100, 1200));
                scene.AddWall(FormworkScene.Mm(1200, 1100), FormworkScene.Mm(-1200, 1100));
                scene.AddWall(FormworkScene.Mm(-1100, 1200), FormworkScene.Mm(-1100, -1200));
                int sides = 0;

                scene.Run(new ZentanorElevatorTem(), f =>
                {
                    if (f is ElevatorTem && f.Visible)
                    {
                        HostRun.Click(f, "btnConfirm");
                        return true;
                    }
                    if (!(f is TemDispose)) return false;
                    sides++;
                    HostRun.Click(f, "btnConfirm");
                    return true;
                }, new Autodesk.Revit.UI.Selection.PickedBox(FormworkScene.Mm(-1000, -1000, 1), FormworkScene.Mm(1000, 1000, 1)));

                // Each 2000 mm side takes one 1800 mm board on each face of its wall.
                Assert.Equal(4, sides);
                Assert.Equal(8, scene.Instances("空板").Length);
            }
        }

        [Fact]
        public void ColumnTemPutsAPanelOnEachSideOfTheColumnThatAcColumnPlaced()
        {
            // The local library made anew from the shipped script.
            FamilyLibraryTests.Reset();
            using (FormworkScene scene = new FormworkScene("ColumnTem.rvt"))
            {
                // 结构柱 places the library's rectangular column (its first type, 400x400).
                scene.RunModeless<ZENTANOR.RevitColumn.CreateTypeColumn>(new ZENTANOR.RevitColumn.ZentanorStColumnCreateCmd(), f => false, FormworkScene.Mm(5000, 5000));
                FamilyInstance column = scene.Instances("矩形柱").Single();

                scene.RunModeless<ZENTANOR.RevitBaseDll.WinForms.ElementSelect>(new ZentanorColumnTem(), f =>
                {
                    if (!(f is ColumnTem)) return false;
                    HostRun.Click(f, "btnConfirm");
                    return true;
                }, new Reference(column));

                FamilyInstance[] panels = scene.Instances("空板");
                Assert.Equal(4, panels.Length);
                Assert.All(panels, p => Assert.Same(column, p.Host));
            }
        }

        /// <summary>Two walls 200 mm thick meeting in an L at the origin, along +X and +Y.</summary>
        private static Reference[] AddWallCorner(FormworkScene scene)
        {
            Wall alongX = scene.AddWall(XYZ.Zero, FormworkScene.Mm(3000, 0));
            Wall alongY = scene.AddWall(XYZ.Zero, FormworkScene.Mm(0, 3000));
            return new[] { new Reference(alongX, FormworkScene.Mm(1500, 0), null), new Reference(alongY, FormworkScene.Mm(0, 1500), null) };
        }

        /// <summary>The corner picked by its two walls.</summary>
        private static void PickTwoWalls(CornerBoardCreate f)
        {
            HostRun.Find<RadioButton>(f, "rdoSingle").Checked = true;
        }

        private static double[] MmPoint(FamilyInstance fi)
        {
            XYZ p = fi.GetLocationPoint();
            return new[] { Math.Round(p.X.ConvertFromAPI(), 3), Math.Round(p.Y.ConvertFromAPI(), 3), Math.Round(p.Z.ConvertFromAPI(), 3) };
        }

        [Fact]
        public void CornerBoardCreatePutsAnInnerCornerPieceIntoThePickedWallCorner()
        {
            using (FormworkScene scene = new FormworkScene("CornerBoard.rvt"))
            {
                Reference[] walls = AddWallCorner(scene);

                scene.Run(new ZentanorCornerBoardCreateCmd(), ConfirmOnce<CornerBoardCreate>(f => PickTwoWalls(f)), walls[0], walls[1]);

                // The piece of the shipped family sits in the inner corner of the two 200 mm
                // walls, a standard corner piece (BJ), as 角背楞生成 picks them.
                FamilyInstance[] pieces = scene.Instances("标准阴角模");
                Assert.NotEmpty(pieces);
                Assert.All(pieces, p => Assert.Equal(new[] { 100.0, 100.0, 0.0 }, MmPoint(p)));
                Assert.All(pieces, p => Assert.Equal(ETemplateType.BJ, FormworkBaseBus.GetFwElementType(p)));
            }
        }

        [Fact]
        public void CornerBoardCreatePutsOnePieceIntoTheBoxedWallCorner()
        {
            using (FormworkScene scene = new FormworkScene("CornerBoardBox.rvt"))
            {
                AddWallCorner(scene);

                scene.Run(new ZentanorCornerBoardCreateCmd(), ConfirmOnce<CornerBoardCreate>(f => HostRun.Find<RadioButton>(f, "rdoArea").Checked = true),
                    new PickedBox(FormworkScene.Mm(-500, -500), FormworkScene.Mm(500, 500)));

                // Both walls report their corner, which takes one piece.
                FamilyInstance piece = Assert.Single(scene.Instances("标准阴角模"));
                Assert.Equal(new[] { 100.0, 100.0, 0.0 }, MmPoint(piece));
            }
        }

        [Fact]
        public void CornerBoardXCreateMatchesTheInnerPieceWithAnOuterOneAcrossTheWalls()
        {
            using (FormworkScene scene = new FormworkScene("CornerBoardX.rvt"))
            {
                scene.AddFamily("可调阴角模", BuiltInCategory.OST_SpecialityEquipment);
                scene.AddFamily("可调阳角模", BuiltInCategory.OST_SpecialityEquipment);
                Reference[] walls = AddWallCorner(scene);

                scene.Run(new ZentanorCornerBoardXCreateCmd(), ConfirmOnce<CornerBoardXCreate>(f =>
                {
                    PickTwoWalls(f);
                    HostRun.Find<CheckBox>(f, "chkMatch").Checked = true;
                }), walls[0], walls[1]);

                // The inner piece in the inner corner, the outer one at the outer corner across the walls.
                Assert.NotEmpty(scene.Instances("可调阴角模"));
                Assert.All(scene.Instances("可调阴角模"), p => Assert.Equal(new[] { 100.0, 100.0, 0.0 }, MmPoint(p)));
                FamilyInstance[] outer = scene.Instances("可调阳角模");
                Assert.NotEmpty(outer);
                Assert.All(outer, p => Assert.Equal(new[] { -100.0, -100.0, 0.0 }, MmPoint(p)));
            }
        }

        /// <summary>A BM panel along X at the origin whose type has N = 3, i.e. four rib spacings of 300 mm.</summary>
        private static FamilyInstance AddBmPanel(FormworkScene scene)
        {
            FamilyInstance panel = scene.AddPanel(XYZ.Zero, 1200, 3000, "BM");
            panel.Symbol.AddParameter("N", 3);
            return panel;
        }

        [Fact]
        public void ShelfCreateHangsABracketAtEachRibOfThePanel()
        {
            using (FormworkScene scene = new FormworkScene("Shelf.rvt"))
            {
                scene.AddFamily("挑架", BuiltInCategory.OST_GenericModel);
                FamilyInstance panel = AddBmPanel(scene);

                scene.Run(new ZentanorShelfCreateCmd(), ConfirmOnce<ShelfCreate>(f =>
                {
                    HostRun.Find<RadioButton>(f, "rdoSingle").Checked = true;
                    HostRun.Find<Control>(f, "ntbHeight").Text = "2000";
                    HostRun.Find<ComboBox>(f, "drpStartSpace").SelectedIndex = 0;
                    HostRun.Find<ComboBox>(f, "drpLay").SelectedIndex = 0;
                }), new Reference(panel));

                // Three ribs from the first: 300 mm apart, 2000 mm up, 128 mm inside the panel.
                double[][] points = scene.Instances("挑架").Select(MmPoint).OrderBy(p => p[0]).ToArray();
                Assert.Equal(new[] { new[] { 300.0, -128.0, 2000.0 }, new[] { 600.0, -128.0, 2000.0 }, new[] { 900.0, -128.0, 2000.0 } }, points);
            }
        }

        [Fact]
        public void BraceCreateSetsABraceAtEachRibOfThePanel()
        {
            using (FormworkScene scene = new FormworkScene("Brace.rvt"))
            {
                foreach (string name in new[] { "上支撑", "下支撑", "斜撑支座", "支撑连接件" }) scene.AddFamily(name, BuiltInCategory.OST_SpecialityEquipment);
                FamilyInstance panel = AddBmPanel(scene);

                scene.Run(new ZentanorBraceCreateCmd(), ConfirmOnce<BraceCreate>(f =>
                {
                    HostRun.Find<RadioButton>(f, "rdoSingle").Checked = true;
                    HostRun.Find<Control>(f, "ntbHeight1").Text = "2000";
                    HostRun.Find<Control>(f, "ntbHeight2").Text = "300";
                    HostRun.Find<Control>(f, "ntbSeatSpace").Text = "800";
                    HostRun.Find<ComboBox>(f, "drpStartSpace").SelectedIndex = 0;
                    HostRun.Find<ComboBox>(f, "drpLay").SelectedIndex = 0;
                }), new Reference(panel));

                // A seat 800 mm out at each of the three ribs, a connector at each shelf height,
                // and the upper support set off along its slope from the seat to the upper connector.
                Assert.Equal(new[] { 300.0, 600.0, 900.0 }, scene.Instances("斜撑支座").Select(s => MmPoint(s)).Select(p => { Assert.Equal(-800.0, p[1]); return p[0]; }).OrderBy(x => x));
                Assert.Equal(new[] { 300.0, 300.0, 300.0, 2000.0, 2000.0, 2000.0 }, scene.Instances("支撑连接件").Select(c => MmPoint(c)[2]).OrderBy(z => z));
                double slope = Math.Atan((2000.0 - 68 - 80) / (800.0 - 30 - 128 + 45));
                double[][] upper = scene.Instances("上支撑").Select(MmPoint).OrderBy(p => p[0]).ToArray();
                Assert.Equal(3, upper.Length);
                Assert.Equal(new[] { 300.0, Math.Round(-(800 + 45 + 30 * Math.Cos(slope)), 3), Math.Round(80 - 30 * Math.Sin(slope), 3) }, upper[0]);
                Assert.Equal(3, scene.Instances("下支撑").Length);
            }
        }
    }
}
