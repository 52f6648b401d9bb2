/*
 * Lays out drafting views on new title-block sheets in a Revit document, then copies each view's
 * detail number and sheet number back into linked annotation instances. InsertViewPort runs the
 * sequence. It drops views already on a sheet and places the rest on a throwaway sheet to measure
 * their viewport outlines. GetGroupViewPort packs those measurements into sheets of rows, and
 * TrimViewPortData places the views for real. CreateViewSheet stores the usable title-block size
 * in UseWidth and UseHeight, so a sheet must be created before the packing reads them; the
 * temporary sheet in GetViewPortData ensures this. The progress form and m_Cancel are shared
 * state, and once the run is cancelled the next progress step throws.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit.T3PT.DrawPlane
{
    public class ViewSheetManage
    {
        /// <summary>
        /// Title-block size, passed as family parameters and built into the type name; a zero value
        /// leaves that parameter unset. TrimViewPortData converts Width with ConvertToAPI to offset
        /// the layout origin.
        /// </summary>
        double Width, Height;
        /// <summary>
        /// Usable drawing area, read from the title block's dWidth and dHeight on each
        /// CreateViewSheet call. Both start at zero and keep their previous values when no symbol
        /// is found.
        /// </summary>
        double UseWidth, UseHeight;

        ProgressForm m_ProgressForm;
        /// <summary>
        /// Set when the form is closed or dismissed, which makes UpdateProgressBar throw;
        /// InsertViewPort clears it before each run.
        /// </summary>
        bool m_Cancel;

        ExternalDataWrapper wrapper;

        public ViewSheetManage(ExternalDataWrapper _wrapper, double _width, double _height)
        {
            wrapper = _wrapper;
            Width = _width;
            Height = _height;
        }

        Creation create;
        public Creation Create
        {
            get
            {
                if (create == null)
                {
                    create = new Creation(wrapper);
                }
                return create;
            }
        }

        /// <summary>
        /// 将节点详图放置在图框中
        /// </summary>
        /// <param name="list"></param>
        public View InsertViewPort(List<ViewDrafting> list)
        {
            View view = null;
            try
            {
                // Views already shown on any sheet are removed in place, so the caller's list is
                // trimmed too.
                list = RemoveExists(list);
                if (list.Count > 0)
                {
                    m_Cancel = false;
                    // Two progress steps per view: one when it is measured in GetViewPortData and
                    // one when it is placed in TrimViewPortData.
                    showProgressForm(list.Count * 2, "正在生成节点图纸,请稍候...");
                    List<ViewPortData> views = GetViewPortData(list);
                    view = TrimViewPortData(views);
                    // Runs without messages, and only copies numbers when at least one of these
                    // views is now on a sheet.
                    UpdateViewNumber(list);
                }
                else
                {
                    MessageShow.Show("没有找到节点详图或已经存在于图纸中!");
                }
            }
            catch (Exception ex)
            {
                // A cancel from the progress form arrives here as an exception with the message
                // "Stop" and is rethrown carrying only its message.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs on every path; closing the form also sets m_Cancel.
                closeProgressForm();
            }
            return view;
        }

        #region 获取详图的相关信息
        List<ViewPortData> GetViewPortData(List<ViewDrafting> list)
        {
            List<ViewPortData> result = new List<ViewPortData>();
            // This sheet is used only for measuring, and creating it also refreshes UseWidth and
            // UseHeight for the layout step.
            ViewSheet sheet = CreateViewSheet("");
            foreach (ViewDrafting d in list)
            {
                Viewport port = Viewport.Create(wrapper.Doc, sheet.Id, d.Id, XYZ.Zero);
                // The viewport type is switched before the outlines are read, so the measured
                // label outline belongs to the label used on the final sheets.
                ChangeViewPortType(port);
                ViewPortData portData = new ViewPortData { ViewPort = port, BoxOutLine = port.GetBoxOutline(), LabelOutline = port.GetLabelOutline(), ViewId = d.Id };
                result.Add(portData);
                UpdateProgressBar();
            }
            // The measuring viewports are hosted on this sheet, so deleting it leaves only the
            // recorded outlines and view ids. Its sheet number becomes free again for
            // GetViewSheetNextName.
            sheet.Delete();
            return result;
        }
        #endregion

        #region 重新排列图形
        View TrimViewPortData(List<ViewPortData> list)
        {
            View result = null;
            #region 图框图形类型
            double useWidth = UseWidth;
            double useHeight = UseHeight;
            // Fixed margin of 21, converted with ConvertToAPI, applied on both the X and the Y
            // side of the drawing area.
            double useLabelHeight = 21.0.ConvertToAPI();
            #endregion

            double labelHeight = useLabelHeight;

            #region 图框图形位置计算
            // The layout origin sits Width to the left of the sheet origin, and the usable area
            // starts one margin up and to the right of it.
            XYZ baseP = XYZ.Zero - XYZ.BasisX * Width.ConvertToAPI();
            XYZ minOutLine = baseP + XYZ.BasisX * useLabelHeight;
            minOutLine += XYZ.BasisY * labelHeight;
            XYZ maxOutLine = minOutLine + XYZ.BasisX * useWidth;
            maxOutLine += XYZ.BasisY * useHeight;

            Outline outline = new Outline(minOutLine, maxOutLine);
            #endregion

            #region 节点详图排序
            List<List<List<ViewPortData>>> gps = GetGroupViewPort(list, useWidth, useHeight);
            foreach (List<List<ViewPortData>> lineGroup in gps)
            {
                // Each sheet starts at the top-left of the usable area, half a margin in from its
                // left edge.
                XYZ sheetBase = minOutLine + XYZ.BasisY * useHeight;
                sheetBase += XYZ.BasisX * useLabelHeight / 2;
                ViewSheet sheet = CreateViewSheet();
                if (result == null)
                {
                    result = sheet;
                }
                XYZ localPoint = sheetBase;
                foreach (List<ViewPortData> viewLine in lineGroup)
                {
                    // Rows are spaced by their tallest viewport: the point drops half that height
                    // to the row's centre line, then another half after placement. Example: a
                    // tallest viewport of 80 puts centres 40 down and starts the next row 80 down.
                    double lHeight = viewLine.Max(p => p.Height) / 2;

                    localPoint -= XYZ.BasisY * lHeight;

                    sheetBase = localPoint;
                    double lineWidth = 0;
                    foreach (ViewPortData vp in viewLine)
                    {
                        // Centres advance by half the previous width plus half the current one, so
                        // neighbours touch edge to edge. Example: widths 100 then 60 give centres
                        // at 50 and 130 from the row start.
                        sheetBase += XYZ.BasisX * ((vp.Width + lineWidth) / 2);

                        Viewport port = Viewport.Create(wrapper.Doc, sheet.Id, vp.ViewId, sheetBase);
                        ChangeViewPortType(port);
                        lineWidth = vp.Width;
                        UpdateProgressBar();
                    }
                    localPoint -= XYZ.BasisY * lHeight;
                }
            }
            #endregion
            // Only the first sheet created is returned.
            return result;
        }

        /// <summary>
        /// 修改节点详图视口类型
        /// </summary>
        /// <param name="port"></param>
        void ChangeViewPortType(Viewport port)
        {
            if (port != null)
            {
                ElementId typeId = port.GetTypeId();
                // Viewports whose type id is invalid are left unchanged.
                if (typeId != ElementId.InvalidElementId)
                {
                    ElementType type = null;
                    string typeName = "TSZ有线条的标题";
                    // Searches every element type in the document and takes the first whose name
                    // matches exactly, so a type made by an earlier call is reused.
                    List<ElementType> lt = wrapper.Doc.GetElements<ElementType>();
                    if (lt != null && lt.Count > 0)
                    {
                        type = lt.Find(p => p.Name.Equals(typeName));
                    }
                    if (type == null)
                    {
                        #region 如果没有对应的样式,则查找是否存在对应的族类型
                        // When no such type exists, the label family is fetched from the
                        // application folder. The viewport's current type is then duplicated under
                        // the target name, with that family set as its label.
                        string familyPath = AppBaseInfo.AppRunPath + @"\ZentanorFamily\标高符号\ZENTANOR_结构视图标题.rfa";
                        FamilySymbol fsname = wrapper.Doc.GetFamilySymbol(familyPath, BuiltInCategory.OST_ViewportLabel);
                        if (fsname != null)
                        {
                            type = wrapper.Doc.GetElementT<ElementType>(typeId);
                            type = type.Duplicate(typeName);
                            if (type != null)
                            {
                                type.SetParameter(BuiltInParameter.VIEWPORT_ATTR_LABEL_TYPE, fsname.Id);
                            }
                        }
                        #endregion
                    }
                    if (type != null)
                    {
                        port.ChangeTypeId(type.Id);
                    }
                }
            }
        }
        #endregion

        #region 列表中元素分组
        /// <summary>
        /// 对列表中的视口进行分组
        /// </summary>
        /// <param name="list"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        static List<List<List<ViewPortData>>> GetGroupViewPort(List<ViewPortData> list, double width, double height)
        {
            // Packs viewports into sheets of rows, with width and height as the limits. The input
            // is sorted by ascending height and emptied as entries are taken. Each pass seeds a
            // row with the shortest remaining viewport. It then adds, in list order, the first
            // viewport that fits the leftover width and is at most 40 converted units taller than
            // the row's tallest.
            List<List<List<ViewPortData>>> viewGroup = new List<List<List<ViewPortData>>>();

            List<List<ViewPortData>> gp = new List<List<ViewPortData>>();
            List<ViewPortData> groupLine = new List<ViewPortData>();
            list.Sort(new CompareViewPortData());
            bool breakWhile = false;
            while (list.Count > 0)
            {
                ViewPortData max = list[0];
                // Every pass after the first closes the previous row, because the inner loop
                // always ends with breakWhile set.
                if (breakWhile)
                {
                    gp.Add(groupLine);
                    groupLine = new List<ViewPortData>();
                }
                // Sums the tallest height of each row already on this sheet; if the seed would
                // push that past height, a new sheet is begun. Example: height 500, rows of 200
                // and 250, seed 60 gives 510, so a new sheet starts. The check uses the seed
                // alone, before any taller companions join.
                double mHeight = gp.Sum(p => p.Max(d => d.Height));
                if (mHeight + max.Height > height)
                {
                    viewGroup.Add(gp);
                    gp = new List<List<ViewPortData>>();
                }
                AddViewLine(list, groupLine, max);
                ViewPortData data;
                while (true)
                {
                    double sumWidth = groupLine.Sum(p => p.Width);
                    double maxHeight = groupLine.Max(p => p.Height);
                    data = list.Find(p =>
                       {
                           // Example with width 100 and heights within the tolerance: a seed of 30
                           // followed by widths 50 and 40 gives the row [30, 50], since adding 40
                           // would reach 120. The 40 then starts the next row.
                           return p.Width + sumWidth <= width && p.Height - maxHeight <= 40.0.ConvertToAPI();
                       });
                    // A seed wider than width still forms a row of its own, because nothing else
                    // can then fit beside it.
                    if (sumWidth > width || data == null)
                    {
                        breakWhile = true;
                        break;
                    }
                    else
                    {
                        AddViewLine(list, groupLine, data);
                    }
                }
            }

            // The row and the sheet still open when the list runs out are added here.
            if (groupLine.Count > 0)
            {
                gp.Add(groupLine);
                viewGroup.Add(gp);
            }
            return viewGroup;
        }

        static void AddViewLine(List<ViewPortData> list, List<ViewPortData> viewLine, ViewPortData port)
        {
            // Removes every entry sharing the added view id, so the same view is never placed
            // twice and the outer loop always shrinks the list.
            viewLine.Add(port);
            list.RemoveAll(p =>
            {
                return p.ViewId.IsEqual(port.ViewId);
            });
        }
        #endregion

        #region 修改节点详图的标号属性
        /// <summary>
        /// 根据现有图纸信息修改节点详图对应的属性
        /// </summary>
        /// <param name="list">节点详图列表</param>
        /// <param name="showMess">是否显示提示信息</param>
        /// <returns></returns>
        public bool UpdateViewNumber(List<ViewDrafting> list, bool showMess = false)
        {
            // Only annotation instances with a non-zero GroupId data value count; they are matched
            // to drafting views through DetailGroupId.
            List<FamilyInstance> Layouts = wrapper.Doc.GetElements<FamilyInstance>(BuiltInCategory.OST_GenericAnnotation);
            Layouts.RemoveAll(p => p.GetElementData<int>(DataEnum.GroupId) == 0);
            if (Layouts != null && Layouts.Count > 0)
            {
                if (CheckValue(list, showMess))
                {
                    foreach (FamilyInstance layout in Layouts)
                    {
                        int groupId = layout.GetElementData<int>(DataEnum.GroupId);
                        // Takes the first drafting view whose DetailGroupId equals the
                        // annotation's GroupId. An empty view number or sheet number leaves the
                        // matching annotation parameter as it was.
                        ViewDrafting view = list.Find(p => p.GetElementData<int>(DataEnum.DetailGroupId).Equals(groupId));
                        if (view != null)
                        {
                            string viewNumer = view.GetParameterString(BuiltInParameter.VIEW_NUMBER);
                            if (!string.IsNullOrEmpty(viewNumer))
                            {
                                layout.SetParameter("索引编号", viewNumer);
                            }
                            string sheetNumber = view.GetParameterString(BuiltInParameter.VIEWER_SHEET_NUMBER);
                            if (!string.IsNullOrEmpty(sheetNumber))
                            {
                                layout.SetParameter("索引图号", sheetNumber);
                            }
                        }
                    }
                }
            }
            else if (showMess)
            {
                MessageShow.Show("当前项目不存平面/立面布置图\r\n请创建后继续");
            }
            // The result is false on every path, including after numbers were copied.
            return false;
        }
        #endregion

        #region 检查是否已经生成图纸
        List<ViewDrafting> RemoveExists(List<ViewDrafting> list)
        {
            // Sheets without a Views collection are skipped. Any drafting view whose id matches a
            // view on a remaining sheet is removed from list in place, and the same list is
            // returned.
            List<ViewSheet> sheets = wrapper.Doc.FilterElements<ViewSheet>(null);
            if (sheets != null && sheets.Count > 0)
            {
                sheets.RemoveAll(p => p.Views == null);
                foreach (ViewSheet sheet in sheets)
                {
                    List<View> views = sheet.Views.ToList<View>();
                    list.RemoveAll(p =>
                       {
                           return views.Exists(d => p.Id.IsEqual(d.Id));
                       });
                }
            }
            return list;
        }

        bool IsExistsSheet(List<ViewDrafting> list)
        {
            List<ViewSheet> sheets = wrapper.Doc.FilterElements<ViewSheet>(null);
            if (sheets != null && sheets.Count > 0)
            {
                sheets.RemoveAll(p => p.Views == null);
                foreach (ViewSheet sheet in sheets)
                {
                    List<View> views = sheet.Views.ToList<View>();
                    // Returns true as soon as one view from list appears on any sheet; the others
                    // need not be placed.
                    if (list.Exists(p => views.Exists(d => p.Id.IsEqual(d.Id))))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        bool CheckValue(List<ViewDrafting> list, bool showMess)
        {
            // Passes only for a non-empty list with at least one view already on a sheet; each
            // failure shows its own message when showMess is set.
            if (list.Count <= 0)
            {
                if (showMess)
                {
                    MessageShow.Show("当前项目不存在节点详图\r\n请创建后继续");
                }
                return false;
            }
            if (!IsExistsSheet(list))
            {
                if (showMess)
                {
                    MessageShow.Show("当前项目中节点详图不存在图纸上\r\n请生成图纸后继续");
                }
                return false;
            }
            return true;
        }
        #endregion
        #region 进度条处理

        /// <summary>
        /// 显示进度条form
        /// </summary>
        /// <param name="count"></param>
        void showProgressForm(int count, String showMessage = "正在导入数据，请稍候...")
        {
            // A second call while the form is open extends its maximum rather than opening
            // another. The form is built with the default text and then given showMessage.
            if (m_ProgressForm == null)
            {
                m_ProgressForm = new ProgressForm(count, "正在导入数据，请稍候...");
                m_ProgressForm.TipMessage = showMessage;
                m_ProgressForm.DoFreshParenForm += new DTranEventHandler(frmPF_DoFreshParenForm);
                m_ProgressForm.Show();
            }
            else
            {
                m_ProgressForm.AddMaximum(count);
            }
        }
        /// <summary>
        /// 释放进度条form
        /// </summary>
        void closeProgressForm()
        {
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Close();
                // With m_Cancel set, any later UpdateProgressBar call throws until InsertViewPort
                // clears the flag.
                m_Cancel = true;
                m_ProgressForm = null;
            }
        }
        /// <summary>
        /// 刷新进度条
        /// </summary>
        void UpdateProgressBar()
        {
            if (m_Cancel)
            {
                // The throw unwinds whichever placement loop is running back to InsertViewPort's
                // handler.
                throw new Exception("Stop");
            }
            if (m_ProgressForm != null)
            {
                m_ProgressForm.UpdateProgressBar();
            }
        }

        /// <summary>
        /// 释放窗体
        /// </summary>
        /// <param name="e"></param>
        void frmPF_DoFreshParenForm(OperateEventArgs e)
        {
            // Raised by the form itself; the next progress step then stops the run.
            m_Cancel = true;
            if (m_ProgressForm != null)
            {
                m_ProgressForm.Close();
            }
        }
        #endregion

        #region 新建图纸
        public ViewSheet CreateViewSheet(string sheetName = "")
        {
            #region 镶入图纸
            String ztPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\标高符号\ZENTANOR_公制图框.rfa");
            var paraDict = new Dictionary<string, object>();
            // Only non-zero dimensions are passed as family parameters, but the type name always
            // includes both. For example, Width 841 and Height 594 give "ZENTANOR_图框841x594".
            if (Width != 0)
            {
                paraDict.Add(@"Width", Width);
            }
            if (Height != 0)
            {
                paraDict.Add(@"Height", Height);
            }
            var typeName = String.Format(@"ZENTANOR_图框{0}x{1}", Width, Height);
            FamilySymbol fs = wrapper.Doc.GetFamilySymbol(ztPath, BuiltInCategory.OST_TitleBlocks, typeName, paraDict);
            if (fs != null)
            {
                // These values feed the layout in TrimViewPortData, so whichever title block was
                // created last sets the usable area.
                UseWidth = fs.GetParameterDouble("dWidth");
                UseHeight = fs.GetParameterDouble("dHeight");
            }
            ViewSheet NewSheet = wrapper.Doc.NewViewSheet(fs);
            if (NewSheet != null)
            {
                NewSheet.SetParameter(BuiltInParameter.SHEET_NAME, sheetName);
                NewSheet.SetParameter(BuiltInParameter.SHEET_NUMBER, GetViewSheetNextName(NewSheet));
            }

            return NewSheet;
            #endregion

        }

        public string GetViewSheetNextName(ViewSheet sheet)
        {
            // Returns the smallest positive integer not used as a number by another sheet; the
            // given sheet's own number counts as free. Sheets are re-read on each try. Example:
            // with 1, 2 and 4 in use it returns "3".
            int result = 1;
            while (true)
            {
                List<ViewSheet> lv = wrapper.Doc.FilterElements<ViewSheet>(null);
                ViewSheet find = lv.Find(p => p.GetParameterString(BuiltInParameter.SHEET_NUMBER).Equals(result.ToString()));
                if (find == null || sheet.Id.IsEqual(find.Id))
                {
                    break;
                }
                result++;
            }
            return result.ToString();
        }

        #endregion

    }

    /// <summary>
    /// 根据视口的高度进行排序
    /// </summary>
    public class CompareViewPortData : IComparer<ViewPortData>
    {
        #region IComparer<ViewPortData> 成员
        /// <summary>
        /// Orders by ascending Height; equal heights compare as 0, and List.Sort does not keep
        /// their original order.
        /// </summary>
        public int Compare(ViewPortData x, ViewPortData y)
        {
            if (x.Height == y.Height)
            {
                return 0;
            }
            else if (x.Height > y.Height)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        #endregion
    }
}
