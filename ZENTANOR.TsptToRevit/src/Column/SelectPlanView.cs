/*
 * A modeless form that lists structural plan views whose names contain "层". For each checked view
 * it builds a new structural plan on the same level and tags every structural column found in the
 * source view. OnLoad fills the list and closes the form on error. The OK button only sets
 * DialogResult, and Execute does the work in one transaction that rolls back on any exception. New
 * views get a fixed view range, grey solid column fills and hidden floors, and the last created
 * view is activated after commit.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using View = Autodesk.Revit.DB.View;

namespace ZENTANOR.TsptToRevit.Column
{
    public partial class SelectPlanView : ModelessForm
    {
        public SelectPlanView()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// 窗体加载时
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                var pViews = wrapper.Doc.GetStructuralPlan().Where(v => v.Name.Contains("层"));
                // Items are the ViewPlan objects themselves, shown by Name, so Execute can read
                // them back from CheckedItems.
                chklbShow.DataSource = pViews.ToList();
                chklbShow.ValueMember = "Name";
                chklbShow.DisplayMember = "Name";
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                Close();
            }
        }

        private void btnVisi_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnDisplay_Click(object sender, EventArgs e)
        {
            // Close is not called here, unlike the cancel button.
            DialogResult = DialogResult.OK;
        }

        public void Execute()
        {
            using (Transaction t = new Transaction(wrapper.Doc, "CreateSimpleColumnSignCommand"))
            {
                t.Start();
                try
                {
                    var currentViews = chklbShow.CheckedItems.OfType<ViewPlan>().ToList();
                    ViewPlan view = null;
                    // view keeps only the last created plan, which becomes the active view.
                    foreach (var v in currentViews)
                    {
                        if (v == null)
                        {
                            continue;
                        }

                        var level = v.GenLevel;
                        view = CreateViewPlan(v.Name + "-柱简标图", level, -300);
                        var columns =
                            wrapper.Doc.GetElements(v, ElementFilters.StColumn).OfType<FamilyInstance>();
                        foreach (var c in columns)
                        {
                            CreateTag(c, view);
                        }
                    }

                    t.Commit();
                    // The active view is changed only after Commit, once no transaction is open.
                    if (view != null)
                    {
                        wrapper.UIDoc.ActiveView = view;
                    }
                }
                catch (Exception)
                {
                    t.RollBack();
                }
            }
        }

        private void chkAllSelect_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < chklbShow.Items.Count; i++)
            {
                chklbShow.SetItemChecked(i, chkAllSelect.Checked);
            }
        }

        /// <summary>
        /// 在视图中创建集中标注.
        /// </summary>
        /// <param name="column"></param>
        /// <param name="currentView"></param>
        private void CreateTag(FamilyInstance column, View currentView)
        {
            // Half of type parameters B and H offset the tag point to the column's +X/+Y corner; B
            // 600 and H 400 give offsets 300 and 200.
            var b = column.GetFamilySymbol().GetParameterDouble("B") / 2;
            var h = column.GetFamilySymbol().GetParameterDouble("H") / 2;
            var pBottomRight = column.GetLocationPoint().AddX(b).AddY(h);
            var tag = wrapper.DocCreater.NewTag(currentView, column, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, pBottomRight);
            
            var symbol = GetBhYwSymbol("原位标注");
            tag.ChangeTypeId(symbol.Id);
            column.SetLabelType(0);
        }

        private FamilySymbol GetBhYwSymbol(string symbolName)
        {
            string copyPath = System.IO.Path.Combine(DotNetDll.AppBaseInfo.AppRunPath,
                @"ZentanorFamily\结构施工图\柱标注\柱原位标.rfa");
            // The base type is looked up by family name with an empty type name; if absent, the
            // family file under the application's run path is used instead.
            var baseSymbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_StructuralColumnTags, "柱原位标", "");
            if (baseSymbol == null)
            {
                baseSymbol = wrapper.Doc.GetFamilySymbol(copyPath, BuiltInCategory.OST_StructuralColumnTags);
            }

            // An existing type with the requested name is reused, otherwise one is duplicated from
            // the base; 柱编号 is set to 1 on every call either way.
            var symbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_StructuralColumnTags, "柱原位标", symbolName);
            if (symbol == null)
            {
                symbol = baseSymbol.DuplicateT<FamilySymbol>(symbolName);
            }

            symbol.SetParameter("柱编号", 1);
            return symbol;
        }

        /// <summary>
        /// 创建平面视图方法
        /// </summary>
        /// <param name="strViewName">平面视图的名称</param>
        /// <param name="level">标高</param>
        /// <param name="dSectElevation">剖切标高</param>
        public ViewPlan CreateViewPlan(string strViewName, Level level, double dSectElevation)
        {
            int nScale = 100; //视图比例
            ViewPlan viewPlan = null;
            try
            {
                //  同名的平面绘制视图，后面加上日期时间(到秒)
                var samePlanView = wrapper.Doc.GetViewPlan(strViewName, ViewTypeT.FloorPlan);
                // A name clash appends the current time as yyyyMMddhhmmss so the new view's name
                // differs from the requested one.
                if (samePlanView != null)
                {
                    strViewName = strViewName + DateTime.Now.ToString("yyyyMMddhhmmss");
                }

                //创建平面结构施工图
                viewPlan = wrapper.Doc.CreateViewPlanVer(strViewName, level, ViewDisciplineT.Structural,
                    "结构施工图"); //设置视图专业为结构
                var viewRange = viewPlan.GetViewRange();
                // The cut plane sits on the level itself. Top and bottom clip planes both take
                // dSectElevation, which Execute passes as -300. View depth is fixed at -1800, each
                // value going through ConvertToAPI.
                viewRange.SetLevelId(PlanViewPlane.CutPlane, level.Id);
                viewRange.SetOffset(PlanViewPlane.CutPlane, 0);
                viewRange.SetOffset(PlanViewPlane.TopClipPlane, dSectElevation.ConvertToAPI());
                viewRange.SetOffset(PlanViewPlane.BottomClipPlane, dSectElevation.ConvertToAPI());
                viewRange.SetOffset(PlanViewPlane.ViewDepthPlane, -1800.0.ConvertToAPI());
                viewPlan.SetViewRange(viewRange);

                SetStColumnStyle(viewPlan);

                //隐藏楼板
                PubMethodR.SetVisibility(viewPlan, wrapper.Doc.GetCategory(BuiltInCategory.OST_Floors), false);

                if ((nScale == 0) || (nScale > 500))
                {
                    nScale = 100;
                }

                viewPlan.Scale = nScale;
            }
            catch (Exception ex)
            {
                // Errors are reported here rather than thrown, so the caller may get null or a
                // partly configured view.
                MessageShow.Show(ex.Message + ex.StackTrace);
            }

            return viewPlan;
        }

        public void SetStColumnStyle(View view)
        {
            ElementId categoryId = new ElementId(BuiltInCategory.OST_StructuralColumns);
            // Starting from the view's current overrides keeps settings other than the fill colors
            // and patterns.
            OverrideGraphicSettings ogs = new OverrideGraphicSettings(view.GetCategoryOverrides(categoryId));
            Color grey = new Color(192, 192, 192);
            ogs.SetProjectionFillColor(grey);
            ogs.SetCutFillColor(grey);
            // The pattern is found by name among drafting fill patterns.
            FillPatternElement pattern =
                FillPatternElement.GetFillPatternElementByName(wrapper.Doc, FillPatternTarget.Drafting, "实体填充");
            ogs.SetProjectionFillPatternId(pattern.Id);
            ogs.SetCutFillPatternId(pattern.Id);
            view.SetCategoryOverrides(categoryId, ogs);
        }
    }
}
