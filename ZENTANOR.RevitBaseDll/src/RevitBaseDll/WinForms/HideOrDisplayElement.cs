/*
 * Hides and unhides Revit elements in the active view of the document held by
 * ExternalDataWrapper.Current, and opens a cropped wireframe 3D view spanning a set of levels.
 * Each method that changes visibility builds an ElementSet and passes it to VersionAdapter inside
 * its own Transaction, committing on success and rolling back on failure. The unhide paths first
 * keep only elements that IsHidden reports as hidden, and return without opening a transaction
 * when none are left. The level-id overload works by inversion: it hides every geometry element
 * that is not on the chosen levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    public static class HideOrDisplayElement
    {
        #region
        /// <summary>
        /// Candidates come from three sources: GetGeomElements, GetElements for the active view's
        /// id, and every Grid in the document, which the collector adds.
        /// </summary>
        public static void ShowAllHideElement()
        {
            ExternalDataWrapper wrapper = ExternalDataWrapper.Current;
            List<Element> element = wrapper.Doc.GetGeomElements();
            element.AddRange(wrapper.Doc.GetElements(wrapper.ActiveView.Id));

            var collector = new FilteredElementCollector(wrapper.Doc);
            element.AddRange(collector.OfClass(typeof(Grid)).ToElements());
            // The check only passes after all three sources are merged, so an empty result from
            // one source alone does not stop the method.
            if(element.Count <= 0)
            {
                return;
            }
            // 判断隐藏元素
            ElementSet es = new ElementSet();
            foreach(var ele in element)
            {
                // Hidden state is tested against Doc.ActiveView. The hide methods below pass
                // wrapper.ActiveView instead.
                if(ele.IsHidden(wrapper.Doc.ActiveView))
                {
                    es.Insert(ele);
                }
            }
            if(es.Size <= 0)
            {
                return;
            }

            // A fresh Guid gives each run a distinct transaction name, which is what appears in
            // the undo list.
            Transaction transction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            transction.Start();
            try
            {
                VersionAdapter.UnHideElementsVer(wrapper.Doc.ActiveView, es);
                transction.Commit();
            }
            catch(Exception ex)
            {
                transction.RollBack();
                // Rethrowing a new Exception keeps only the message, so callers lose the original
                // exception type and stack trace.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 撤销隐藏元素
        /// </summary>
        /// <param name="element"></param>
        public static void ShowHideElement(Element element)
        {
            // A null element, or one that is not hidden in the active view, leaves the method
            // before any transaction is opened.
            ExternalDataWrapper wrapper = ExternalDataWrapper.Current;
            if(element == null)
            {
                return;
            }
            ElementSet es = new ElementSet();
            if(element.IsHidden(wrapper.Doc.ActiveView))
            {
                es.Insert(element);
            }
            if(es.Size <= 0)
            {
                return;
            }
            Transaction transction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            transction.Start();
            try
            {
                VersionAdapter.UnHideElementsVer(wrapper.Doc.ActiveView, es);
                transction.Commit();
            }
            catch(Exception ex)
            {
                transction.RollBack();
                throw new Exception(ex.Message);
            }
        }
        #endregion
        #region 
        /// <summary>
        /// 隐藏或显示图元
        /// </summary>
        /// <param name="element"></param>
        /// <param name="isShow"></param>
        public static void HideOrShowElement(Element element, bool isShow)
        {
            ExternalDataWrapper wrapper = ExternalDataWrapper.Current;
            // When isShow is false, the element is hidden in a transaction named "Zentanor". Any
            // failure is rolled back and swallowed, so the caller is not told.
            if(!isShow)
            {
                Transaction transction = new Transaction(wrapper.Doc, "Zentanor");
                transction.Start();
                try
                {
                    var eleSet = new ElementSet();
                    eleSet.Insert(element);
                    VersionAdapter.HideElementsVer(wrapper.ActiveView, eleSet);
                    transction.Commit();
                }
                catch
                {
                    transction.RollBack();
                }
            }
            else
            {
                // When isShow is true, the call goes to ShowHideElement, which rethrows on
                // failure, unlike the hide branch.
                ShowHideElement(element);
            }
        }

        /// <summary>
        ///  隐藏元素
        /// </summary>
        /// <param name="elementList"></param>
        public static void HideElements(List<Element> elementList)
        {
            // Every list item is inserted without a CanBeHidden check. Any exception, including
            // one from a null list inside the try, is rolled back and swallowed.
            ExternalDataWrapper wrapper = ExternalDataWrapper.Current;
            Transaction transction = new Transaction(wrapper.Doc, "Zentanor");
            transction.Start();
            try
            {
                var es = new ElementSet();
                elementList.ForEach(p => es.Insert(p));
                VersionAdapter.HideElementsVer(wrapper.ActiveView, es);
                transction.Commit();
            }
            catch
            {
                transction.RollBack();
            }
        }
        /// <summary>
        /// 显示元素
        /// </summary>
        /// <param name="elementList"></param>
        public static void ShowElements(List<Element> elementList)
        {
            // This opens no transaction. UIDocument.ShowElements brings the elements into view
            // rather than changing their hidden state.
            ExternalDataWrapper wrapper = ExternalDataWrapper.Current;
            var es = new ElementSet();
            elementList.ForEach(e => es.Insert(e));
            wrapper.UIApp.ActiveUIDocument.ShowElements(es);
        }
        /// <summary>
        /// 显示层
        /// </summary>
        /// <param name="listLevelId"></param>
        public static void ShowLevelElement(List<String> listLevelId)
        {
            ExternalDataWrapper wrapper = ExternalDataWrapper.Current;
            // A null or empty id list returns at once, and nothing is hidden.
            if(listLevelId == null || listLevelId.Count <= 0)
            {
                return;
            }
            ElementSet eset = new ElementSet();
            List<Element> eleList = new List<Element>();
            foreach(var p in listLevelId)
            {
                // Each string goes through the ToInt extension into an ElementId, and the result
                // is cast to Level with as.
                ElementId id = new ElementId(p.ToInt());
                Element ele = wrapper.Doc.GetElement(id);
                Level level = ele as Level;
                // The same level is passed as both arguments of GetElements, and the results are
                // gathered for all requested levels.
                eleList.AddRange(wrapper.Doc.GetElements(level, level));
            }
            if(eleList.Count <= 0)
            {
                return;
            }
            var eles = wrapper.Doc.GetGeomElements();
            if(eles != null && eles.Count > 0)
            {
                // This keeps geometry elements that are absent from eleList (compared with
                // IsEqual) and can be hidden in the active view. For example, if eleList holds
                // walls A and B and the geometry is A, B and C, only C is hidden. The Exists scan
                // costs one pass over eleList per element.
                foreach(var p in eles.Where(p => !eleList.Exists(p1 => p1.IsEqual(p)) && p.CanBeHidden(wrapper.Doc.ActiveView)))
                {
                    eset.Insert(p);
                }
            }
            if(eset.Size <= 0)
            {
                return;
            }
            Transaction transction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            transction.Start();
            try
            {
                VersionAdapter.HideElementsVer(wrapper.Doc.ActiveView, eset);
                transction.Commit();
            }
            catch(Exception ex)
            {
                transction.RollBack();
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 显示建筑层
        /// </summary>
        /// <param name="levelComprosims"></param>
        public static void ShowLevelElement(List<LevelComprosim> levelComprosims)
        {
            // A null or empty list does nothing.
            ExternalDataWrapper wrapper = ExternalDataWrapper.Current;
            if(levelComprosims != null && levelComprosims.Count > 0)
            {
                Level basilevel = levelComprosims[0].BasiLevel;
                Level topLevel = levelComprosims[0].TopLevel;
                foreach(var levelcom in levelComprosims)
                {
                    // This scan finds the lowest BasiLevel and the highest TopLevel by Elevation.
                    // For entries with base/top elevations 0/10 and 10/20, the result is base 0
                    // and top 20. On ties, the current pick is kept.
                    basilevel = basilevel.Elevation > levelcom.BasiLevel.Elevation ? levelcom.BasiLevel : basilevel;
                    topLevel = topLevel.Elevation < levelcom.TopLevel.Elevation ? levelcom.TopLevel : topLevel;
                }
                using(Transaction transaction = new Transaction(wrapper.Doc, "hideorshow"))
                {
                    transaction.Start();
                    try
                    {
                        // 创建outline
                        Outline ouline = wrapper.Doc.CreateOutline(basilevel, topLevel, 0, 0);
                        BoundingBoxXYZ boundBox = new BoundingBoxXYZ();
                        boundBox.Max = ouline.MaximumPoint;
                        boundBox.Min = ouline.MinimumPoint;
                        View3D view3D = wrapper.Doc.GetPartThreeDView(boundBox, "", true);
                        view3D.DisplayStyle = DisplayStyle.Wireframe;

                        transaction.Commit();
                        // The view is made active only after Commit, once its creation and
                        // wireframe style are saved.
                        if(view3D != null)
                        {
                            wrapper.UIDoc.ActiveView = view3D;
                        }
                    }
                    catch(Exception ex)
                    {
                        transaction.RollBack();
                        // Errors are rolled back and reported through the Show extension instead
                        // of being rethrown.
                        ex.Show();
                    }
                }
            }
        }
        #endregion
    }
}
