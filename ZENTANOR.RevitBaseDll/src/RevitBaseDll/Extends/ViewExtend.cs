/*
 * Extension methods for Revit views: they read, build and apply plan view ranges, classify views
 * by type, discipline and direction, draw detail lines and text, and find, create or activate
 * plan, section and 3D views. CreateViewRangeConfig or GetViewRangeConfig produce a
 * ViewRangeConfigs object that SetViewRangeConfig writes back onto a ViewPlan. Creation and
 * activation go through ExternalDataWrapper.Current, whose DocCreater, AppCreater and UIDoc are
 * shared by the drawing, work-plane and view-switching methods. Methods that change the model run
 * inside a transaction; only SetViewRangeConfig (with autoTransaction), GoToPlanView and Get3DView
 * open one themselves, so the rest need the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using System.Collections;
using System.Data;
using ZENTANOR.RevitBaseDll.WinForms;
using Autodesk.Revit.DB.Structure;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// Stateless apart from two static delegates: one orders views by name and one recognises
    /// structural plan types.
    /// </summary>
    public static class ViewExtend
    {
        /// <summary>
        /// Builds a view range that spans from the view's level to the adjacent level, above or
        /// below, with the cut plane halfway between. Returns null when the view has no level or no
        /// adjacent level exists in that direction.
        /// </summary>
        public static ViewRangeConfigs CreateViewRangeConfig(this ViewPlan viewPlan, bool isDownDirection)
        {
            Document doc = viewPlan.Document;
            LevelInfos lvInfos = doc.GetLevelInfos();
            ViewRangeConfigs config = new ViewRangeConfigs(doc);
            Level level = viewPlan.GenLevel;
            // Every offset starts at zero. Only the cut plane offset is changed afterwards, so
            // each other plane sits exactly on its level.
            config.OffsetBottomClipPlane = 0;
            config.OffsetCutPlane = 0;
            config.OffsetTopClipPlane = 0;
            config.OffsetUnderlayBottom = 0;
            config.OffsetViewDepthPlane = 0;
            if (isDownDirection)
            {
                // Looking down: the bottom clip is the level below, and the top clip and cut plane
                // use the view's own level.
                Level nextLv = lvInfos.GetPreLevel(level);
                if (level == null || nextLv == null)
                {
                    return null;
                }
                config.LevelIdBottomClipPlane = nextLv.Id;
                config.LevelIdCutPlane = level.Id;
                // The offset is negative so the cut plane drops below its level. Example: level at
                // 3000 and level below at 0 gives an offset of -1500, halfway down.
                config.OffsetCutPlane = -((level.Elevation - nextLv.Elevation) / 2);
                config.LevelIdTopClipPlane = level.Id;
                // View depth and underlay get InvalidElementId rather than a level, so neither is
                // tied to a level in the result.
                config.LevelIdViewDepthPlane = ElementId.InvalidElementId;
                config.LevelIdUnderlayBottom = ElementId.InvalidElementId;
            }
            else
            {
                // Looking up: the bottom clip is the view's level and the top clip is the next
                // level above.
                Level nextLv = lvInfos.GetNextLevel(level);
                if (level == null || nextLv == null)
                {
                    return null;
                }
                config.LevelIdBottomClipPlane = level.Id;
                config.LevelIdCutPlane = level.Id;
                // Example: level at 0 and next level at 3000 gives a cut plane 1500 above the
                // view's level.
                config.OffsetCutPlane = (nextLv.Elevation - level.Elevation) / 2;
                config.LevelIdTopClipPlane = nextLv.Id;
                config.LevelIdViewDepthPlane = ElementId.InvalidElementId;
                config.LevelIdUnderlayBottom = ElementId.InvalidElementId;
            }
            return config;
        }

        /// <summary>
        /// Copies the level id and offset of all five planes from the view's current range into a
        /// new config. This makes a round trip with SetViewRangeConfig possible.
        /// </summary>
        public static ViewRangeConfigs GetViewRangeConfig(this ViewPlan viewPlan)
        {
            ViewRangeConfigs config = new ViewRangeConfigs(viewPlan.Document);
            PlanViewRange viewRange = viewPlan.GetViewRange();
            config.LevelIdBottomClipPlane = viewRange.GetLevelId(PlanViewPlane.BottomClipPlane);
            config.LevelIdCutPlane = viewRange.GetLevelId(PlanViewPlane.CutPlane);
            config.LevelIdTopClipPlane = viewRange.GetLevelId(PlanViewPlane.TopClipPlane);
            config.LevelIdUnderlayBottom = viewRange.GetLevelId(PlanViewPlane.UnderlayBottom);
            config.LevelIdViewDepthPlane = viewRange.GetLevelId(PlanViewPlane.ViewDepthPlane);
            config.OffsetBottomClipPlane = viewRange.GetOffset(PlanViewPlane.BottomClipPlane);
            config.OffsetCutPlane = viewRange.GetOffset(PlanViewPlane.CutPlane);
            config.OffsetTopClipPlane = viewRange.GetOffset(PlanViewPlane.TopClipPlane);
            config.OffsetUnderlayBottom = viewRange.GetOffset(PlanViewPlane.UnderlayBottom);
            config.OffsetViewDepthPlane = viewRange.GetOffset(PlanViewPlane.ViewDepthPlane);
            return config;
        }

        /// <summary>
        /// Applies all five level ids and offsets from config to the view. Returns false if any
        /// step throws. With autoTransaction false, the caller must already have a transaction
        /// open, because this changes the view.
        /// </summary>
        public static bool SetViewRangeConfig(this ViewPlan viewPlan, ViewRangeConfigs config, bool autoTransaction = false)
        {
            Transaction transaction = null;
            if (autoTransaction)
            {
                // The transaction name is a fresh GUID, so it is unique for each call.
                transaction = new Transaction(viewPlan.Document, Guid.NewGuid().ToString());
            }
            try
            {
                if (transaction != null)
                    transaction.Start();
                // GetViewRange returns a range object that is edited here; the change only takes
                // effect on the view through SetViewRange at the end.
                PlanViewRange viewRange = viewPlan.GetViewRange();
                // All level ids are set before any offset, so each offset applies to its new
                // level.
                viewRange.SetLevelId(PlanViewPlane.BottomClipPlane, config.LevelIdBottomClipPlane);
                viewRange.SetLevelId(PlanViewPlane.CutPlane, config.LevelIdCutPlane);
                viewRange.SetLevelId(PlanViewPlane.TopClipPlane, config.LevelIdTopClipPlane);
                viewRange.SetLevelId(PlanViewPlane.UnderlayBottom, config.LevelIdUnderlayBottom);
                viewRange.SetLevelId(PlanViewPlane.ViewDepthPlane, config.LevelIdViewDepthPlane);

                viewRange.SetOffset(PlanViewPlane.BottomClipPlane, config.OffsetBottomClipPlane);
                viewRange.SetOffset(PlanViewPlane.CutPlane, config.OffsetCutPlane);
                viewRange.SetOffset(PlanViewPlane.TopClipPlane, config.OffsetTopClipPlane);
                viewRange.SetOffset(PlanViewPlane.UnderlayBottom, config.OffsetUnderlayBottom);
                viewRange.SetOffset(PlanViewPlane.ViewDepthPlane, config.OffsetViewDepthPlane);
                // Applying the edited range to the view is the step that can throw when the planes
                // are in an order Revit rejects; that path leads to the catch.
                viewPlan.SetViewRange(viewRange);
                if (transaction != null)
                    transaction.Commit();
            }
            catch
            {
                // Rolls back only a transaction this method started; a transaction owned by the
                // caller is left open for the caller to handle.
                if (transaction != null)
                    transaction.RollBack();
                return false;
            }
            return true;
        }

        /// <summary>
        /// True for engineering, floor, ceiling and area plans only; every other view type,
        /// including sections and 3D views, returns false.
        /// </summary>
        public static bool IsPlan(this View view)
        {
            if (view.ViewType == ViewType.EngineeringPlan)
            {
                return true;
            }
            else if (view.ViewType == ViewType.FloorPlan)
            {
                return true;
            }
            else if (view.ViewType == ViewType.CeilingPlan)
            {
                return true;
            }
            else if (view.ViewType == ViewType.AreaPlan)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Treats a view as normal unless it is a template or its type is Internal. GetViews,
        /// GetViewPlan and GetViewSection use this to filter their results.
        /// </summary>
        public static bool IsNormalView(this View view)
        {
            if (view.IsTemplate)
                return false;
            if ((int)view.ViewType == (int)ViewType.Internal)
                return false;
            return true;
        }

        /// <summary>
        /// Key selector used by GetViews and GetViewSection to sort views by Name.
        /// </summary>
        static Func<View, string> viewNameSelector = (View v) => { return v.Name; };

        /// <summary>
        /// Maps the horizontal part of the view direction to a compass value. The result stands
        /// only when the view's name is exactly the label chosen alongside that value; otherwise it
        /// is Unknown.
        /// </summary>
        public static ViewDirection GetDirection(this View view)
        {
            ViewDirection direction = ViewDirection.Unknown;
            string name = view.Name;
            XYZ viewdirection = view.ViewDirection;
            double x = viewdirection.X;
            double y = viewdirection.Y;
            double z = viewdirection.Z;
            string directionName = "";
            // With x equal to zero, the sign test on y chooses between North and South. With x
            // nonzero, its own sign test chooses East or West and y is not looked at.
            if (x.IsEqual(0))
            {
                if(y.IsThan(0))
                {
                    directionName = "北";
                    direction = ViewDirection.North;
                }
                else
                {
                    directionName = "南";
                    direction = ViewDirection.South;
                }
            }
            else if (x.IsThan(0))
            {
                directionName = "东";
                direction = ViewDirection.East;
            }
            else
            {
                directionName = "西";
                direction = ViewDirection.West;
            }
            // The view name has to match the chosen label exactly, so a view whose direction fits
            // but whose name differs still gives Unknown.
            if (directionName != name)
                direction = ViewDirection.Unknown;
            return direction;
        }

        /// <summary>
        /// Reads the discipline parameter as an integer and casts it to ViewDisciplineT. Returns
        /// Unkonw when the view has no such parameter.
        /// </summary>
        public static ViewDisciplineT GetDiscipline(this View view)
        {
            if (!view.ExsitsParameter((BuiltInParameter)ViewParaIds.Discipline))
                return ViewDisciplineT.Unkonw;
            return ((ViewDisciplineT)view.GetParameterInteger((BuiltInParameter)ViewParaIds.Discipline));
        }

        /// <summary>
        /// Writes the enum's integer value to the discipline parameter. The caller needs an open
        /// transaction.
        /// </summary>
        public static void SetDiscipline(this View view, ViewDisciplineT discipline)
        {
            view.SetParameter((BuiltInParameter)ViewParaIds.Discipline, (int)discipline);
        }

        /// <summary>
        /// Uses GetDiscipline, so a view without a discipline parameter is neither architectural
        /// nor structural.
        /// </summary>
        public static bool IsArchitectural(this View view)
        {
            return view.GetDiscipline() == ViewDisciplineT.Architectural;
        }

        public static bool IsStructural(this View view)
        {
            return view.GetDiscipline() == ViewDisciplineT.Structural;
        }

        /// <summary>
        /// 绘制细线图
        /// </summary>
        /// <param name="view"></param>
        /// <param name="elements"></param>
        public static void DrawDetailCurve(this View view, Element[] elements)
        {
            // Draws each element through the single-element overload, which skips elements without
            // a curve location.
            foreach (Element element in elements)
            {
                view.DrawDetailCurve(element);
            }
        }

        /// <summary>
        /// 绘制边界细线
        /// </summary>
        /// <param name="view"></param>
        /// <param name="element"></param>
        public static void DrawDetailCurve(this View view, Element element)
        {
            // Only elements whose Location is a LocationCurve are drawn; point-based and
            // location-less elements are ignored without error.
            ExternalDataWrapper doc = ExternalDataWrapper.Current;
            if (element.Location is LocationCurve)
            {
                Curve curve = element.Location.GetCurve();
                if (curve != null)
                    view.DrawDetailCurve(curve);
            }
        }

        /// <summary>
        /// 绘制细线图
        /// </summary>
        /// <param name="view"></param>
        /// <param name="curves"></param>
        public static void DrawDetailCurve(this View view, Curve[] curves)
        {
            // Draws each curve through the single-curve overload, so each becomes its own wide
            // detail line.
            foreach (Curve curve in curves)
            {
                view.DrawDetailCurve(curve);
            }
        }

        /// <summary>
        /// 绘制几何信息：直线线段
        /// </summary>
        /// <param name="view"></param>
        /// <param name="curve"></param>
        public static void DrawDetailCurve(this View view, Curve curve)
        {
            // Creates one detail curve in the view from the given curve and sets its style to wide
            // lines; the caller must have a transaction open.
            ExternalDataWrapper doc = ExternalDataWrapper.Current;
            Autodesk.Revit.DB.DetailCurve detailCurve = doc.DocCreater.NewDetailCurve(view, curve);
            detailCurve.SetLineStyle(SysLineStyles.OST_CurvesWideLines);
        }

        /// <summary>
        /// 绘制几何信息：折线
        /// </summary>
        /// <param name="view"></param>
        /// <param name="polyLine">折线</param>
        public static void DrawDetailCurve(this View view, PolyLine polyLine)
        {
            // Draws the polyline as a closed outline of thin detail lines: each point connects to
            // the next, and the last point connects back to the first.
            ExternalDataWrapper doc = ExternalDataWrapper.Current;
            IList<XYZ> coords = polyLine.GetCoordinates();
            // With fewer than two points no segment can be formed, so nothing is drawn.
            if (coords.Count < 2)
            {
                return;
            }
            for (int i = 0; i < coords.Count; i++)
            {
                // The index wraps to zero after the last point. Example: points A, B, C give
                // segments A-B, B-C and C-A.
                XYZ startPt = coords[i], endPt = coords[(i + 1) < coords.Count ? (i + 1) : 0];
                // With exactly two points the wrap would draw B-A on top of A-B, so the second
                // pass is skipped and one segment results.
                if (coords.Count == 2 && i == 1)
                {
                    endPt = null;
                }
                if (endPt != null)
                {
                    Curve curve = startPt.CreateBound(endPt);
                    DetailCurve detailCurve = doc.DocCreater.NewDetailCurve(view, curve);
                    detailCurve.SetLineStyle(SysLineStyles.OST_CurvesThinLines);
                }
            }
        }

        /// <summary>
        /// Places a middle-aligned text note at pt, aligned to the view's right and up directions.
        /// The width is derived from the text length: 5 characters give 5 * 3 * 0.7 = 10.5, which
        /// ConvertToAPI then converts.
        /// </summary>
        public static void DrawTextTest(this View view, string strText, XYZ pt)
        {
            ExternalDataWrapper doc = ExternalDataWrapper.Current;
            doc.DocCreater.NewTextNote(view, pt, view.RightDirection, view.UpDirection, (strText.Length * 3 * 0.7).ConvertToAPI(), TextAlignFlags.TEF_ALIGN_MIDDLE, strText);
        }

        /// <summary>
        /// Hides the element in every plan view of the active document except those named like the
        /// given view. Views are matched by ViewName, so any other plan with the same name also
        /// keeps the element visible.
        /// </summary>
        public static void HideInverted(this View view, Element element)
        {
            ExternalDataWrapper doc = ExternalDataWrapper.Current;
            List<ViewPlan> views = doc.Doc.FilterElements<ViewPlan>(null);
            Autodesk.Revit.DB.ElementSet elesHide = new Autodesk.Revit.DB.ElementSet();
            elesHide.Insert(element);
            foreach (ViewPlan v in views)
            {
                if (!v.ViewName.Equals(view.ViewName))
                {
                    v.HideElements(elesHide.ToElementIds());
                }
            }
        }


        /// <summary>
        /// Same as the overload below with Viewplan as the required kind.
        /// </summary>
        public static bool GoToPlanView(this Document doc)
        {
            return GoToPlanView(doc, ViewSelect.ShowViewEnum.Viewplan);
        }

        /// <summary>
        /// Makes sure the active view suits the requested kind, letting the user pick one in a
        /// dialog if it does not. It then makes sure the active view has a work plane. Returns
        /// false only when the dialog is cancelled.
        /// </summary>
        public static bool GoToPlanView(this Document doc, ViewSelect.ShowViewEnum plan)
        {
            //如果活动视图不是平面图则显示选择视图对话框
            if ((plan == ViewSelect.ShowViewEnum.Viewplan && !doc.ActiveView.IsPlan())
                || (plan == ViewSelect.ShowViewEnum.Viewsection && (doc.ActiveView.ViewType != ViewType.Section && doc.ActiveView.ViewType != ViewType.Elevation))
                || ((int)plan == 0 && doc.ActiveView.ViewType == ViewType.ThreeD))
            {
                // The dialog lists views of the requested kind. An error while switching to the
                // chosen view is swallowed, and the method goes on with whatever view is active.
                ViewSelect viewer = new ViewSelect(doc, plan, false);
                if (viewer.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        ExternalDataWrapper.Current.UIDoc.ActiveView = (viewer.SelectView);
                    }
                    catch { }
                }
                else
                    return false;
            }
            //工作平面 等于空时创建 防止修改工作平面出现异常
            if (doc.ActiveView.SketchPlane == null)
            {
                // This runs in its own transaction because SetWorkPlane assigns a new sketch plane
                // to the view. If that fails the change is rolled back, and the method still
                // returns true.
                Transaction ts = new Transaction(doc, Guid.NewGuid().ToString());
                ts.Start();
                try
                {
                    doc.ActiveView.SetWorkPlane();
                    ts.Commit();
                }
                catch
                {
                    ts.RollBack();
                }
            }
            return true;
        }

        /// <summary>
        /// Activates the first view, in filter order, whose GenLevel matches the level. Views
        /// without a generating level, such as 3D views, are skipped.
        /// </summary>
        public static void SetView(this Document doc, Level level)
        {
            List<View> views = doc.FilterElements<View>(null);
            View view = null;
            foreach (View v in views)
            {
                if (v.GenLevel != null && v.GenLevel.IsEqual(level))
                {
                    view = v;
                    break;
                }
            }
            // If no view is generated from this level, the active view stays as it is.
            if (view != null)
                ExternalDataWrapper.Current.UIDoc.ActiveView = view;
        }

        /// <summary>
        /// Returns every non-template, non-internal view in the document, sorted by name.
        /// </summary>
        public static View[] GetViews(this Document doc)
        {
            IList<View> allViews = doc.FilterElements<View>(null);
            List<View> normalViews = new List<View>();
            foreach (View view in allViews)
            {
                if (view.IsNormalView())
                {
                    normalViews.Add(view);
                }
            }
            return normalViews.OrderBy(viewNameSelector).ToArray();
        }

        /// <summary>
        /// Requires both the view family type name to equal the given literal and the family to be
        /// StructuralPlan. Another structural plan type with a different name does not qualify.
        /// </summary>
        static Func<Autodesk.Revit.DB.ViewPlan, bool> isStructuralPlanType = delegate(Autodesk.Revit.DB.ViewPlan p)
        {
            Autodesk.Revit.DB.ViewFamilyType vtf = p.GetElementType() as Autodesk.Revit.DB.ViewFamilyType;
            return vtf != null && vtf.Name == "结构平面" && vtf.ViewFamily == ViewFamily.StructuralPlan;
        };

        /// <summary>
        /// Returns the first plan view on the level whose view family matches viewType, or null if
        /// none matches.
        /// </summary>
        public static ViewPlan GetViewPlan(this Document doc, Level level, ViewTypeT viewType)
        {
            Autodesk.Revit.DB.ViewPlan viewPlan = null;
            List<ViewPlan> views = doc.GetViewPlans(level);
            if (views != null && views.Count > 0)
            {
                // Only FloorPlan, CeilingPlan and StructuralPlan set a family. Any other viewType
                // leaves Invalid, which is compared against each plan's family.
                ViewFamily vf = ViewFamily.Invalid;
                switch (viewType)
                {
                    case ViewTypeT.FloorPlan:
                        vf = ViewFamily.FloorPlan;
                        break;
                    case ViewTypeT.CeilingPlan:
                        vf = ViewFamily.CeilingPlan;
                        break;
                    case ViewTypeT.StructuralPlan:
                        vf = ViewFamily.StructuralPlan;
                        break;
                }
                // FindIndex takes the first match in the order the views came back in, so if
                // several plans match, the rest are ignored.
                int index = views.FindIndex(p => ((p.GetElementType() as ViewFamilyType).ViewFamily == vf));
                if (index > -1)
                    viewPlan = views[index];
            }
            return viewPlan;
        }

        /// <summary>
        /// Same lookup as the level overload, but the candidates are the plans whose ViewName
        /// equals strViewName exactly.
        /// </summary>
        public static ViewPlan GetViewPlan(this Document doc, string strViewName, ViewTypeT viewType)
        {
            Autodesk.Revit.DB.ViewPlan viewPlan = null;
            List<ViewPlan> views = doc.GetViewPlans(strViewName);
            if (views != null && views.Count > 0)
            {
                ViewFamily vf = ViewFamily.Invalid;
                switch (viewType)
                {
                    case ViewTypeT.FloorPlan:
                        vf = ViewFamily.FloorPlan;
                        break;
                    case ViewTypeT.CeilingPlan:
                        vf = ViewFamily.CeilingPlan;
                        break;
                    case ViewTypeT.StructuralPlan:
                        vf = ViewFamily.StructuralPlan;
                        break;
                }
                int index = views.FindIndex(p => ((p.GetElementType() as ViewFamilyType).ViewFamily == vf));
                if (index > -1)
                    viewPlan = views[index];
            }
            return viewPlan;
        }

        /// <summary>
        /// 获取结构平面
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<ViewPlan> GetStructuralPlan(this Document doc)
        {
            // Collects every ViewPlan and keeps those accepted by isStructuralPlanType. Returns an
            // empty list rather than null when there are none.
            List<ViewPlan> views = doc.FilterElements<ViewPlan>(null);

            if (views != null && views.Count > 0)
                return views.Where(isStructuralPlanType).ToList();

            
            return new List<ViewPlan>();
        }

        /// <summary>
        /// Returns null for a null level. The GetViewPlan overload that calls this checks for null
        /// before using the list.
        /// </summary>
        public static List<ViewPlan> GetViewPlans(this Document doc, Level level)
        {
            if (level == null)
                return null;
            List<ViewPlan> allViews = doc.FilterElements<ViewPlan>(null);
            return allViews.FindAll(p => (p.GenLevel != null && p.GenLevel.IsEqual(level)));
        }

        /// <summary>
        /// Exact, case-sensitive comparison with ViewName; a plan whose name only contains the text
        /// is not included.
        /// </summary>
        public static List<ViewPlan> GetViewPlans(this Document doc, string strViewName)
        {
            List<ViewPlan> allViews = doc.FilterElements<ViewPlan>(null);
            return allViews.FindAll(p => p.ViewName == strViewName);
        }

        /// <summary>
        /// Maps the view's family type to ViewTypeT. Families other than floor, ceiling and
        /// structural plan give Undefined.
        /// </summary>
        public static ViewTypeT GetViewTypeT(this View view)
        {
            ViewTypeT viewTypeT = ViewTypeT.Undefined;
            ViewFamily vf = (view.GetElementType() as ViewFamilyType).ViewFamily;
            switch (vf)
            {
                case ViewFamily.FloorPlan:
                    viewTypeT = ViewTypeT.FloorPlan;
                    break;
                case ViewFamily.CeilingPlan:
                    viewTypeT = ViewTypeT.CeilingPlan;
                    break;
                case ViewFamily.StructuralPlan:
                    viewTypeT = ViewTypeT.StructuralPlan;
                    break;
            }
            return viewTypeT;
        }

        /// <summary>
        /// Uses a fixed default name, so repeated calls reuse the same 3D view instead of creating
        /// new ones.
        /// </summary>
        public static bool Set3DView(this Document doc)
        {
            string strName = "zentanor";
            return doc.Set3DView(strName);
        }

        /// <summary>
        /// Returns false only when the 3D view can be neither found nor created; otherwise it makes
        /// that view active.
        /// </summary>
        public static bool Set3DView(this Document doc, string strName)
        {
            View view = doc.Get3DView(strName);
            if (view == null)
                return false;
            ExternalDataWrapper.Current.UIDoc.ActiveView = view;
            return true;
        }

        public static View3D Get3DView(this Document doc)
        {
            string strName = "zentanor";
            return doc.Get3DView(strName);
        }

        /// <summary>
        /// Finds a 3D view by exact name, or creates it in its own transaction if none exists.
        /// </summary>
        public static View3D Get3DView(this Document doc, string strName)
        {
            View3D view = doc.Find3DView(strName);
            if (view == null)
            {
                Transaction ts = new Transaction(doc, Guid.NewGuid().ToString());
                ts.Start();
                try
                {
                    // Each component has magnitude 1/sqrt(3), so the direction is a unit vector
                    // that weights x, y and z equally.
                    view = VersionAdapter.CreateView3dVer(doc, new Autodesk.Revit.DB.XYZ(0.57735026918962631, -0.57735026918962631, 0.57735026918962631));
                    view.Name = strName;
                    ts.Commit();
                }
                catch (Exception e)
                {
                    // On failure the message goes to the console and the transaction is rolled
                    // back instead of the exception being passed to the caller.
                    Console.WriteLine(e.Message);
                    ts.RollBack();
                }
            }
            return view;
        }

        /// <summary>
        /// 获取文档第一个的视图
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static View GetView(this Document doc)
        {
            List<View> views = doc.FilterElements<View>(null);
            if (views.Count > 0)
                return views[0];
            return null;
        }

        /// <summary>
        /// 获取指定名称的视图
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static View GetView(this Document doc, string name)
        {
            List<View> views = doc.FilterElements<View>(null);
            foreach (View view in views)
            {
                if (view.Name.Equals(name))
                {
                    return view;
                }
            }
            return null;
        }

        /// <summary>
        /// Exact name comparison against 3D views only. Get3DView relies on this to decide whether
        /// a view has to be created.
        /// </summary>
        public static View3D Find3DView(this Document doc, string strName)
        {
            List<View3D> views = doc.FilterElements<View3D>(null);
            foreach (View3D view in views)
            {
                if (strName == view.Name)
                    return view;
            }
            return null;
        }

        /// <summary>
        /// 获取平面图视图
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<ViewPlan> GetViewPlan(this Document doc)
        {
            List<ViewPlan> views = new List<ViewPlan>();
            List<ViewPlan> allViews = doc.FilterElements<ViewPlan>(null);
            foreach (ViewPlan view in allViews)
            {
                if (view.IsNormalView())
                {
                    views.Add(view);
                }
            }
            views.Sort(new ViewPlanCompare());
            return views;
        }

        /// <summary>
        /// 获取剖面图或立面图视图
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<ViewSection> GetViewSection(this Document doc)
        {
            List<ViewSection> views = new List<ViewSection>();
            List<ViewSection> allViews = doc.FilterElements<ViewSection>(null);
            foreach (ViewSection view in allViews)
            {
                if (view.IsNormalView())
                {
                    views.Add(view);
                }
            }
            return views.OrderBy<ViewSection, string>(viewNameSelector).ToList();
        }

        /// <summary>
        /// 获取平面图和剖面图
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<View> GetViewPlanSection(this Document doc)
        {
            List<View> views = new List<View>();
            views.AddRange(doc.GetViewPlan().ToList<View>());
            views.AddRange(doc.GetViewSection().ToList<View>());
            return views;
        }

        /// <summary>
        /// Does nothing if the view already has a sketch plane. Otherwise it builds a plane through
        /// the view origin, normal to the view direction, and assigns a new sketch plane from it.
        /// This changes the model, so it must run in a transaction, as GoToPlanView supplies.
        /// </summary>
        public static void SetWorkPlane(this View view)
        {
            if (view.SketchPlane == null)
            {
                var pln = ExternalDataWrapper.Current.AppCreater.NewPlane(view.ViewDirection, view.Origin);
                var newSketchPlane = VersionAdapter.NewSketchPlaneVer(ExternalDataWrapper.Current.DocCreater, pln);
                view.SketchPlane = newSketchPlane;
            }
        }

        /// <summary>
        /// Returns a display label for the view type. Many listed types, and any type without a
        /// case, give an empty string, so callers must handle "".
        /// </summary>
        public static string ToStringChinese(this ViewType viewType)
        {
            string name = "";
            switch (viewType)
            {
                case ViewType.Undefined:
                    name = "未定义";
                    break;
                case ViewType.FloorPlan:
                    name = "楼层平面";
                    break;
                case ViewType.CeilingPlan:
                    name = "天花板平面";
                    break;
                case ViewType.Elevation:
                    name = "立面";
                    break;
                case ViewType.ThreeD:
                    name = "3D视图";
                    break;
                case ViewType.Schedule:
                    name = "";
                    break;
                case ViewType.DrawingSheet:
                    name = "图表";
                    break;
                case ViewType.Legend:
                    name = "";
                    break;
                case ViewType.EngineeringPlan:
                    name = "";
                    break;
                case ViewType.AreaPlan:
                    name = "面积平面";
                    break;
                case ViewType.Section:
                    name = "剖面图";
                    break;
                case ViewType.Detail:
                    name = "详图";
                    break;
                case ViewType.CostReport:
                    name = "";
                    break;
                case ViewType.LoadsReport:
                    name = "";
                    break;
                case ViewType.PresureLossReport:
                    name = "";
                    break;
                case ViewType.ColumnSchedule:
                    name = "";
                    break;
                case ViewType.PanelSchedule:
                    name = "";
                    break;
                case ViewType.Walkthrough:
                    name = "";
                    break;
                case ViewType.Rendering:
                    name = "";
                    break;
                case ViewType.Internal:
                    name = "";
                    break;
            }
            return name;
        }

        /// <summary>
        /// Sets a fixed isometric camera: eye at (100,-100,100) looking through the origin toward
        /// (-100,100,-100), so forward is (-1,1,-1)/sqrt(3).
        /// </summary>
        public static void SetViewOrientation(this View3D view)
        {
            XYZ eyePosition = new XYZ(100, -100, 100);
            XYZ target = new XYZ(-100, 100, -100);
            XYZ forwardDirection = target.Subtract(eyePosition).Normalize();
            XYZ upDirection = XYZ.BasisZ;
            // Example: BasisZ crossed with forward gives a vector proportional to (-1,-1,0),
            // horizontal and perpendicular to forward.
            XYZ rightDirection = upDirection.CrossProduct(forwardDirection).Normalize();
            // BasisZ is not perpendicular to forward, so up is rebuilt as forward x right. That
            // gives (-1,1,2)/sqrt(6), which is perpendicular to forward, as ViewOrientation3D
            // requires.
            upDirection = forwardDirection.CrossProduct(rightDirection).Normalize();
            view.SetOrientation(new ViewOrientation3D(eyePosition, upDirection, forwardDirection));
        }

        /// <summary>
        /// 创建一个局部的3D视图
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="box"></param>
        /// <returns></returns>
        public static View3D GetPartThreeDView(this Document doc, BoundingBoxXYZ box, 
            string name, bool isExistCreate = true)
        {
            Predicate<AnalyticalModel> func = null;
            // CheckName may change name to a numbered variant, so the view created below always
            // gets the adjusted name.
            bool isExistName = doc.CheckName(ref name);
            if (isExistName && !isExistCreate)
                return null;

            View3D view = VersionAdapter.CreateView3dVer(doc, new XYZ(0.60, 0.60, 0.50));
            if (view != null)
            {
                view.SetParameter(BuiltInParameter.VIEW_NAME, name);
                // VIEWER_MODE is set only when the view has that parameter, so views without it do
                // not fail here.
                if (view.GetParameter(BuiltInParameter.VIEWER_MODE) != null)
                {
                    view.SetParameter(BuiltInParameter.VIEWER_MODE, 1);
                }
                view.DisplayStyle = DisplayStyle.Realistic;
                view.DetailLevel = ViewDetailLevel.Fine;
                List<AnalyticalModel> hidElements = doc.FilterElements<AnalyticalModel>(null);
                if (hidElements != null && hidElements.Count > 0)
                {
                    // fk refers to the same list as hidElements, so the RemoveAll below also
                    // shortens hidElements, and the hide set is built from what is left.
                    List<AnalyticalModel> fk = hidElements;
                    // Filters out analytical models that are already hidden in the new view or
                    // cannot be hidden. Everything left in the list is then hidden.
                    if(func==null)
                        func = p => { return (p.IsHidden(view) || p.CanBeHidden(view) == false); };
                    fk.RemoveAll(func);
                    ElementSet hideSet = new ElementSet();
                    hidElements.ForEach(p => { hideSet.Insert(p); });
                    if (hideSet.Size > 0)
                    {
                        view.HideElementsVer(hideSet);
                    }
                }
                // The orientation is set before the section box, and the box comes from the caller
                // unchanged.
                view.SetViewOrientation();
                view.SetSectionBox(box);
            }
            return view;
        }

        /// <summary>
        /// Changes name until no existing 3D view name contains it, and returns true if any change
        /// was needed. The test is a substring match: a requested "A" collides with "AB" as well as
        /// with "A".
        /// </summary>
        static bool CheckName(this Document doc, ref string name)
        {
            bool isExist = false;

            List<View3D> views = doc.FilterElements<View3D>(null);
            if (views != null)
            {
                int i = 0;
                StringBuilder tempName = new StringBuilder(name);
                List<View3D> repeaters ;
                // Example: existing views "A" and "A1" with name "A". "A" matches, so try "A1";
                // "A1" matches, so try "A2", which matches nothing, and the result is "A2" with
                // true returned.
                while ((repeaters = views.FindAll(p => p.Name.IndexOf(tempName.ToString()) != -1)) != null && repeaters.Count > 0)
                {
                    // The counter is appended to the original name each time, never to the
                    // previous attempt, so the candidates run name1, name2, and so on rather than
                    // name12.
                    i++; tempName = new StringBuilder(name + i);
                }
                name = tempName.ToString();
                isExist = i > 0 ? true : false;
            }
            return isExist;
        }
    }
}
