/*
 * Converts entities read through dwgWrapp from a DWG into Revit content in the active plan view:
 * detail lines and text notes, dimensions, point and line rebar detail families, and structural
 * plan views with preset category overrides. The constructor writes the project base point, offset
 * and angle into the static TddEntityConvert. GetDwgDrawingScale fixes TddEntityConvert.DwgScale,
 * so it should run before CreateViewPlan and the rebar methods, which read that value.
 * CreateViewPlan, SetViewRange and CreateOpeningCurve open their own transactions. CreatTddEntity,
 * CreatDimension and the rebar methods change the document without one, so they must run inside a
 * transaction the caller already opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.IO;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.TsptInterfaceWrap;
using RelationOptions = ZENTANOR.DotNetDll.Geometry.RelationOptions;
namespace ZENTANOR.TsptToRevit
{
    /// <summary>
    /// Holds the DWG reader, the Revit wrapper, a progress form with its cancel flag, and a
    /// per-instance cached drawing scale; the protected members give derived types access to them.
    /// </summary>
    public  class TsptBaseDeal
    {
        #region 属性

        /// <summary>
        /// CAD写入类
        /// </summary>
        protected DwgMgdbWrapp dwgWrapp;

        /// <summary>
        /// Revit写入类
        /// </summary>
        protected ExternalDataWrapper rvtWrapp;

        /// <summary>
        /// 进度条窗体
        /// </summary>
        protected ProgressForm m_ProgressForm;

        /// <summary>
        /// 是否退出命令
        /// </summary>
        protected bool m_Cancel;

        /// <summary>
        /// CAD绘图比例系数
        /// </summary>
        private double m_DwgScale = -1;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="wrappDwg">CAD写入类</param>
        /// <param name="wrappRvt">Revit写入类</param>
        public TsptBaseDeal(DwgMgdbWrapp wrappDwg, ExternalDataWrapper wrappRvt)
        {
            dwgWrapp = wrappDwg;
            rvtWrapp = wrappRvt;
            // A non-positive value marks the scale as unresolved, so the first GetDwgDrawingScale
            // call computes it.
            m_DwgScale = -1;

            // These are static on TddEntityConvert, so building any instance resets the coordinate
            // transform for all code that uses that class; later conversions use the DCP base
            // point, offset and angle read at this moment.
            TddEntityConvert.RvtBase = DcpDataWrap.GetDcpProjectBasePoint();
            TddEntityConvert.RvtMove = DcpDataWrap.GetDcpProjectOffset();
            TddEntityConvert.RvtAngle = DcpDataWrap.GetDcpProjectAngle();
        }
        #endregion

        #region 各种Revit导出公共方法
        /// <summary>
        /// 创建进度条对话框
        /// </summary>
        /// <param name="intCount">总长度</param>
        /// <param name="strMsg">提示的信息</param>
        protected void NewProgressForm(int intCount, string strMsg)
        {
            // Cleared for each new form so a cancel from an earlier run does not carry over.
            m_Cancel = false;

            m_ProgressForm = new ProgressForm(intCount, strMsg);

            // The form's DoFreshParenForm event goes to frmPF_DoFreshParenForm, which sets
            // m_Cancel and closes the form.
            m_ProgressForm.DoFreshParenForm += new DTranEventHandler(frmPF_DoFreshParenForm);

            // With zero items the form is created but not shown; the field is still assigned, so
            // later UpdateProgressBar and CloseForm calls have an object to act on.
            if (intCount > 0) m_ProgressForm.Show();
        }

        /// <summary>
        /// 设置进度条显示信息
        /// </summary>
        /// <param name="strMsg">提示的信息</param>
        protected void SetTipMessage(string strMsg)
        {
            // Ignored when no NewProgressForm call has run yet.
            if (m_ProgressForm != null)
            {
                m_ProgressForm.TipMessage = strMsg;
            }
        }

        /// <summary>
        /// 进度条窗口关闭事件
        /// </summary>
        /// <param name="e">事件参数</param>
        protected void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            // Sets the cancel flag for any loop that checks it, then closes the form if one
            // exists.
            m_Cancel = true;

            if (m_ProgressForm != null)
            {
                m_ProgressForm.Close();
            }
        }

        /// <summary>
        /// 取得平法楼层数
        /// </summary>
        /// <param name="strDwgFile">DWG文件名</param>
        /// <returns>楼层层数</returns>
        public static int GetFloorNumber(string strDwgFile)
        {
            int nFloor = 0;
            // Only the file name, without folder or extension, is scanned; the first item from
            // GetNumberItem is converted with ToInt, and a name from which nothing is extracted
            // returns 0.
            String strFileName = System.IO.Path.GetFileNameWithoutExtension(strDwgFile);
            String[] strNumber = StringExt.GetNumberItem(strFileName);

            if (strNumber.Length > 0)
            {
                nFloor = StringExt.ToInt(strNumber[0]);
            }

            return nFloor;
        }

        /// <summary>
        /// 取得CAD平面图的绘制比例
        /// </summary>
        /// <param name="intFloorNo">楼层号</param>
        /// <returns>返回CAD绘制比例</returns>
        public double GetDwgDrawingScale(int intFloorNo)
        {
            //如果内存中已经写入，则直接返回这个值
            if (m_DwgScale > 0)
            {
                // The cached value is returned as-is; TddEntityConvert.DwgScale was already set
                // when it was first computed.
                return m_DwgScale;
            }

            double scale = -1;
            // DWG node points are read through the unscaled branch of GetNodePoint so the ratio
            // below compares them with the project's nodes.
            List<XYZ> revitNode = GetNodePoint(false);
            // The project's nodes for this floor are converted from internal units and flattened
            // to Z = 0 below, so both lists are compared in plan.
            List<XYZ> revitNodeSel = DcpDataWrap.GetDcpNodeByFloorNo(intFloorNo, false);
            List<XYZ> cadNode = new List<XYZ>();
            foreach (XYZ xyz in revitNodeSel)
            {
                cadNode.Add(xyz.ConvertFromAPI().NewZ(0));
            }
            // Sorting both lists with the same comparer lines them up by position, so index 0 and
            // 1 of each list are compared in the same order.
            revitNode.Sort(new XYZComparer());
            cadNode.Sort(new XYZComparer());
            // A ratio is computed only when both lists have the same count and at least three
            // points; otherwise the user types the scale. Example: project nodes 6000 apart and
            // DWG nodes 60 apart give 6000 / 60 = 100.
            if (revitNode.Count == cadNode.Count && revitNode.Count > 2)
            {
                //自己求出来的理论值，修正一下，取期间511.97和512.01的512.00
                scale = cadNode[0].FindDistance2(cadNode[1]) / revitNode[0].FindDistance2(revitNode[1]);
            }
            else
            {
                // TopMost keeps the dialog above the other windows.
                DwgDrawingScale frm = new DwgDrawingScale();
                frm.TopMost = true;

                //手动写入缩放比例
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // If the dialog is cancelled, scale stays -1; that value is stored, but
                    // because it is not positive the next call asks again.
                    scale = frm.DrawingScale;
                }
            }

            // Example: a computed 512 is replaced with 100, while 150 passes unchanged to the
            // rounding below.
            if (scale > 200)
            {
                scale = 100;  // 如果求出来的值比例大于200，则默认为100
            }
            scale = DoubleExt.Round(scale);

            // Published to the static converter, so CreateViewPlan's text sizing and the rebar
            // widths use the same factor.
            TddEntityConvert.DwgScale = scale;

            m_DwgScale = scale;

            return scale;
        }

        /// <summary>
        /// 得到批注文字的宽度
        /// </summary>
        /// <param name="intLen">文字个数</param>
        /// <returns>文字宽度</returns>
        public static double GetCommentLength(int intLen)
        {
            //3：这里是求文字在出图时的宽度
            //0.55：是像素系数

            return intLen * 3 *0.55;
        }
      
        /// <summary>
        /// 设置梁边线样式
        /// </summary>
        /// <param name="view">平面图</param>
        public void SetBeamStyle(View view)
        {
            // Starts from the view's current overrides for structural framing, so settings this
            // method does not touch are kept, and replaces line color and line pattern.
            ElementId catId = new ElementId(BuiltInCategory.OST_StructuralFraming);

            OverrideGraphicSettings a = new OverrideGraphicSettings(view.GetCategoryOverrides(catId));

            Color color = new Color(0, 255, 255);
            a.SetProjectionLineColor(color);
            a.SetCutLineColor(color);

            // The line pattern is looked up by exact name in rvtWrapp.Doc and must exist there;
            // the same pattern is used for projection and cut lines.
            LinePatternElement element = (LinePatternElement)LinePatternElement.GetLinePatternElementByName(rvtWrapp.Doc, "长划线");
            a.SetProjectionLinePatternId(element.Id);

            // Fill patterns are hidden so only the colored outline shows.
            a.SetCutFillPatternVisible(false);
            a.SetProjectionFillPatternVisible(false);
            a.SetCutLinePatternId(element.Id);

            // Writing overrides back needs an open transaction; CreateViewPlan calls this inside
            // its own.
            view.SetCategoryOverrides(catId, a);
        }

        /// <summary>
        /// 设置钢柱填充样式
        /// </summary>
        /// <param name="view">平面图</param>
        public void SetStColumnStyle(View view)
        {
            // Same copy-then-override approach as SetBeamStyle, but for structural columns: a grey
            // solid fill on both projection and cut faces.
            ElementId catId = new ElementId(BuiltInCategory.OST_StructuralColumns);

            OverrideGraphicSettings a = new OverrideGraphicSettings(view.GetCategoryOverrides(catId));

            Color color = new Color(192, 192, 192);
            a.SetProjectionFillColor(color);
            a.SetCutFillColor(color);

            // The fill pattern is found by name among drafting patterns and must exist in the
            // document.
            FillPatternElement element = (FillPatternElement)FillPatternElement.GetFillPatternElementByName(rvtWrapp.Doc, Autodesk.Revit.DB.FillPatternTarget.Drafting, "实体填充");
            a.SetProjectionFillPatternId(element.Id);
            a.SetCutFillPatternId(element.Id);

            view.SetCategoryOverrides(catId, a);
        }
        /// <summary>
        /// 设置墙边线的线型
        /// </summary>
        /// <param name="view">平面图</param>
        public void SetWallStyle(View view)
        {
            // Walls get a colored outline with no fill; the line pattern stays as the view already
            // had it.
            ElementId catId = new ElementId(BuiltInCategory.OST_Walls);//墙

            OverrideGraphicSettings a = new OverrideGraphicSettings(view.GetCategoryOverrides(catId));             

            Color color = new Color(255, 255, 0);
            a.SetProjectionLineColor(color);
            a.SetCutLineColor(color);

            a.SetCutFillPatternVisible(false);
            a.SetProjectionFillPatternVisible(false);

            view.SetCategoryOverrides(catId, a);
        }

        /// <summary>
        /// 跳转到指定剖切标高视图
        /// </summary>
        /// <param name="intFloorNo">层高</param>
        /// <param name="name">剖图名称</param>
        /// <param name="dSectElevation">视图深度</param>
        public bool JumpCreatedViewPlan(int intFloorNo, string name, double dSectElevation)
        {
            // The structural level for this floor is tried first; when there is none, the floor
            // number is mapped to a DCP floor id and that floor's data is used instead.
            Level level = DcpDataWrap.GetStructFloorLevel(intFloorNo);
            DcpLevel dcpFloor = null;
            string viewPlanName = name;
            bool isLevel = false;
            if (level == null)
            {
                intFloorNo = DcpDataWrap.GetStructFloorId(intFloorNo);
                dcpFloor = DcpDataWrap.GetStructDCPFloorLevel(intFloorNo);
                if (dcpFloor != null)
                {
                    // In this fallback the view is built on the first project level, named after
                    // the DCP floor plus the suffix, and its range is shifted by the DCP floor
                    // elevation afterwards.
                    isLevel = true;
                    List<Level> levels = LevelExtend.GetLevels(ExternalDataWrapper.Current.Doc);
                    // levels[0] requires the document to have at least one level.
                    level = levels[0];
                    viewPlanName = dcpFloor.Name + name;
                }
            }
            else
            {
                viewPlanName = level.Name + name;
            }
            if (level != null)
            {
                ViewPlan planView = CreateViewPlan(viewPlanName, level, dSectElevation);
                if (planView != null)
                {
                    if (isLevel)
                    {
                        // Runs in a second transaction because CreateViewPlan has already
                        // committed its own.
                        SetViewRange(planView, dcpFloor.Elevation, dSectElevation);
                    }
                }
                // True whenever a level was found, even if CreateViewPlan returned null.
                return true;
            }
            return false;
        }
        /// <summary>
        /// 设置视图的范围参数
        /// </summary>
        /// <param name="newViewPlan">视图</param>
        /// <param name="topOffset">视图剖切顶标高偏移</param>
        /// <param name="dSectElevation">剖切视图深度</param>
        private void SetViewRange(ViewPlan newViewPlan, double topOffset, double dSectElevation)
        {
            // Offsets are relative to the level the view range already uses: top clip at
            // topOffset, cut plane and view depth at topOffset plus the converted section depth,
            // bottom clip at topOffset minus 1800 converted. E.g. topOffset 10 and a depth
            // converting to 3 give top 10, cut 13, depth 13.
            Transaction transRange = new Transaction(rvtWrapp.Doc, Guid.NewGuid().ToString());
            try
            {
                transRange.Start();
                PlanViewRange planRange = newViewPlan.GetViewRange();
                planRange.SetOffset(PlanViewPlane.TopClipPlane, topOffset);
                planRange.SetOffset(PlanViewPlane.CutPlane, topOffset + dSectElevation.ConvertToAPI());
                planRange.SetOffset(PlanViewPlane.ViewDepthPlane, topOffset + dSectElevation.ConvertToAPI());
                planRange.SetOffset(PlanViewPlane.BottomClipPlane, topOffset - 1800d.ConvertToAPI());
                newViewPlan.SetViewRange(planRange);
                transRange.Commit();
            }
            catch (Exception ex)
            {
                // A failure undoes only the range change and is not reported; the view keeps the
                // range CreateViewPlan gave it.
                transRange.RollBack();
            }
        }

        /// <summary>
        /// 创建楼层平面视图
        /// </summary>
        /// <param name="strViewName">楼层平面视图名称</param>
        /// <param name="level">楼层对象</param>
        /// <returns>函数运行返回是否成功</returns>
        public ViewPlan CreateViewPlan(string strViewName, Level level, double dSectElevation)
        {
            //字体大小从结构图层上面第一个图元获取比例
            int intTxtSize = 100;
            // The first DWG text sets the view scale as Height × DwgScale / 3, truncated to int;
            // e.g. height 3.5 at scale 100 gives 116. With no text, 100 is used.
            TddEntity ent = dwgWrapp.DwgEntity.Find(p => p is TddText);
            if (ent != null)
            {
                TddText tempText = ent as TddText;
                intTxtSize =(int)(tempText.Height * TddEntityConvert.DwgScale / 3.0) ;
            }
            ViewPlan newPlan = null;
            // The transaction starts before try, so the catch can always roll it back.
            Transaction t = new Transaction(rvtWrapp.Doc, Guid.NewGuid().ToString());
            t.Start();
            try
            {
                // If a floor plan with this name already exists, a timestamp (format
                // yyyyMMddhhmmss, 12-hour clock) is appended to avoid the clash.
                ViewPlan planView = rvtWrapp.Doc.GetViewPlan(strViewName, ViewTypeT.FloorPlan);
                if (planView != null)
                {
                    strViewName += DateTime.Now.ToString("yyyyMMddhhmmss");
                }

                newPlan = rvtWrapp.Doc.CreateViewPlanVer(strViewName, level, ViewDisciplineT.Structural, "结构施工图");
                PlanViewRange planRange = newPlan.GetViewRange();

                // The top clip is tied to the view's own level at offset 0; cut plane and view
                // depth sit at the converted section depth, and the bottom clip is 1800
                // (converted) below the level.
                planRange.SetLevelId(PlanViewPlane.TopClipPlane, level.Id);
            
                planRange.SetOffset(PlanViewPlane.TopClipPlane, 0);
                planRange.SetOffset(PlanViewPlane.CutPlane, dSectElevation.ConvertToAPI());
                planRange.SetOffset(PlanViewPlane.ViewDepthPlane, dSectElevation.ConvertToAPI());
                planRange.SetOffset(PlanViewPlane.BottomClipPlane, -1800d.ConvertToAPI());

                newPlan.SetViewRange(planRange);

                // Category overrides and hiding floors are done while the transaction is still
                // open.
                SetBeamStyle(newPlan);
                SetStColumnStyle(newPlan);
                SetWallStyle(newPlan);
                PubMethodR.SetVisibility(newPlan, rvtWrapp.Doc.GetCategory(BuiltInCategory.OST_Floors), false);
                // A product of height and scale below 3 truncates to 0; that, or anything above
                // 500, falls back to 100 before becoming the view scale.
                if (intTxtSize == 0 || intTxtSize > 500)
                {
                    intTxtSize = 100;
                }
                newPlan.Scale = intTxtSize;

                t.Commit();

                // Revit does not allow changing the active view while a transaction is open, so
                // this comes after Commit.
                rvtWrapp.UIDoc.ActiveView = newPlan;
            }
            catch (Exception ex)
            {
                // The error is shown with its stack trace, and all of the view creation is undone.
                MessageShow.Show(ex.Message + ex.StackTrace);
                t.RollBack();
            }
            return newPlan;
        }


        /// <summary>
        /// 获取节点集合
        /// </summary>
        /// <returns>节点集合</returns>
        public List<TddEntity> GetNodeList()
        {
            // Node markers are whatever entities sit on this layer; GetNodePoint treats each one
            // as a polyline.
            return dwgWrapp.GetTddEntityLayer("节点");
        }

        /// <summary>
        /// 图层上是否存在应元素
        /// </summary>
        /// <param name="strLayerName">图层名称</param>
        /// <returns>存在为true</returns>
        public bool LayerExistEnt(string strLayerName)
        {
            List<TddEntity> ents = dwgWrapp.GetTddEntityLayer(strLayerName);
            // A null result from the wrapper counts as no entities.
            if (ents != null && ents.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 板开洞边线
        /// </summary>
        public void CreateOpeningCurve()
        {
            // Entities on both layers are drawn as plain detail elements in the active view inside
            // one transaction, so an exception on any entity rolls back all of them.
            List<string> strLayerNames = new List<string>();
            strLayerNames.AddRange(new string[] { "洞口边线", "零厚板" });
            List<TddEntity> tddEntityList = dwgWrapp.GetTddEntityLayer(strLayerNames);

            NewProgressForm(tddEntityList.Count, "正在生成板洞口边线，请稍候...");
            Transaction trans = new Transaction(rvtWrapp.Doc, Guid.NewGuid().ToString());
            trans.Start();
            try
            {
                foreach (TddEntity item in tddEntityList)
                {
                    CreatTddEntity(item);

                    // One step per entity, matching the count given to NewProgressForm.
                    m_ProgressForm.UpdateProgressBar();
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex.Message + ex.StackTrace);
                trans.RollBack();
            }
            // Outside the try/catch, so the form closes after both commit and rollback.
            m_ProgressForm.CloseForm();
        }
        /// <summary>
        /// Returns the first vertex of each polyline on the node layer and skips polylines with no
        /// vertices. foreach casts every entity to TddPolyline, so any other entity type on that
        /// layer throws InvalidCastException. With blnScale true the point goes through the Point3d
        /// ToXYZ; with false it is formatted as "x,y,z" and parsed by the string ToXYZ(1, false)
        /// overload, which GetDwgDrawingScale uses.
        /// </summary>
        protected List<XYZ> GetNodePoint(bool blnScale = true)
        {
            List<XYZ> xyzList = new List<XYZ>();
            List<TddEntity> tddNodeList = GetNodeList();
            foreach (TddPolyline line in tddNodeList)
            {
				if (line.NumberOfVertices > 0) {
					if (blnScale) {
						xyzList.Add(line.GetPoint3dAt(0).ToXYZ());
					} else {
                        string str = string.Format("{0},{1},{2}", line.GetPoint3dAt(0).x, line.GetPoint3dAt(0).y, line.GetPoint3dAt(0).z);
                        xyzList.Add(str.ToXYZ(1,false));
					}
				}
			}

            return xyzList;
        }
        /// <summary>
        /// 取得Dwg中矩形边框十字相交点的坐标
        /// </summary>
        /// <param name="pLine">包裹线</param>
        /// <param name="dDim">弯钩大小</param>
        /// <returns>坐标</returns>
        protected XYZ GetPolylinePt(TddPolyline pLine, out double dDim)
        {
            XYZ point = new XYZ();

            XYZ pt1 = pLine.MinExtents.ToXYZ();
            XYZ pt2 = pLine.MaxExtents.ToXYZ();
            // The bounding box is taken as a square, so side = sqrt(d² / 2) = d / √2; e.g. a
            // diagonal of 14.14 gives 10.
            dDim = pt2.FindDistance(pt1);
            dDim = Math.Sqrt(dDim * dDim / 2.0);//求出矩形边长，然后根据对角边线长公式求出边长
            //根据两点求中点公式出中点
            point = pt2.MiddlePoint(pt1);

            return point;
        }


        /// <summary>
        /// 创建WK_XX配筋
        /// </summary>
        /// <param name="pLine">Dwg中包裹线</param>
        /// <param name="id">TDDBase表中的ID</param>
        /// <returns>点钢筋族</returns>
        protected FamilyInstance CreatePointRebar(TddPolyline pLine, int id = -1)
        {
            // The family file comes from the add-in's run folder; LoadFamilySymbolExt gets the
            // side length, converted from internal units, as the diameter parameter, and the
            // instance is placed at the box center in the active view.
            string strFilePath = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\墙柱钢筋\\点钢筋.rfa");
            double dDim = 1;
            XYZ point = GetPolylinePt(pLine, out dDim);

            Dictionary<string, object> paramDic = new Dictionary<string, object>();
            paramDic.Add("点筋直径", dDim.ConvertFromAPI());
            FamilySymbol fs = rvtWrapp.Doc.LoadFamilySymbolExt(strFilePath, BuiltInCategory.OST_DetailComponents, paramDic);
            FamilyInstance fi = rvtWrapp.DocCreater.NewFamilyInstance(point, fs, rvtWrapp.ActiveView);

            if (fi != null)
            {
                return fi;
            }
            return null;
        }
        /// <summary>
        /// 创建相应锚固钢筋
        /// </summary>
        /// <param name="pLine">Dwg中包裹线</param>
        /// <param name="id">TDDBase表中的ID</param>
        /// <returns>直筋族和弯钩族</returns>
        protected List<FamilyInstance> CreateLineRebar(TddPolyline pLine, int id = -1)
        {
            List<FamilyInstance> fiList = new List<FamilyInstance>();
            string strFilePath1 = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\墙柱钢筋\\直段钢筋.rfa");
            string strFilePath2 = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\墙柱钢筋\\任意角度弯钩.rfa");

            // Each polyline segment becomes one detail family instance: arcs use the hook family,
            // straight pieces the straight-bar family.
            List<Curve> curveList = TddEntityConvert.GetCurves(pLine);
            double dWidth = 0;
            XYZ loopCenter = null;
            // Bar width is the polyline's constant width times the resolved drawing scale, e.g.
            // 0.08 at scale 100 gives 8.
            dWidth = pLine.ConstantWidth * TddEntityConvert.DwgScale;

            Dictionary<string, object> paramNameDic = new Dictionary<string, object>();
            FamilySymbol fs = null;
            ElementSet es = new ElementSet();

            foreach (Curve cuv in curveList)
            {
                // The dictionary is reused for every curve, so it is cleared first; otherwise arc
                // keys would be passed along with the next straight bar's parameters.
                paramNameDic.Clear();
                if (cuv.IsArc())
                {
                    Arc arc = cuv.GetArc();
                    // The center angle is converted to degrees with ToAngle and the radius from
                    // internal units, both rounded to one decimal.
                    paramNameDic.Add("圆心角", arc.CenterAngle().ToAngle().Round(1));
                    double dRadius = arc.Radius.ConvertFromAPI().Round(1);
                    double dCuvWidth = dWidth.Round(1);
                    paramNameDic.Add("弯曲半径", dRadius);
                    paramNameDic.Add("钢筋宽度", dCuvWidth);

                    fs = rvtWrapp.Doc.LoadFamilySymbolExt(strFilePath2, BuiltInCategory.OST_DetailComponents, paramNameDic);
                    loopCenter = arc.Center;
                    FamilyInstance instanceArc = rvtWrapp.DocCreater.NewFamilyInstance(loopCenter, fs, rvtWrapp.Doc.ActiveView);

                    if (instanceArc != null)
                    {
                        instanceArc.SetElementData(DataEnum.tddIndex, id);

                        // 设置图元旋转角度
                        double dAngle = XYZ.BasisY.AngleOnPlaneTo(arc.MiddleUnitVector(), XYZ.BasisZ);
                        // The rotation is the plane angle from +Y to the arc's middle direction
                        // about +Z, applied around the arc center; e.g. a hook whose middle points
                        // along +X turns 3π/2 (270°).
                        instanceArc.SetRotation(dAngle, loopCenter);

                        es.Insert(instanceArc);
                        fiList.Add(instanceArc);
                    }
                }
                else
                {
                    paramNameDic.Add("钢筋宽度", dWidth.Round(1));
                    // Straight pieces are moved to the active view level's elevation and
                    // normalized by AdjustLine before placement.
                    Line line = cuv.NewZ(rvtWrapp.ActiveView.GenLevel.Elevation).GetLine().AdjustLine();

                    // Only horizontal or vertical bars are lengthened, by half the bar width
                    // through ExtendLengthMm; sloped bars keep their drawn length.
                    if (line.IsHorizontal() || line.IsVertical())
                    {
                        line = line.ExtendLengthMm(dWidth / 2).GetLine();
                    }
                    fs = rvtWrapp.Doc.LoadFamilySymbolExt(strFilePath1, BuiltInCategory.OST_DetailComponents, paramNameDic);
                    FamilyInstance instanceLine = rvtWrapp.DocCreater.NewFamilyInstance(line, fs, rvtWrapp.Doc.ActiveView);

                    if (instanceLine != null)
                    {
                        instanceLine.SetElementData(DataEnum.tddIndex, id);
                        es.Insert(instanceLine);
                        fiList.Add(instanceLine);
                    }
                }
            }

            rvtWrapp.Doc.Regenerate();
            // After regeneration, every instance placed above is grouped, and fiList returns the
            // same instances.
            rvtWrapp.DocCreater.NewGroupVer(es);

            return fiList;
        }

        /// <summary>
        /// 创建相应锚固钢筋
        /// </summary>
        /// <param name="pLine">Dwg中包裹线</param>
        protected void CreateLineRebarZentanor(TddPolyline pLine)
        {
            // The family is chosen by the polyline's curve count: 5 curves use the path1 family,
            // 11 curves use the path2 family (or CreateLineRebar as a fallback), and any other
            // count creates nothing.
            string path1 = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\墙柱钢筋\\拉筋(180度).rfa");
            string strFilePath1 = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\墙柱钢筋\\直段钢筋.rfa");
            string strFilePath2 = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\墙柱钢筋\\任意角度弯钩.rfa");
            string path2 = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\墙柱钢筋\\箍筋(直角).rfa");
            List<Curve> curveList = TddEntityConvert.GetCurves(pLine);
            double dWidth = 0;
            double lineLenth = 0;
            double archr = 0;
            dWidth = pLine.ConstantWidth * TddEntityConvert.DwgScale;

            Line line = null;
            Arc archrline = null;
            Line linel = null;
            Dictionary<string, object> paramNameDic = new Dictionary<string, object>();
            FamilySymbol fs = null;
            switch (curveList.Count)
            {
                // Five-curve case: curve 0 is the straight part, curve 1 the hook (an arc, or a
                // line whose half length is used as radius), and curve 2 the placement line, moved
                // to the active level's elevation.
                case 5:
                    line = curveList[0].GetLine();
                    if (curveList[1].IsArc())
                    {
                        archrline = curveList[1].GetArc();
                    }
                    else
                    {
                        linel = curveList[1].GetLine();
                    }
                    Line linec = curveList[2].GetLine().NewZ(rvtWrapp.ActiveView.GenLevel.Elevation).AdjustLine();
                    lineLenth = line.Length.ConvertFromAPI();
                    if (archrline != null)
                    {
                        archr = archrline.Radius.ConvertFromAPI();
                    }
                    else
                    {
                        archr = linel.Length.ConvertFromAPI() / 2;
                    }
                    // The hook diameter is the rounded radius doubled and the straight length is
                    // half the rounded first segment; e.g. radius 12.34 and segment 100 give 24.6
                    // and 50.
                    paramNameDic.Add("圆钩直径", (archr.Round(1) * 2));
                    paramNameDic.Add("平直段长度", (lineLenth.Round(1) / 2));
                    paramNameDic.Add("宽度", dWidth.Round(1));
                    fs = rvtWrapp.Doc.LoadFamilySymbolExt(path1, BuiltInCategory.OST_DetailComponents, paramNameDic);

                    rvtWrapp.DocCreater.NewFamilyInstance(linec, fs, rvtWrapp.Doc.ActiveView);
                    break;
                // Eleven-curve case: four sides are picked by position, depending on whether curve
                // 1 is an arc, and each is extended by a hook length (curve 3 or curve 0) so that
                // neighbouring sides cross; their crossings become the corners.
                case 11:
                    Line l1 = null;
                    Line l2 = null;
                    Line l3 = null;
                    Line l4 = null;
                    Line l5 = curveList[0].GetLine();//拉筋线(头部)
                    Arc a5 = curveList[1].GetArc();
                    double dFirst;
                    double dWan;
                    if (a5 != null)
                    {
                        dFirst = curveList[3].Length;
                        l1 = curveList[2].ExtendLength(dFirst).GetLine();
                        l2 = curveList[4].ExtendLength(dFirst).GetLine();
                        l3 = curveList[6].ExtendLength(dFirst).GetLine();
                        l4 = curveList[8].ExtendLength(dFirst).GetLine();
                    }
                    else
                    {
                        dWan = curveList[0].Length;
                        l1 = curveList[4].ExtendLength(dWan).GetLine();
                        l2 = curveList[5].ExtendLength(dWan).GetLine();
                        l3 = curveList[6].ExtendLength(dWan).GetLine();
                        l4 = curveList[7].ExtendLength(dWan).GetLine();
                    }
                    List<XYZ> pointList = new List<XYZ>();
                    // Adjacent sides are intersected pairwise and only corners that exist are
                    // kept; fewer than four leaves blnIsRectangular false and leads to the
                    // CreateLineRebar fallback.
                    XYZ center1 = l1.GetIntersection(l2);
                    XYZ center2 = l2.GetIntersection(l3);
                    XYZ center3 = l3.GetIntersection(l4);
                    XYZ center4 = l4.GetIntersection(l1);
                    if (center1 != null) { pointList.Add(center1); }
                    if (center2 != null) { pointList.Add(center2); }
                    if (center3 != null) { pointList.Add(center3); }
                    if (center4 != null) { pointList.Add(center4); }
                    XYZ plCenter = null;
                    bool blnIsRectangular = false;
                    if (pointList.Count == 4)
                    {
                        // After sorting, the angle of the line from the first to the second point
                        // sets the order: below π/2 the points are taken as 0,1,3,2, otherwise
                        // 0,2,3,1, and the sides are rebuilt as
                        // center1→center2→center4→center3→center1.
                        pointList.Sort(new XYZComparer());
                        Line L11 = XYZExtend.NewLine(pointList[0], pointList[1]);
                        double d1 = XYZExtend.QuadrantAngle(L11.UnitVector());

                        if (DoubleExt.IsLess(d1, Math.PI / 2))
                        {

                            center1 = pointList[0];
                            center2 = pointList[1];
                            center4 = pointList[3];
                            center3 = pointList[2];
                        }
                        else
                        {
                            center1 = pointList[0];
                            center2 = pointList[2];
                            center4 = pointList[3];
                            center3 = pointList[1];
                        }

                        l1 = center1.NewLine(center2);
                        l2 = center2.NewLine(center4);
                        l3 = center4.NewLine(center3);
                        l4 = center3.NewLine(center1);
                        CurveArray ca = new CurveArray();
                        ca.Append(l1);
                        ca.Append(l2);
                        ca.Append(l3);
                        ca.Append(l4);
                        CurveLoop.Create(CurveArrayExtend.ToList(ca));
                        // IsRectangular chooses between the stirrup family and the piece-by-piece
                        // fallback; plCenter is the loop's middle point, used to find which corner
                        // carries the hook.
                        blnIsRectangular = ca.IsRectangular();
                        plCenter = ca.MiddlePoint();
                    }

                    if (blnIsRectangular)
                    {
                        // b and h are the side lengths plus one bar width, and the hook spacing is
                        // twice the hook radius plus the width; e.g. sides 300 and 500, width 8
                        // and radius 10 give b 308, h 508, spacing 28.
                        double width = l1.Length.ConvertFromAPI().Round(1);
                        double height = l2.Length.ConvertFromAPI().Round(1);
                        double dArcr = 0;
                        if (a5 != null)
                        {
                            dArcr = a5.Radius.ConvertFromAPI().Round(1);
                        }
                        else
                        {
                            dArcr = curveList[0].Length.ConvertFromAPI().Round(1) / 2;
                        }
                        paramNameDic.Add("b", (width + dWidth.Round(1)));
                        paramNameDic.Add("h", (height + dWidth.Round(1)));
                        paramNameDic.Add("弯钩间距", ((2 * dArcr) + dWidth).Round(1));
                        paramNameDic.Add("箍筋宽度", (dWidth.Round(1)));
                        paramNameDic.Add("直钩长度", (curveList[0].Length.ConvertFromAPI().Round(1)));
                        fs = rvtWrapp.Doc.LoadFamilySymbolExt(path2, BuiltInCategory.OST_DetailComponents, paramNameDic);
                        // The insertion point is the first corner moved half a bar width
                        // (converted) in -X and -Y, before the rotation below.
                        double dOffSet = (dWidth / 2).ConvertToAPI();
                        XYZ centerdo = center1 - XYZ.BasisX * dOffSet - XYZ.BasisY * dOffSet;
                        FamilyInstance fi1 = rvtWrapp.DocCreater.NewFamilyInstance(centerdo, fs, rvtWrapp.Doc.ActiveView);
                        if (fi1 != null)
                        {
                            XYZ center;
                            if (a5 != null)
                            {
                                center = a5.MiddlePoint();
                            }
                            else
                            {
                                center = curveList[0].MiddlePoint();
                            }

                            XYZ vSelf = l1.Direction;
                            // The direction from the loop center to the hook's midpoint,
                            // classified against side l1, turns on exactly one of four
                            // hook-visibility flags; e.g. RightTop shows only hook 1 and LeftTop
                            // only hook 2. Any other result leaves the family's defaults.
                            RelationOptions ro = (center - plCenter).Normalize().QuadrantOptions(vSelf);
                            switch (ro)
                            {
                                case RelationOptions.LeftTop:
                                       
                                    fi1.SetParameter("弯钩可见1", 0);                                    
                                    fi1.SetParameter("弯钩可见2", 1);
                                    fi1.SetParameter("弯钩可见3", 0);
                                    fi1.SetParameter("弯钩可见4", 0);
                                                    break;
                                case RelationOptions.RightTop:                                    
                                    fi1.SetParameter("弯钩可见1", 1);
                                    fi1.SetParameter("弯钩可见2", 0);
                                    fi1.SetParameter("弯钩可见3", 0);
                                    fi1.SetParameter("弯钩可见4", 0);
                                    break;
                                case RelationOptions.RightBottom:                                    
                                    fi1.SetParameter("弯钩可见1", 0);
                                    fi1.SetParameter("弯钩可见2", 0);
                                    fi1.SetParameter("弯钩可见3", 1);
                                    fi1.SetParameter("弯钩可见4", 0);
                                    break;
                                case RelationOptions.LeftBottom:                                    
                                    fi1.SetParameter("弯钩可见1", 0);
                                    fi1.SetParameter("弯钩可见2", 0);
                                    fi1.SetParameter("弯钩可见3", 0);
                                    fi1.SetParameter("弯钩可见4", 1);
                                    break;

                            }
                            // The instance is turned by l1's quadrant angle about the insertion
                            // point so the family's axes follow the drawn stirrup.
                            fi1.SetRotation(l1.UnitVector().QuadrantAngle(), centerdo);
                        }
                    }
                    else
                    {
                        // A non-rectangular or incomplete outline is drawn piece by piece with the
                        // straight and hook families instead.
                        CreateLineRebar(pLine);
                    }
                    break;
            }
        }
        /// <summary>
        /// 将图纸上的对象绘制到RVT中
        /// </summary>
        /// <param name="tddEntity">图纸上的对象</param>
        /// <param name="color">涂色</param>
        /// <param name="lineStyle">线样式</param>
        /// <returns>绘制完成后的图纸上的对象</returns>

        public List<Element> CreatTddEntity(TddEntity tddEntity, Color color = null, LineStyle lineStyle = LineStyle.Default)
        {
            // Dispatches on the DWG class name, and unknown types return an empty list. The active
            // view must be a ViewPlan, because its level elevation sets the Z of every element
            // created.
            List<Element> elements = new List<Element>();
            ViewPlan view = rvtWrapp.ActiveView as ViewPlan;

            switch (tddEntity.RXClassName)
            {
                case "AcDbPolyline":

                    TddPolyline tddpLine = tddEntity as TddPolyline;
                    // Each polyline segment becomes its own detail curve, all with the same color
                    // and line style.
                    List<Curve> curveList = TddEntityConvert.GetCurves(tddpLine, view.GenLevel.Elevation);

                    foreach (Curve curve in curveList)
                    {
                        DetailCurve d = rvtWrapp.DocCreater.NewDetailCurve(view, curve);
                        if (d != null)
                        {
                            elements.Add(d);
                            rvtWrapp.Doc.SetDetailCurveStyle(d, color, lineStyle, view);
                        }
                    }

                    break;
                case "AcDbLine":

                    TddLine tddLine = tddEntity as TddLine;
                    Line line = TddEntityConvert.GetLine(tddLine, view.GenLevel.Elevation);

                    // A null detail curve ends this case with nothing added.
                    DetailCurve detailCurve = rvtWrapp.DocCreater.NewDetailCurve(view, line);
                    if (detailCurve == null)
                    {
                        break;
                    }
                    elements.Add(detailCurve);
                    rvtWrapp.Doc.SetDetailCurveStyle(detailCurve, color, lineStyle, view);
                    break;
                case "AcDbText":

                    TddText tddText = tddEntity as TddText;

                    ViewPlan planView = view;
                    // The text position is lifted to the view level elevation. The note width is
                    // character count × 3 × 0.7, converted to internal units; e.g. 10 characters
                    // give 21 before conversion.
                    XYZ point = tddText.Position.ToXYZ().AddZ(planView.GenLevel.Elevation);
                    TextNote text = rvtWrapp.DocCreater.NewTextNote(
                        planView,
                        point,
                        planView.RightDirection,
                        planView.UpDirection,
                        (tddText.TextString.Length * 3 * 0.7).ConvertToAPI(),
                        TextAlignFlags.TEF_ALIGN_MIDDLE,  // 图纸上的字对应对应Revit上的图元中心
                        tddText.TextString);
                    if (text != null)
                    {
                        elements.Add(text);
                        // Notes use the text type GetTextNodeType returns for this font name, size
                        // 3 and factor 0.7, and they are rotated by the DWG text rotation about
                        // the insertion point.
                        TextNoteType tType = rvtWrapp.Doc.GetTextNodeType("ZentanorEng", 3, 0.7);// 设置文字是国际字体
                        text.TextNoteType = tType;
                        rvtWrapp.Doc.RotateElement(text, point, tddText.Rotation);
                        if (color != null)
                        {
                            // The color is set on the note's type, so it applies to every note of
                            // that type, not only this one.
                            text.Symbol.SetParameter(BuiltInParameter.LINE_COLOR, RevitUtils.GetColor(color));
                        }
                    }
                    break;
                default:
                    break;
            }

            return elements;
        }

        /// <summary>
        /// Picks the reference lines for one dimension group, taking the first line as reference.
        /// If some lines parallel to it lie on it, those are returned. If parallel lines exist but
        /// none lies on it, every line not equal to a parallel one is returned. If nothing is
        /// parallel, the first line alone is returned, and an empty input gives an empty list.
        /// </summary>
        private List<Line> GetLableLine(List<Line> list)
        {
            List<Line> retList = new List<Line>();
            if (list.Count > 0)
            {
                List<Line> temp;
                Line line = list[0];
                temp = list.FindAll(p => p.IsParallel(line, false));

                if (temp.Count > 0)
                {
                    //检查含贴边的线
                    List<Line> RefList = temp.FindAll(p => p.IsOnCurve(line));
                    //含贴边线
                    if (RefList.Count > 0)
                    {
                        retList.AddRange(RefList);
                    }
                    else
                    {
                        retList = list.FindAll(p => !temp.Exists(d => d.IsEqual(p, false)));
                    }

                }
                else
                {
                    retList.Add(line);
                }
            }

            return retList;
        }
        /// <summary>
        /// 创建标注
        /// </summary>
        /// <param name="entityLists">选中的对象集合</param>
        /// <param name="id">数据库id</param>
        /// <returns>创建的标注</returns>
        public List<Element> CreatDimension(List<List<TddEntity>> entityLists, int id = -1)
        {
            // Each inner list becomes one dimension: its lines supply the reference line and the
            // measured references, and its text the displayed value.
            List<Element> retElements = new List<Element>();
            Autodesk.Revit.DB.ViewPlan view = rvtWrapp.ActiveView as Autodesk.Revit.DB.ViewPlan;
            //创建轴网标注的类型,根据视图比例得到文字标注
            DimensionType diType = rvtWrapp.Doc.CreateDimensionType(1.5, 5, 3, 1.5, 1.5, 3.0, "ZentanorEng", 1, 65280);
            diType.SetParameter(BuiltInParameter.LINE_COLOR, 65280);
            //将从CAD读取的线分开，一段一段的分别根据前面的直线生成一个轴网
            //1从左到右，然后从上到下得到文字，前面的列表是后面的标注

            List<Line> lines = new List<Line>();//标注线列表

            foreach (List<TddEntity> subEntities in entityLists)
            {
                List<Line> dLines = new List<Line>();//标注线列表
                string str = null;
                ReferenceArray rf = new ReferenceArray();

                //得到直线和文字
                foreach (TddEntity subEntity in subEntities)
                {
                    switch (subEntity.RXClassName)
                    {
                        case "AcDbLine":
                            {
                                Line line = TddEntityConvert.GetLine(subEntity as TddLine, view.GenLevel.Elevation);
                                dLines.Add(line);
                            }

                            break;
                        case "AcDbText":
                            {
                                // When a group holds several texts, the last one is used.
                                str = (subEntity as TddText).TextString;
                            }
                            break;
                        default:
                            break;
                    }
                }

                // A group with no lines is drawn as plain green text, and the next group is then
                // handled.
                if (dLines.Count == 0)//只绘制批注无需参照
                {
                    retElements.AddRange(CreatTddEntity(subEntities[0], new Color(0, 255, 0)));
                    continue;
                }
                // The reference lines from GetLableLine are removed from the group by IsEqual2
                // matching; the lines left are the ones measured.
                List<Line> retLines = GetLableLine(dLines);
                foreach (Line line in retLines)
                {
                    dLines.RemoveAll(p => p.IsEqual2(line, false));
                }
                //创建要标注轴线的点的阵列
                foreach (Line subline in dLines)
                {
                    // Each measured line is represented by a new detail curve that runs from its
                    // start point along its direction for 1 unit converted to internal units; the
                    // dimension references these curves, not the DWG lines.
                    XYZ startPoint = subline.StartPoint();
                    XYZ direction = subline.UnitVector();
                    XYZ endPoint = subline.StartPoint() + direction * 1d.ConvertToAPI();// 创建线的矢量并正则化

                    Line tLine = PubMethodR.CreateBound(startPoint, endPoint);
                    //在指定图层中创建该线，共标注选择
                    if (!lines.Contains(tLine))
                    {
                        DetailCurve dCurve = rvtWrapp.DocCreater.NewDetailCurve(view, tLine);
                        Reference r = new Reference(dCurve);
                        rf.Append(r);
                    }
                }
                //轴网标注
                Dimension dimension = rvtWrapp.Doc.Create.NewDimension(view, retLines[0], rf, diType);
                if (dimension != null)
                {
                    retElements.Add(dimension);
                    dimension.SetElementData(DataEnum.tddIndex, id);
                    if (str != null && !str.Equals("<>"))
                    {
                        dimension.ValueOverride = str;
                    }
                }
            }

            return retElements;
        }

        /// <summary>
        /// 创建标注
        /// </summary>
        /// <param name="s">标注信息</param>
        public void CreateDimensions(params string[] s)
        {
            // Collects every entity on the named layers and groups them as described in the
            // overload below.
            List<TddEntity> tddEntityList = GetDimensionInfo(s);
            CreateDimensions(tddEntityList);
        }
        /// <summary>
        /// 创建标注
        /// </summary>
        /// <param name="tddEntityList">图纸上无序的图元</param>
        /// <param name="id">在标注数据库中的ID</param>
        public List<Element> CreateDimensions(List<TddEntity> tddEntityList, int id = -1)
        {
            List<TddEntity> temp = new List<TddEntity>();
            List<List<TddEntity>> tddEntityFromLineLists = new List<List<TddEntity>>();
            // Entities are grouped in list order, and a text entity closes each group; e.g. [L1,
            // L2, T1, L3, T2] becomes [[L1, L2, T1], [L3, T2]]. Entities after the last text are
            // not in any group.
            foreach (TddEntity tddEntity in tddEntityList)
            {
                if (tddEntity.RXClassName != "AcDbText")
                {
                    temp.Add(tddEntity);
                }
                else
                {
                    temp.Add(tddEntity);
                    tddEntityFromLineLists.Add(temp);
                    temp = new List<TddEntity>();
                }
            }

            return CreatDimension(tddEntityFromLineLists, id);
        }

        /// <summary>
        /// 取得标注的所有图元
        /// </summary>
        /// <param name="s">标注信息</param>
        /// <returns>图元集合</returns>
        public List<TddEntity> GetDimensionInfo(string[] s)
        {
            List<TddEntity> tddEntityList = new List<TddEntity>();

            List<string> strLayerList = new List<string>();
            strLayerList.AddRange(s);
            return dwgWrapp.GetTddEntityLayer(strLayerList);
        }

        /// <summary>
        /// 取得唯一角度的批注文字和角度
        /// </summary>
        /// <param name="tdLeader">引线</param>
        /// <param name="listRowText">有序的多行文字(1,2,3...)</param>
        /// <param name="blnWall">是否墙柱构件</param>
        public DimTextRotateInfo GetDimTxtInfo(TddLine tdLeader, List<TddText> listRowText,bool blnWall)
        {
            DimTextRotateInfo retRotate = new DimTextRotateInfo();
            double dAngle = 0;

            // The leader is read at Z = 0. The side test below uses the second text row when there
            // is more than one row, otherwise the first.
            Line leaderLine = TddEntityConvert.GetLine(tdLeader, 0);
            XYZ startLeaderPt = leaderLine.StartPoint();
            XYZ firstRowPt = TddEntityConvert.ToXYZ(listRowText[0].Position);
            if (listRowText.Count > 1)
            {
                firstRowPt = TddEntityConvert.ToXYZ(listRowText[1].Position);//取得第二行的文字(备注)的点
            }
            // The angle comes from the first row's rotation, and values for which IsThan(π) holds
            // are shifted down by 2π; e.g. 345° is treated as -15°.
            dAngle = listRowText[0].Rotation;
            if (dAngle.IsThan(Math.PI))
            {
                dAngle -= 2 * Math.PI;
            }
            
            double dAngle0 = 0;
            double dAngle1 = Math.PI * 15 / 180.0;
            double dAngle2 = Math.PI * 30 / 180.0;
            double dAngle3 = Math.PI * 45 / 180.0;
            double dAngle4 = Math.PI * 60 / 180.0;
            double dAngle5 = Math.PI * 75 / 180.0;
            double dAngle6 = Math.PI * 90 / 180.0;
            // The angle is snapped to a 15° step between -90° and 90°: within each 15° band
            // NearValue picks one bound, and the label names it, e.g. 20° becomes 15° or 30° with
            // label "15" or "30". An angle outside every band keeps its value and leaves the label
            // empty.
            string roatteAngle = "";
            //反向处理CAD中是角度值，转化成Revit中的拉伸值
            if (dAngle.IsBetween(dAngle0, dAngle1))
            {
                dAngle = dAngle.NearValue(dAngle0, dAngle1);
                if (dAngle.IsEqual(dAngle0))
                {
                    roatteAngle = "0";
                }
                else
                {
                    roatteAngle = "15";
                }
            }
            else if (dAngle.IsBetween(dAngle1, dAngle2))
            {
                dAngle = dAngle.NearValue(dAngle1, dAngle2);
                if (dAngle.IsEqual(dAngle1))
                {
                    roatteAngle = "15";
                }
                else
                {
                    roatteAngle = "30";
                }
            }
            else if (dAngle.IsBetween(dAngle2, dAngle3))
            {
                dAngle = dAngle.NearValue(dAngle2, dAngle3);
                if (dAngle.IsEqual(dAngle2))
                {
                    roatteAngle = "30";
                }
                else
                {
                    roatteAngle = "45";
                }
            }
            else if (dAngle.IsBetween(dAngle3, dAngle4))
            {
                dAngle = dAngle.NearValue(dAngle3, dAngle4);
                if (dAngle.IsEqual(dAngle3))
                {
                    roatteAngle = "45";
                }
                else
                {
                    roatteAngle = "60";
                }
            }
            else if (dAngle.IsBetween(dAngle4, dAngle5))
            {
                dAngle = dAngle.NearValue(dAngle4, dAngle5);
                if (dAngle.IsEqual(dAngle4))
                {
                    roatteAngle = "60";
                }
                else
                {
                    roatteAngle = "75";
                }
            }
            else if (dAngle.IsBetween(dAngle5, dAngle6))
            {
                dAngle = dAngle.NearValue(dAngle5, dAngle6);
                if (dAngle.IsEqual(dAngle5))
                {
                    roatteAngle = "75";
                }
                else
                {
                    roatteAngle = "90";
                }
            }
            else if (dAngle.IsBetween(-dAngle1, dAngle0))
            {
                dAngle = dAngle.NearValue(-dAngle1, dAngle0);
                if (dAngle.IsEqual(dAngle0))
                {
                    roatteAngle = "0";
                }
                else
                {
                    roatteAngle = "-15";
                }
            }
            else if (dAngle.IsBetween(-dAngle2, -dAngle1))
            {
                dAngle = dAngle.NearValue(-dAngle2, -dAngle1);
                if (dAngle.IsEqual(-dAngle1))
                {
                    roatteAngle = "-15";
                }
                else
                {
                    roatteAngle = "-30";
                }
            }
            else if (dAngle.IsBetween(-dAngle3, -dAngle2))
            {
                dAngle = dAngle.NearValue(-dAngle3, -dAngle2);
                if (dAngle.IsEqual(-dAngle2))
                {
                    roatteAngle = "-30";
                }
                else
                {
                    roatteAngle = "-45";
                }
            }
            else if (dAngle.IsBetween(-dAngle4, -dAngle3))
            {
                dAngle = dAngle.NearValue(-dAngle4, -dAngle3);
                if (dAngle.IsEqual(-dAngle3))
                {
                    roatteAngle = "-45";
                }
                else
                {
                    roatteAngle = "-60";
                }
            }
            else if (dAngle.IsBetween(-dAngle5, -dAngle4))
            {
                dAngle = dAngle.NearValue(-dAngle5, -dAngle4);
                if (dAngle.IsEqual(-dAngle4))
                {
                    roatteAngle = "-60";
                }
                else
                {
                    roatteAngle = "-75";
                }
            }
            else if (dAngle.IsBetween(-dAngle6, -dAngle5))
            {
                dAngle = dAngle.NearValue(-dAngle6, -dAngle5);
                if (dAngle.IsEqual(-dAngle5))
                {
                    roatteAngle = "-75";
                }
                else
                {
                    roatteAngle = "90";
                }
            }

            // A unit vector at the snapped angle serves as the text direction, and the reference
            // row's side of the leader midpoint is classified against it into DimRelation.
            XYZ dAngleTemp = XYZExtend.VectorRotate(XYZ.BasisX, dAngle);
            //判断批注在引线的哪侧，dimRelation标记 
            retRotate.DimRelation = (firstRowPt - leaderLine.MiddlePoint()).Normalize().QuadrantOptions(dAngleTemp);
            //根据引线在批注线的哪侧计算出线的坐标
            switch (retRotate.DimRelation)//在线的右侧
            {
                // For the two top results the insertion point is the last row's position; for the
                // two bottom results it is the first row's.
                case RelationOptions.LeftTop:
                case RelationOptions.RightTop:
                    retRotate.DimInsertLoc = TddEntityConvert.ToXYZ(listRowText[listRowText.Count - 1].Position);
                    break;
                case RelationOptions.RightBottom:
                case RelationOptions.LeftBottom:
                    retRotate.DimInsertLoc = TddEntityConvert.ToXYZ(listRowText[0].Position);
                    break;
            }
            //计算线的位置信息
            retRotate.RfaRotateAngle = roatteAngle;
            //线的文字高度
            int tempInt = listRowText.Count;
            // When blnWall is set and there is more than one row, one extra row is counted; e.g. 2
            // rows give 3 × 4.5 = 13.5 with blnWall and 2 × 4.5 = 9 without.
            if (blnWall && tempInt > 1)
            {
                tempInt = tempInt + 1;
            }
            retRotate.TextHighLen = tempInt * 4.5;

            XYZ temp = retRotate.DimInsertLoc;
            // The leader length is the distance from the leader start to the insertion point,
            // converted from internal units, divided by the active view scale and rounded to one
            // decimal; e.g. 1500 at scale 100 gives 15.
            retRotate.TextLeadLen = (startLeaderPt.FindDistance(temp).ConvertFromAPI() / rvtWrapp.Doc.ActiveView.Scale).Round(1);
            return retRotate;
        }
        #endregion
    }
}
