/*
 * Static extension helpers for drawing Revit views from T3PT data. They find or load annotation
 * and tag family symbols from the family folder under the application run path, and create detail
 * lines, callouts, tags and dimensions in a given view. They also look up drafting and section
 * views by name, build unique plan view names, and set view ranges and per-element line overrides.
 * The StartDraw overloads are the outer entry points: each opens a transaction, passes the result
 * of a caller-supplied list builder to a caller-supplied view creator, commits, and then tries to
 * make the returned view active. Most other helpers create or modify elements, so they run inside
 * such a transaction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using Zentanor.T3ptEntityData.Ge;
using ZENTANOR.T3ptInterfaceWrap;

namespace ZENTANOR.T3ptToRevit.T3PT.DrawPlane
{
    public static class Util
    {
        /// <summary>
        /// Resolves the weld symbol family in a right (_R) or left (_L) variant, where the family
        /// name and type name are the same string.
        /// </summary>
        public static  FamilySymbol GetWeldTableSymbol(this Document doc,bool isRight)
        {
            FamilySymbol nameSymbol = null;
            string name = "焊接符号";
            if(isRight)
            {
                name += "_R";
            }
            else
            {
                name += "_L";
            }
            string runPath = DotNetDll.AppBaseInfo.AppRunPath;
            // The folder path keeps its trailing separator, so the plain concatenation on the next
            // line yields folder\name.rfa.
            string path = Path.Combine(runPath, @"ZentanorFamily\标高符号\");
            string v4Path = path + name + ".rfa";
            // An already loaded generic annotation symbol is reused first, so the .rfa file is
            // loaded only when no matching symbol is in the document yet.
            nameSymbol = doc.GetFamilySymbol(BuiltInCategory.OST_GenericAnnotation, name, name);
            if (nameSymbol == null)
            {
                nameSymbol = doc.LoadFamilySymbolExt(v4Path, name );
            }
            return nameSymbol;
        }

        #region DetailData
        /// <summary>
        /// 标对角线
        /// </summary>
        /// <param name="doc">doc</param>
        /// <param name="line">需要标的线</param>
        /// <param name="drawView"></param>
        public static void CreateDetailPro(this Document doc,Line line, View drawView)
        {
            // Requests a detail component type named "arrow L250" from the 箭头 family file and
            // passes l = 250 in the parameter dictionary, so the type name and its l value agree.
            string name = "箭头";
            double l = 250;
            string typeName = "arrow L" + l;
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("l", l);
            string fileName = string.Format(@"ZentanorFamily\标高符号\{0}.rfa", name);
            string filePath = Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, fileName);
            FamilySymbol sy = doc
                .GetFamilySymbol(filePath, BuiltInCategory.OST_DetailComponents, typeName, dic);
            // With a symbol, a line-based instance is placed along the given line. Without one, a
            // plain detail curve drawn in the hidden line style still marks the diagonal.
            if (sy != null)
            {
                doc.Create.NewFamilyInstance(line, sy, drawView);
            }
            else
            {
                DetailCurve detail = doc.Create.NewDetailCurve(drawView, line);
                if (detail != null)
                {
                    detail.SetLineStyle(SysLineStyles.HIDDEN_3_0MM);
                }
            }
        }

        /// <summary>
        /// 执行优化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="doc"></param>
        /// <param name="getList"></param>
        /// <param name="create"></param>
        /// <param name="tranName"></param>
        public static void StartDraw<T>(this Document doc, Func<List<T>> getList,
            Func<List<T>, View> create, string tranName) where T : DrawData
        {
            // getList and create both run inside this one transaction, so either may create
            // elements. An exception from either rolls back all of their work.
            Transaction tran = new Transaction(doc, tranName);
            try
            {
                tran.Start();
                View view = create(getList());
                // The commit comes before the view switch because Revit does not allow the active
                // view to change while a transaction is open.
                tran.CommitTrans(true);
                if (view != null)
                {
                    ExternalDataWrapper.Current.UIDoc.ActiveView = view;
                }
            }
            catch(Exception ex)
            {
                // RollBack is called only when Start succeeded. An exception whose message is
                // exactly "Stop" is swallowed without a message, so callers can abort a drawing
                // quietly; any other exception is shown.
                if (tran.HasStarted())
                {
                    tran.RollBack();
                }
                if (!ex.Message.Equals("Stop"))
                {
                    ex.Show();
                }
            }
        }

        /// <summary>
        /// 执行优化,根据图纸绘制执行
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="doc"></param>
        /// <param name="getList"></param>
        /// <param name="create"></param>
        /// <param name="tranName"></param>
        public static View StartDraw<T,N>(this Document doc, Func<N,List<T>> getList,
            Func<List<T>, View> create, string tranName,N idList) where T : DrawData
        {
            // Same flow as the overload above, except that the list is built from idList and the
            // created view is returned. The result is null when create returns null or when
            // anything throws before the assignment.
            View view = null;
            Transaction tran = new Transaction(doc, tranName);
            try
            {
                tran.Start();
                List<T> list = getList(idList);
                view = create(list);
                tran.CommitTrans(true);
                // A failed view switch is swallowed here, so it cannot reach the outer catch after
                // the transaction has already been committed.
                try
                {
                    if (view != null)
                    {
                        ExternalDataWrapper.Current.UIDoc.ActiveView = view;
                    }
                }catch
                {
                }
            }
            catch (Exception ex)
            {
                tran.RollBack();
                if (!ex.Message.Equals("Stop"))
                {
                    ex.Show();
                }
            }
            return view;
        }

        /// <summary>
        /// 执行优化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="doc"></param>
        /// <param name="getList"></param>
        /// <param name="create"></param>
        /// <param name="tranName"></param>
        public static View StartDraw<T,N>(this Document doc, Func<List<N>,List<T>> getList,
            Func<List<T>,int,  View> create, string tranName,List<N> idList) where T : DrawData
        {
            // Draws in batches of at most 30 items, committing after each batch. Example: 75 items
            // give batches of 30, 30 and 15 with three commits. Only the view from the last batch
            // is returned and activated.
            View view = null;
            Transaction tran = new Transaction(doc, tranName);
            try
            {
                tran.Start();
                //先统一设置编号，用户整张图的图片序号
                List<T> list = getList(idList);
                // The total is taken before batching empties the list, so every batch receives the
                // same sum for numbering across the whole drawing.
                int sum = list.Sum(p => p.GetCount());
                while (list.Count>0)
                {
                    List<T> tempList = null;
                    if (list.Count>=30)
                    {
                        // Take copies the first 30 items before RemoveRange drops them, so each
                        // item goes into exactly one batch.
                        tempList = (from n in list.Take(30) select n).ToList();
                        list.RemoveRange(0, 30);
                    }
                    else
                    {
                        tempList = (from n in list.Take(list.Count) select n).ToList();
                        list.Clear();
                    }
                    // After the previous batch's commit, the transaction is started again before
                    // create runs, so each batch gets its own commit.
                    if(!tran.HasStarted())
                    {
                        tran.Start();
                    }
                    // view is overwritten on each pass, so earlier batch views are not kept.
                    view = create(tempList,sum);
                    tran.CommitTrans(true);
                }
                try
                {
                    if (view != null)
                    {
                        ExternalDataWrapper.Current.UIDoc.ActiveView = view;
                    }
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                tran.RollBack();
                if (!ex.Message.Equals("Stop"))
                {
                    ex.Show();
                }
            }
            finally
            {
                // Catches a transaction left open. For example, with an empty list the loop never
                // runs and the transaction started above is committed here with no changes.
                if(tran.HasStarted())
                {
                    tran.CommitTrans(true);
                }
            }
            return view;
        }

        /// <summary>
        /// Maps a T3PT horizontal text mode integer to a TextAlignFlags value. Left and right map
        /// directly. TextMid, TextFit and any integer outside the enum all give centre alignment,
        /// because the default stays in place.
        /// </summary>
        public static TextAlignFlags GetEnum(this int mTextHorzMode)
        {
            TextAlignFlags horz = TextAlignFlags.TEF_ALIGN_CENTER;
            switch ((ETextHorzMode)mTextHorzMode)
            {
                case ETextHorzMode.TextLeft:
                    horz = TextAlignFlags.TEF_ALIGN_LEFT;
                    break;
                case ETextHorzMode.TextRight:
                    horz = TextAlignFlags.TEF_ALIGN_RIGHT;
                    break;
                case ETextHorzMode.TextMid:
                    horz = TextAlignFlags.TEF_ALIGN_CENTER;
                    break;
                case ETextHorzMode.TextFit:
                    break;
            }
            return horz;
        }

        /// <summary>
        /// Casts an integer to ETextVertMode and keeps it only if it is one of the four listed
        /// modes. Any other value, for example 99, falls back to TextBottom.
        /// </summary>
        public static ETextVertMode GetVerEnum(this int mTextVertMode)
        {
            ETextVertMode vert = ETextVertMode.TextBottom;
            switch ((ETextVertMode)mTextVertMode)
            {
                case ETextVertMode.TextBase:
                    vert = ETextVertMode.TextBase;
                    break;
                case ETextVertMode.TextBottom:
                    vert = ETextVertMode.TextBottom;
                    break;
                case ETextVertMode.TextVcenter:
                    vert = ETextVertMode.TextVcenter;
                    break;
                case ETextVertMode.TextTop:
                    vert = ETextVertMode.TextTop;
                    break;
            }
            return vert;
        }

        /// <summary>
        /// 根据最新数据移除掉视图
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="allList"></param>
        /// <returns></returns>
        public static List<JointData> RemoveViewDef(this Document doc,List<JointData> allList)
        {
            // Gathers every drafting view whose name matches a ViewName in allList and deletes
            // those views, so the joints about to be redrawn do not collide with their old views.
            // Views with no match are left alone.
            var viewList = doc.GetElements<ViewDrafting>();
            // RemoveAll drops the views to keep from the deletion list. With an empty allList,
            // nothing is deleted.
            viewList.RemoveAll(p => !allList.Exists(d => d.ViewName.Equals(p.ViewName)));
            if (viewList.Count > 0)
            {
                doc.Deletes(viewList.ToList());
            }
            // The input list is returned unchanged, so the call can be chained.
            return allList;
        }

        /// <summary>
        /// The optional list lets a caller that checks many names collect the drafting views once
        /// instead of on every call. Names are compared with exact, case-sensitive equality.
        /// </summary>
        public static bool IsExistsViewDef(this Document doc, string viewName,
            List<ViewDrafting> list = null)
        {
             if(list==null)
            {
                list = doc.GetElements<ViewDrafting>();
            }
            if (list != null)
            {
                return list.Exists(p => p.ViewName.Equals(viewName));
            }
            return false;
        }

        /// <summary>
        /// 获取视图
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="viewName"></param>
        /// <returns></returns>
        public static ViewDrafting GetViewDrafting(this Document doc,string viewName)
        {
            // Returns the first drafting view whose name matches exactly, or null.
            var list = doc.GetElements<ViewDrafting>();
            if(list !=null)
            {
                return list.Find(p => p.ViewName.Equals(viewName));
            }
            return null;
        }

        /// <summary>
        /// 某一组的详图是否存在
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static ViewSection IsExists(this Document doc, int groupId)
        {
            // Despite the name, returns the detail view whose stored detailView data equals
            // groupId, or null. That data is written by CreateDetailView, so only callouts created
            // there are found.
            var list = GetViewSectionByType(doc, ViewType.Detail);
            if (list != null)
            {
                return list.Find(p => p.GetElementData<int>(DataEnum.detailView) == groupId);
            }
            return null;
        }

        /// <summary>
        /// 获取某个试图的剖面
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static ViewSection GetViewSection(this Document doc, string name)
        {
            // Only views of type Section are searched, so a detail view with the same name is not
            // returned.
            var list = GetViewSectionByType(doc, ViewType.Section);
            return list.Find(p => p.ViewName.Equals(name));
        }


        /// <summary>
        /// 获取所有剖面
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="type">剖面的类型，有detail，section</param>
        /// <returns></returns>
        public static List<ViewSection> GetViewSectionByType(this Document doc, ViewType type)
        {
            // Detail views and section views are both ViewSection elements, so the list is
            // filtered in place down to the requested ViewType.
            var list = doc.GetElements<ViewSection>();
            if (list != null)
            {
                list.RemoveAll(p => p.ViewType != type);
            }
            return list;
        }

        /// <summary>
        /// 标标注
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="list">剖断数据</param>
        /// <param name="start">开始点</param>
        /// <param name="end">截至点</param>
        /// <param name="dimPoint">标注点</param>
        /// <param name="showText">显示文字</param>
        public static Dimension CreateDimension(this Document doc,List<DetailCurve> list, XYZ start, XYZ end, XYZ dimPoint,
            View drawView, string showText = null, DimensionType type = null)
        {
            // The perpendicular foot of dimPoint on the start–end line gives the side on which the
            // dimension is offset. The unit vector from that foot to dimPoint is also the
            // direction of the short reference segments.
            Line bound = start.CreateBound(end);
            XYZ point = bound.VerticalPoint(dimPoint);
            XYZ vector = dimPoint.Subtract(point).Normalize();
            // A zero result means dimPoint lies on the measured line. In that case the direction
            // of the line from GetVUnboundLine at start is used instead.
            if (vector.IsEqual(XYZ.Zero))
            {
                vector = bound.GetVUnboundLine(start).LineToBound().UnitVector().Normalize();
            }
            // The dimension line is moved to pass through dimPoint, while the references stay at
            // start and end.
            bound = bound.OffsetPoint(dimPoint);
            Reference refStart = GetReferenceByDetailList(start, list, vector, drawView);
            Reference refEnd = GetReferenceByDetailList(end, list, vector, drawView);
            // Both ends need a reference. If either is missing, no dimension is created and the
            // method returns null.
            if (refStart != null && refEnd != null)
            {
                ReferenceArray refArray = new ReferenceArray();
                refArray.Append(refStart);
                refArray.Append(refEnd);
                Dimension dim = null;
                if (type!=null)
                {
                    dim = doc.Create.NewDimension(drawView, bound, refArray, type);
                }
                else
                {
                    dim = doc.Create.NewDimension(drawView, bound, refArray);
                }
                // A null showText or the literal "<>" leaves the measured value shown. Any other
                // text replaces the displayed value.
                if (dim != null && showText!=null &&!showText.Equals("<>"))
                {
                    dim.ValueOverride = showText;
                }
                return dim;
            }
            return null;
        }

        /// <summary>
        /// 根据point点获取reference
        /// </summary>
        /// <param name="point"></param>
        /// <param name="detailList"></param>
        /// <param name="vector"></param>
        /// <returns></returns>
        public static Reference GetReferenceByDetailList(this XYZ point, List<DetailCurve> detailList, XYZ vector,View drawView)
        {
            // Builds a segment of length 1d.ConvertToAPI() from point along vector and looks for a
            // detail curve that IsOnCurve accepts for that segment, so an existing curve can serve
            // as the reference.
            Reference refe = null;
            XYZ end = point + vector * 1d.ConvertToAPI();
            Line line = point.CreateBound(end);
            var detail = detailList.Find(p => p.GeometryCurve.IsOnCurve(line));
            if (detail != null)
            {
                refe = new Reference(detail);
            }
            else
            {
                // When no existing curve matches, the segment itself is drawn as a detail line in
                // drawView. The new line stays in the view after the dimension is made; the result
                // is null if nothing was drawn.
                CurveArray curveArray = new CurveArray();
                curveArray.Append(line);
                //in here need create temprory plane to create detail Curve
                //and use reference to create dimmension
                List<DetailCurve> tempDetailList = curveArray.DrawDetailLines(drawView);
                if (tempDetailList != null && tempDetailList.Count>0)
                {
                    refe = new Reference(tempDetailList[0]);
                }
            }
            return refe;
        }

        /// <summary>
        /// Measures text width for a font whose size is fontSize × scale millimetres; for example,
        /// 3.5 at scale 100 gives a 350 mm font. The width comes back in points and is converted to
        /// millimetres, then to API units.
        /// </summary>
        public static double GetTextWidth(this string txt,string fontType,double fontSize,double scale)
        {
            Font font = new Font(fontType, Convert.ToSingle(fontSize*scale), GraphicsUnit.Millimeter);
            return UnitConverter.PointToMM(DotNetDll.ComMethod.GetMaxWidth(font, txt)).ConvertToAPI();
        }


        /// <summary>
        /// 转化点到当前视图的变换
        /// </summary>
        /// <param name="point"></param>
        /// <param name="drawView"></param>
        /// <returns></returns>
        public static XYZ TransformXYZ(this XYZ point,View drawView)
        {
            try
            {
                // The basis uses the view's right and up directions and the negated view
                // direction, with the origin at the view origin. OfPoint therefore reads point as
                // view-local coordinates and returns model coordinates. On any exception, the
                // input point is returned unchanged.
                point = new Transform(Transform.Identity)
                {
                    BasisX = drawView.RightDirection,
                    BasisY = drawView.UpDirection,
                    BasisZ = -drawView.ViewDirection,
                    Origin = drawView.Origin
                }.OfPoint(point);
            }
            catch { }
            return point;
        }

        /// <summary>
        /// 设置视图范围
        /// </summary>
        /// <param name="newViewPlan"></param>
        public static void SetViewRange(this ViewPlan newViewPlan)
        {
            // Sets the top clip and cut plane offsets to 0 relative to their levels. If Revit
            // rejects the range, the error is swallowed and the view keeps its old range.
            try
            {
                var range = newViewPlan.GetViewRange();
                range.SetOffset(PlanViewPlane.TopClipPlane, 0);
                range.SetOffset(PlanViewPlane.CutPlane, 0);
                newViewPlan.SetViewRange(range);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Puts the top clip and cut plane at topOffset, the bottom clip 1200 below and the view
        /// depth 1800 below, all passed through ConvertToAPI. Example: topOffset 0 gives −1200 and
        /// −1800, which keeps the planes in descending order.
        /// </summary>
        public static void SetViewRange(this ViewPlan newViewPlan, double topOffset)
        {
            try
            {
                var range = newViewPlan.GetViewRange();
                range.SetOffset(PlanViewPlane.TopClipPlane, topOffset);
                range.SetOffset(PlanViewPlane.CutPlane, topOffset);
                range.SetOffset(PlanViewPlane.BottomClipPlane, topOffset - 1200d.ConvertToAPI());
                range.SetOffset(PlanViewPlane.UnderlayBottom, topOffset - 1800d.ConvertToAPI());
                newViewPlan.SetViewRange(range);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 隐藏不必要的对象
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="drawView"></param>
        public static void HideSection(this Document doc, View drawView)
        {
            // Gathers section and callout viewers, elevation markers, structural connections and
            // generic models from the whole document, then hides them in drawView in one call. An
            // exception while collecting means nothing is hidden.
            try
            {
                //Display Section
                var elems = GetViewers(doc);
                //Display Elevation
                var levels = doc.GetElements<ElevationMarker>();
                elems.AddRange(levels);
                //Display structural connections
                var scopes = doc.FilterElements(BuiltInCategory.OST_StructConnections, false);
                elems.AddRange(scopes);
                //Display generic models
                var lines = doc.FilterElements(BuiltInCategory.OST_GenericModel, false);
                elems.AddRange(lines);
                if (elems != null && elems.Count > 0)
                {
                    drawView.HideElementsVer(elems);
                }
            }
            catch { }
        }

        /// <summary>
        /// 获取所有截面框
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static List<Element> GetViewers(Document doc)
        {
            // Collects every element in the Viewers category except those whose type is a
            // ViewFamilyType of the StructuralPlan family, so those stay visible when HideSection
            // hides the rest.
            var filter = new ElementCategoryFilter(BuiltInCategory.OST_Viewers);
            var collector = new FilteredElementCollector(doc);
            collector = collector.WherePasses(filter);
            var list = collector.ToList();
            if (list != null)
            {
                list.RemoveAll(p => p.GetElementType() is ViewFamilyType
                 && (p.GetElementType() as ViewFamilyType).ViewFamily ==
                 ViewFamily.StructuralPlan);
            }
            return list;
        }


        /// <summary>
        /// 获取平面视图的名称
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static string GetNewViewPlanName(this Document doc, Level level, string planName = null)
        {
            // Only EngineeringPlan views on the given level are kept. They are used both to choose
            // the base name and to check for name clashes.
            var list = doc.GetViewPlans(level);
            if (list != null)
            {
                //移除不是平面视图的数据
                list.RemoveAll(p => p.ViewType != ViewType.EngineeringPlan);
            }
            // Name priority: the level name, then the name of the first plan view on the level,
            // then planName when it is not empty. The winner is then formatted as ".{0} 平面布置图".
            string name = level.Name;
            if (list != null && list.Count > 0)
            {
                name = list[0].Name;
            }
            if(!string.IsNullOrEmpty(planName))
            {
                name = planName;
            }
            name = string.Format(".{0} 平面布置图", name);
            string tempName = name;
            // On a clash, 1, 2 and so on are appended until a name is free. Example: planName "A"
            // with ".A 平面布置图" and ".A 平面布置图1" already present returns ".A 平面布置图2".
            int i = 1;
            bool exists = list.Exists(p => p.Name.Equals(name));
            while(exists)
            {
                tempName = name;
                tempName += i;
                exists = list.Exists(p => p.Name.Equals(tempName));
                if(!exists)
                {
                    name = tempName;
                }
                i++;
            }
            return name;
        }

        /// <summary>
        /// 设置平面视图线的设置
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="drawView"></param>
        /// <param name="isSection"></param>
        public static void SetViewPlanLinePattern(this Document doc,View drawView,bool isSection = false)
        {
            // Works only on family instances in drawView. Each one gets
            // STRUCTURAL_SECTION_SHAPE_PARAM set to 1, then braces get line weight 3 and beams
            // line weight 6 through the private overload.
            var list = doc.GetElements(drawView);
            list.RemoveAll(p=> !(p is FamilyInstance));
            foreach (var item in list)
            {
                item.SetParameter(BuiltInParameter.STRUCTURAL_SECTION_SHAPE_PARAM, 1);
            }
            doc.SetViewPlanLinePattern(StructuralType.Brace, 3, list,drawView,isSection);
            doc.SetViewPlanLinePattern(StructuralType.Beam, 6, list,drawView,isSection);
        }

        /// <summary>
        /// Converts a T3PT point to a Revit XYZ, scaling through ConvertToAPI. The result is null
        /// for a null point or when the conversion throws.
        /// </summary>
        public static XYZ ConvertToXYZ(this TDbPoint point)
        {
            XYZ v = null;
            try
            {
                if (point != null)
                {
                    v = new XYZ(point.X,point.Y,point.Z).ConvertToAPI();
                }
            }
            catch
            {
            }
            return v;
        }

        /// <summary>
        /// 获取标记的构件
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="vertMode">竖直是上中下</param>
        /// <returns></returns>
        public static FamilySymbol GetTagSymbol(this Document doc,ETextVertMode vertMode)
        {
            // Picks the framing tag type from the vertical text mode: base and bottom share the
            // Bottom type, top uses Top, and centre or any other value uses Center. In each case
            // exactly one of the Top, Bottom and Center parameters is 1.
            string tagPath = Path.Combine(DotNetDll.AppBaseInfo.AppRunPath,
                @"ZentanorFamily\类型标记\Zentanor_结构框架标记.rfa");
            string tagName = null;
            Dictionary<string, object> pars = new Dictionary<string, object>();
            switch (vertMode)
            {
                case ETextVertMode.TextBase:
                case ETextVertMode.TextBottom:
                    tagName = "Tsz结构框架标记-Bottom";
                    pars.Add("Top", 0);
                    pars.Add("Bottom", 1);
                    pars.Add("Center", 0);
                    break;
                case ETextVertMode.TextTop:
                    tagName = "Tsz结构框架标记-Top";
                    pars.Add("Top", 1);
                    pars.Add("Bottom", 0);
                    pars.Add("Center", 0);
                    break;
                case ETextVertMode.TextVcenter:
                default:
                    tagName = "Tsz结构框架标记-Center";
                    pars.Add("Top", 0);
                    pars.Add("Bottom", 0);
                    pars.Add("Center", 1);
                    break;
            }
            return doc
               .GetFamilySymbol(tagPath, BuiltInCategory.OST_StructuralFramingTags, tagName, pars);
        }

        /// <summary>
        /// 创建详图符号
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="point"></param>
        /// <param name="top"></param>
        /// <param name="bottom"></param>
        /// <param name="vector"></param>
        /// <param name="drawView"></param>
        public static FamilyInstance CreateDetailTag(this Document doc,XYZ point,
            string top,string bottom,XYZ vector,View drawView)
        {
            // The right-hand symbol is used only when vector equals the view's right direction.
            // Any other direction, including up or left, gets the left-hand symbol. The top and
            // bottom texts are written only when the instance was created.
            FamilyInstance instance = null;
            bool isRight = vector.IsEqual(drawView.RightDirection);
            FamilySymbol tagSymbol = doc.GetDetailTagSymbol(isRight);
            if (tagSymbol != null)
            {
                instance = doc.Create.NewFamilyInstance(point, tagSymbol, drawView);
                if (instance != null)
                {
                    instance.SetTagNumber(top, bottom);
                }
            }
            return instance;
        }

        /// <summary>
        /// 创建详图视图
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="line"></param>
        /// <param name="groupId"></param>
        /// <param name="drawView"></param>
        public static View CreateDetailView(this Document doc,Line line,int groupId,View drawView)
        {
            // The callout box spans one API unit right and up and one left and down of the line's
            // start point, a square of two units around it. The offsets are not passed through
            // ConvertToAPI.
            XYZ rV = drawView.RightDirection;
            XYZ gV = drawView.UpDirection;
            XYZ upRigPoint = line
                .StartPoint() + rV * 1 +
                gV * 1;
            XYZ downRigPoint = line.StartPoint() - rV * 1 -
                gV * 1;
            View view = null;
            // If a detail view for this group already exists, it replaces drawView as the parent
            // passed to NewViewCallout. That result is discarded, so the method returns null in
            // this case.
            ViewSection section = doc.IsExists(groupId); 
            if (section!=null)
            {
                doc.NewViewCallout(upRigPoint, downRigPoint, section.Id, null);
            }
            else
            {
                view = doc.NewViewCallout(upRigPoint, downRigPoint,
                    drawView.Id, null);
                if (view != null)
                {
                    // A new callout gets BASIC_PARAM_SYMBOL set to 0 and is tagged with groupId,
                    // which is how IsExists finds it on later calls.
                    view.SetParameter(BuiltInParameter.BASIC_PARAM_SYMBOL, 0);
                    view.SetElementData(DataEnum.detailView, groupId);
                }
            }
            return view;
        }

        /// <summary>
        /// 获取标记的元素，在导出原有标记时使用
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Element GetElementByTag(this Document doc,int id)
        {
            // Scans every family instance for one whose GetDcpElementId string equals the decimal
            // text of id, and returns the first match. The result is null when nothing matches or
            // any exception occurs.
            Element element = null;
            try
            {
                var list = doc.GetElements<FamilyInstance>();
                foreach (var item in list)
                {
                    var d = item.GetDcpElementId();
                    if(!string.IsNullOrEmpty(d)&& d.Equals(id.ToString()))
                    {
                        element = item;
                        break;
                    }
                }
            }
            catch
            {

            }
            return element;
        }

        /// <summary>
        /// 设置标签显示的数据
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="top"></param>
        /// <param name="bottom"></param>
        public static void SetTagNumber(this FamilyInstance instance,string top,string bottom)
        {
            // The top text goes into 索引编号 and the bottom text into 索引图号. A null instance is
            // ignored.
            if (instance != null)
            {
                instance.SetParameter("索引编号", top);
                instance.SetParameter("索引图号", bottom);
            }
        }

        /// <summary>
        /// 获取详图名称
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="isRight"></param>
        /// <returns></returns>
        public static FamilySymbol GetDetailTagSymbol(this Document doc, bool isRight)
        {
            // Same lookup-then-load steps as GetWeldTableSymbol, for the detail symbol family with
            // the -右 or -左 suffix.
            FamilySymbol nameSymbol = null;
            string name = "详图符号";
            if (isRight)
            {
                name += "-右";
            }
            else
            {
                name += "-左";
            }
            string runPath = DotNetDll.AppBaseInfo.AppRunPath;
            string path = Path.Combine(runPath, @"ZentanorFamily\标高符号\");
            string v4Path = path + name + ".rfa";
            nameSymbol = doc.GetFamilySymbol(BuiltInCategory.OST_GenericAnnotation, name, name);
            if (nameSymbol == null)
            {
                nameSymbol = doc.LoadFamilySymbolExt(v4Path, name);
            }
            return nameSymbol;
        }

        /// <summary>
        /// 设置线的线型
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="type"></param>
        /// <param name="list"></param>
        /// <param name="width"></param>
        /// <param name="drawView"></param>
        /// <param name="isSection"></param>
        private static void SetViewPlanLinePattern(this Document doc, 
            StructuralType type, int width, List<Element> list, View drawView, bool isSection = false)
        {
            // The cast assumes list holds only FamilyInstance elements, which the public overload
            // ensures by filtering before the call. Matching elements are overridden in black, and
            // only Beam is treated as a beam.
            var eles = list
                .FindAll(p => (p as FamilyInstance).StructuralType == type);
            List<ElementId> idList = new List<ElementId>();
            eles.ForEach(p => { idList.Add(p.Id); });
            Autodesk.Revit.DB.Color color = new Autodesk.Revit.DB.Color(0, 0, 0);
            bool isBeam = type == StructuralType.Beam ? true : false;
            doc.SetLinePattern(idList, color, width, drawView, isBeam, isSection);
        }

        /// <summary>
        /// 之后这个bug revit修正
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="list"></param>
        private static void SetBeamLinkParm(this Document doc, List<Element> list)
        {
            // Looks up the structural connection type named 弯矩框架 and writes its id to the two end
            // justification parameters of each beam in list. If no such type exists, nothing
            // changes.
            string typeName = "弯矩框架";
            var connectionTypes = doc.GetElements<StructuralConnectionType>();
            if (connectionTypes != null && connectionTypes.Count > 0)
            {
                var t0 = connectionTypes.Find(p => p.Name.Equals(typeName));
                if (t0 != null)
                {
                    var frames = list
                        .FindAll(p => (p as FamilyInstance).StructuralType == StructuralType.Beam);
                    foreach (var item in frames)
                    {
                        item.SetParameter(BuiltInParameter.STRUCTURAL_FRAME_END_Y_JUSTIFICATION, t0.Id);
                        item.SetParameter(BuiltInParameter.STRUCTURAL_FRAME_END_Z_JUSTIFICATION, t0.Id);
                    }
                }
            }
        }

        /// <summary>
        /// 设置线性资源
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="idList"></param>
        /// <param name="color"></param>
        /// <param name="width"></param>
        /// <param name="drawView"></param>
        /// <param name="isBeam"></param>
        /// <param name="isSection"></param>
        private static void SetLinePattern(this Document doc, List<ElementId> idList,
            Autodesk.Revit.DB.Color color, int width,View drawView,
            bool isBeam = true,bool isSection = false)
        {
            try
            {
                // The beam pattern Tsz梁宽线 and the section brace pattern Tsz剖面支撑线 use the default
                // segment list {30000, 0.0018}. Braces in plan views use Tsz支撑线 with four equal
                // segments of 3d.ConvertToAPI().
                LinePatternElement lp = null;
                double space = 30000;
                double len = 0.0018;
                List<double> solid = new List<double>() { space, len };
                string name = "Tsz梁宽线";
                if (!isBeam)
                {
                    if (isSection)
                    {
                        name = "Tsz剖面支撑线";
                    }
                    else
                    {
                        double d = 3d.ConvertToAPI();
                        solid = new List<double>() { d, d, d, d };
                        name = "Tsz支撑线";
                    }
                }
                // The same override, with projection weight, colour, and projection and cut
                // patterns, is applied to each id. If any step throws, the remaining elements keep
                // their current graphics.
                lp = doc.GetLinePatternByName(name, solid);
                {
                    var color4 = new OverrideGraphicSettings();
                    color4.SetProjectionLineWeight(width);
                    color4.SetProjectionLineColor(color);
                    color4.SetProjectionLinePatternId(lp.Id);
                    color4.SetCutLinePatternId(lp.Id);
                    foreach (var item in idList)
                    {
                        drawView.SetElementOverrides(item, color4);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 设置图元线样式
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        private static GraphicsStyle SetCurveStyleAColor(this DetailCurve curve, 
            Document doc, string name, 
            Autodesk.Revit.DB.Color color)
        {
            // Casts the detail curve so that the public CurveElement overload does the work.
            return SetCurveStyleAColor((CurveElement)curve, doc, name, color);
        }

        /// <summary>
        /// 设置线的显示样式，如颜色，几号线式什么
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="color"></param>
        public static GraphicsStyle SetCurveStyleAColor(this CurveElement curve, Document doc,
            string name, 
            Autodesk.Revit.DB.Color color)
        {
            var v1 = curve.LineStyle;
            Autodesk.Revit.DB.GraphicsStyle style = null;
            // The first graphics style in the document with this exact name is reused. Only when
            // there is none is a new subcategory of the curve's category created, and its
            // projection style taken.
            var gs = doc.GetElements<Autodesk.Revit.DB.GraphicsStyle>();
            style = gs.Find(p => p.Name == name);
            if (style == null)
            {
                Category newLineCat = doc.Settings.Categories.NewSubcategory(curve.Category, name);
                style = newLineCat.GetGraphicsStyle(GraphicsStyleType.Projection);
            }
            // The colour is set on the style's category, so every curve using this style changes
            // colour, not just this one.
            style.GraphicsStyleCategory.LineColor = color;
            curve.LineStyle = style;
            return style;
        }
        #endregion
    }
}
