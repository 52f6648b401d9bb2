/*
 * Finds the native window handle of the Revit view that is active by matching child-window
 * captions of the Revit main window against view names and document titles.
 * GetRevitOpenedViewWindows does the matching and stores each matched View in the window's Tag.
 * GetOpenTUIViews wraps the results in TuiView objects sorted by view name, and GetActiveViewHWND
 * picks the one whose view id equals the active view's id. The UIDocument overloads only forward
 * to the Document versions, and IntPtr.Zero means either no main window or no matching view
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// Autodesk.Revit.UI.UIDocument的扩展方法类
    /// </summary>
    public static class UIDocumentExtend
    {
        #region 视图操作
        /// <summary>
        /// 获取项目文档下激活视图的窗口句柄
        /// </summary>
        /// <param name="uiDoc">Revit.UI.UIDocument</param>
        /// <returns>激活视图的窗口句柄</returns>
        public static IntPtr GetActiveViewHWND(this UIDocument uiDoc)
        {
            return uiDoc.Document.GetActiveViewHWND();
        }
        /// <summary>
        /// 获取项目文档下激活视图的窗口句柄
        /// </summary>
        /// <param name="doc">Autodesk.Revit.DB.Document</param>
        /// <returns>激活视图的窗口句柄</returns>
        public static IntPtr GetActiveViewHWND(this Document doc)
        {
            // Without the main window there are no child windows to search, so zero is returned at
            // once.
            IntPtr revitHwnd = RevitProcess.GetMainWindowHandle();
            if (revitHwnd == IntPtr.Zero)
                return IntPtr.Zero;
            TuiView[] tuiViews = doc.GetOpenTUIViews(revitHwnd);
            View activeView = doc.ActiveView;
            foreach (var tui in tuiViews)
            {
                // The first caption-matched window whose view id equals the active view's id wins;
                // if the active view's window was not matched, the loop ends and zero is returned.
                if (tui.ViewId.IsEqual(activeView.Id))
                    return tui.Hwnd;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// 获取项目文档下已打开的视图Windows窗口集合
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="revitHwnd"></param>
        /// <returns></returns>
        public static TuiView[] GetOpenTUIViews(this Document doc, IntPtr revitHwnd)
        {
            // Every view of the document is a candidate, and GetRevitOpenedViewWindows keeps only
            // the windows whose captions match one of them.
            View[] listNormerViews = doc.GetViews().ToArray();
            WindowInfo[] revitViewInfos = GetRevitOpenedViewWindows(revitHwnd, listNormerViews);
            List<TuiView> outPut = new List<TuiView>();
            foreach (var item in revitViewInfos)
            {
                outPut.Add(new TuiView(item));
            }
            // Results are ordered by view name; OrderBy is stable, so entries with equal names
            // keep the window enumeration order.
            return outPut.ToArray().OrderBy(v => v.View.Name).ToArray();
        }
        /// <summary>
        /// 获取项目文档下已打开的视图Windows窗口集合
        /// </summary>
        /// <param name="uiDoc"></param>
        /// <param name="revitHwnd"></param>
        /// <returns></returns>
        public static TuiView[] GetOpenTUIViews(this UIDocument uiDoc, IntPtr revitHwnd)
        {
            return uiDoc.Document.GetOpenTUIViews(revitHwnd);
        }
        /// <summary>
        /// 获取当前打开视图的Windows窗口信息
        /// 包括了窗口的句柄Hwnd
        /// </summary>
        /// <param name="revitHwnd">Revit主窗体句柄</param>
        /// <param name="listNormerViews">文档的视图集合</param>
        /// <returns>当前打开视图的Windows窗口信息</returns>
        public static WindowInfo[] GetRevitOpenedViewWindows(IntPtr revitHwnd, View[] listNormerViews)
        {
            WindowInfo[] revitChildWindowses = Win32APIMethod.GetChildWindows(revitHwnd);
            List<WindowInfo> revitOpenedViews = new List<WindowInfo>();

            foreach (WindowInfo item in revitChildWindowses)
            {
                // Captionless child windows cannot match a view and are skipped; each remaining
                // caption is tested against every view.
                if (!string.IsNullOrEmpty(item.Text))
                {
                    List<View> list = new List<View>();
                    foreach (View listNormerView in listNormerViews)
                    {
                        // A view is a candidate only if the caption contains both its name and its
                        // document title.
                        if (item.Text.IndexOf(listNormerView.Name) > -1 && item.Text.IndexOf(listNormerView.Document.Title) > -1)
                        {
                            string name = listNormerView.Name + " - " + listNormerView.Document.Title;
                            // When the caption contains "name - title", it must also end with the
                            // title, so a title that appears only mid-caption is rejected.
                            if (item.Text.IndexOf(name) > -1)
                            {
                                if (item.Text.EndsWith(listNormerView.Document.Title))
                                    list.Add(listNormerView);
                            }
                            else
                            {
                                // Otherwise the title must come after the name and be preceded by
                                // a space; since titleIndex is then above nameIndex, which is at
                                // least zero, titleIndex - 1 is always a valid position.
                                int nameIndex = item.Text.IndexOf(listNormerView.Name);
                                int titleIndex = item.Text.IndexOf(listNormerView.Document.Title);
                                if (titleIndex > nameIndex)
                                {
                                    string txt = item.Text.Substring(titleIndex - 1, 1);
                                    if (txt == " ")
                                    {
                                        list.Add(listNormerView);
                                    }
                                }
                            }
                        }
                    }
                    if (list.Count > 0)
                    {
                        View designArchView = null;
                        if (list.Count == 1)
                        {
                            designArchView = list[0];
                        }
                        else
                        {
                            // One caption can match several views when one name contains another,
                            // and the longest name wins. Example: for caption "Level 10 -
                            // Project", "Level 1" passes the fallback branch (name at 0, title at
                            // 11 after a space) and "Level 10" passes the first branch, so "Level
                            // 10" with length 8 is kept. On equal lengths the earlier view stays
                            // because the comparison is strict.
                            int maxNameLength = 0;
                            for (int j = 0; j < list.Count; j++)
                            {
                                if (list[j].Name.Length > maxNameLength)
                                {
                                    designArchView = list[j];
                                    maxNameLength = list[j].Name.Length;
                                }
                            }
                        }
                        if (designArchView != null)
                        {
                            // The matched view is stored in the window's Tag, and only windows
                            // that found a view are returned.
                            item.Tag = designArchView;
                            revitOpenedViews.Add(item);
                        }
                    }
                }
            }

            return revitOpenedViews.ToArray();
        }
        #endregion
    }
}
