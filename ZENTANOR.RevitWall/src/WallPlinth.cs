/*
 * Loads the 散水 profile family, fills the drop-downs with preset sizes, asks the user to pick a
 * wall, and places a horizontal sweep on the wall's exterior side. OnLoad runs the steps in a
 * fixed order: form data, LoadFamily (which fills the drop-downs through LoadGridData), choosing
 * the reference level, then Execute. Execute gets its profile type from GetNewProfileSymbol, which
 * reads the drop-downs and m_CurFamily, so both must be set before it runs. Each method that
 * changes the document starts its own transaction and commits or rolls it back before it returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Creation;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitWall
{
    /// <summary>
    /// 包装散水
    /// </summary>
    public partial class WallPlinth : ModelessForm
    {
        public WallPlinth()
        {
            InitializeComponent();

            AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.LoadFormData();

            LoadFamily();

            // Gets every level, then keeps only the ones named exactly 室外地坪, to decide which level
            // the sweep is measured from.
            List<Level> levels = this.wrapper.Doc.FilterElements<Level>();

            levels.RemoveAll(p => p.Name != "室外地坪");

            // With no such level, the last level whose elevation is exactly 0 is used, and
            // TxtLevel stays editable so an offset from ±0.000 in metres can be entered.
            if (levels.Count == 0)
            {
                foreach (Level m in this.wrapper.Doc.FilterElements<Level>())
                {
                    if (m.Elevation == 0)
                    {
                        level = m;
                    }
                    this.TxtLevel.Enabled = true;
                }
            }
            else
            {
                // When the named level exists, the offset box is locked at 0, because that level
                // is already the reference.
                this.TxtLevel.Enabled = false;
                this.TxtLevel.Text = "0";
                level = this.wrapper.Doc.GetLevel("室外地坪");
            }

            // Runs only after level and the drop-downs are set, because Execute reads both.
            ExecuteCommand(() => Execute());
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// Returns Cancelled when no wall is picked, when the profile check fails, or when no
        /// profile is found; returns Failed when an exception is caught. The transaction is
        /// committed only after the sweep and its parameters have been set.
        /// </summary>
        public Autodesk.Revit.UI.Result Execute()
        {
            //设置对象过滤器，仅选择土建墙
            Autodesk.Revit.DB.Element wallElem = wrapper.UIApp.PickElement("请选择墙！", SelectionFilters.Wall);
            if (wallElem == null)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            //代码开始执行写入
            Transaction addWall = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            addWall.Start();
            try
            {
                FamilySymbol newProfileSymbol = GetNewProfileSymbol();
                // With the defaults, 散水高度 1 is 40 and 散水高度 2 is 60, so 40 >= 60 is false and the
                // command goes on; equal values also cancel.
                if (newProfileSymbol.GetParameterDouble("散水高度 1") >=
                    newProfileSymbol.GetParameterDouble("散水高度 2"))
                {
                    "端部加厚必须大于散水厚度".Show();
                    addWall.RollBack();
                    return Autodesk.Revit.UI.Result.Cancelled;
                }
                // Resolves the profile symbol to the element used as the wall sweep profile; null
                // rolls back and cancels.
                Element profile = this.wrapper.Doc.GetElementType((FamilySymbol)newProfileSymbol,
                                               BuiltInCategory.OST_Cornices,
                                               BuiltInParameter.WALL_SWEEP_PROFILE_PARAM);
                if (profile == null)
                {
                    addWall.RollBack();
                    return Autodesk.Revit.UI.Result.Cancelled;
                }
                Wall wall = wallElem as Wall;
                // The Revit API can create sweeps only on walls that this call approves; otherwise
                // the transaction is rolled back and a message is shown.
                bool allowsApiCreate = WallSweep.WallAllowsWallSweep(wall);
                if (allowsApiCreate)
                {
                    //设置散水属性
                    WallSweepInfo hostedSweepsInfo = new WallSweepInfo(WallSweepType.Sweep, false);
                    hostedSweepsInfo.CutsWall = true;
                    hostedSweepsInfo.DefaultSetback = 0;
                    // Distance is the level's elevation plus the end raise from cmbHeight,
                    // converted with ConvertToAPI; it is measured from the wall base.
                    hostedSweepsInfo.Distance = level.Elevation + cmbHeight.Text.ToDouble().ConvertToAPI();
                    hostedSweepsInfo.DistanceMeasuredFrom = DistanceMeasuredFrom.Base;
                    hostedSweepsInfo.Id = -1;
                    hostedSweepsInfo.IsCutByInserts = true;
                    hostedSweepsInfo.IsProfileFlipped = false;
                    hostedSweepsInfo.WallSide = WallSide.Exterior;

                    Element hostedSweeps = WallSweep.Create(wall, profile.Id, hostedSweepsInfo);
                    //标高
                    hostedSweeps.SetParameter(BuiltInParameter.WALL_SWEEP_LEVEL_PARAM, level.Id);
                    // The wall offset comes from the joint width in cmbDisWidth.
                    hostedSweeps.SetParameter(BuiltInParameter.WALL_SWEEP_WALL_OFFSET_PARAM, cmbDisWidth.Text.ToDouble().ConvertToAPI());
                    //散水标高
                    if (level.Name != "室外地坪")
                    {
                        // TxtLevel is in metres, so times 1000 it matches the other inputs before
                        // conversion. With the defaults, 50 + (-0.05 × 1000) = 0.
                        hostedSweeps.SetParameter(BuiltInParameter.WALL_SWEEP_OFFSET_PARAM, cmbHeight.Text.ToDouble().ConvertToAPI() + (TxtLevel.Text.ToDouble() * 1000).ConvertToAPI());

                    }
                    else
                    {
                        hostedSweeps.SetParameter(BuiltInParameter.WALL_SWEEP_OFFSET_PARAM, cmbHeight.Text.ToDouble().ConvertToAPI());
                    }


                    // Commit only after all parameters are set, so a failure in any SetParameter
                    // call rolls back the whole sweep.
                    addWall.Commit();
                }
                else
                {
                    addWall.RollBack();
                    MessageBox.Show("此墙类型暂不支持API创建！");
                }
            }
            catch (Exception ex)
            {
                addWall.RollBack();
                MessageBox.Show(ex.Message);
                return Autodesk.Revit.UI.Result.Failed;
            }


            return Autodesk.Revit.UI.Result.Succeeded;
        }
        /// <summary>
        /// 加载散水族
        /// </summary>
        private void LoadFamily()
        {
            // The family file is looked up under the application's run folder.
            String strFamilyPath
                = Path.Combine(AppBaseInfo.AppRunPath,
                            "ZentanorFamily\\散水\\散水.rfa");

            Transaction trans = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString());
            trans.Start();

            try
            {
                this.wrapper.Doc.LoadFamilyExt(strFamilyPath, BuiltInCategory.OST_ProfileFamilies);

                trans.Commit();
            }
            catch
            {
                // A failed load is swallowed; the lookup below still finds a 散水 family that is
                // already in the document.
                trans.RollBack();
            }
            this.m_CurFamily = this.wrapper.Doc.FindFamily("散水", BuiltInCategory.OST_ProfileFamilies);
            var symbols = this.m_CurFamily.Symbols;
            // If more than one symbol is named 散水, the last one wins.
            foreach (FamilySymbol m in symbols)
            {
                if (m.Name == "散水")
                {
                    this.m_CurSymbol = m;
                }
            }

            LoadGridData(this.m_CurSymbol);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        private void LoadGridData(FamilySymbol symbol)
        {
            // Values are millimetres as text; each default index is set after its list is filled.
            // For example, index 3 of disHeight gives an end raise of 50.
            String[] width = new string[] { "600", "700", "800", "900", "1000", "1200", "1500" };
            this.cmbWidth.Items.AddRange(width);
            this.cmbWidth.SelectedIndex = 2;
            String[] thick = new string[] { "40", "50", "60", "70", "80", "90", "100", "120" };
            this.cmbThick.Items.AddRange(thick);
            this.cmbThick.SelectedIndex = 0;
            String[] addThick = new string[] { "40", "50", "60", "70", "80", "90", "100" };
            this.cmbAddThick.Items.AddRange(addThick);
            this.cmbAddThick.SelectedIndex = 2;
            String[] disHeight = new string[] { "20", "30", "40", "50" };
            this.cmbHeight.Items.AddRange(disHeight);
            this.cmbHeight.SelectedIndex = 3;
            String[] length = new string[] { "120", "130", "140", "150", "160", "170", "180", "190", "200" };
            this.cmbLength.Items.AddRange(length);
            this.cmbLength.SelectedIndex = 0;
            String[] width1 = new string[] { "20", "30", "40" };
            this.cmbDisWidth.Items.AddRange(width1);
            this.cmbDisWidth.SelectedIndex = 2;
            String[] grade = new string[] { "0.02", "0.03", "0.04", "0.05", "0.06" };
            this.cmbGrade.Items.AddRange(grade);
            this.cmbGrade.SelectedIndex = 2;
        }
        /// <summary>
        /// 通过参数建立散水类型
        /// </summary>
        private FamilySymbol GetNewProfileSymbol()
        {
            // Keys must match the family's parameter names exactly; the gap to the host is always
            // 0.
            Dictionary<string, double> parameterMap = new Dictionary<string, double>();
            parameterMap["散水宽度"] = this.cmbWidth.SelectedItem.ToString().ToDouble();
            parameterMap["散水高度 1"] = this.cmbThick.SelectedItem.ToString().ToDouble();
            parameterMap["散水高度 2"] = this.cmbAddThick.SelectedItem.ToString().ToDouble();
            parameterMap["W1"] = this.cmbLength.SelectedItem.ToString().ToDouble();

            parameterMap["与主体留缝宽度"] = 0;
            // The slope ratio, 0.04 by default, goes through ToAngle before it is passed as the
            // 坡度角 value.
            parameterMap["坡度角"] = this.cmbGrade.SelectedItem.ToString().ToDouble().ToAngle();
            return this.m_CurFamily.GetFamilySymbol(parameterMap);
        }
        /// <summary>
        /// 散水族
        /// </summary>
        private Family m_CurFamily;
        /// <summary>
        /// 族类型
        /// </summary>
        private FamilySymbol m_CurSymbol;
        /// <summary>
        /// Set in OnLoad; supplies the elevation, the level parameter and the name test in Execute.
        /// </summary>
        private Level level;
    }
}
