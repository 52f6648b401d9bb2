/*
 * Runs an element-management command driven by the form's choices. The parameterless Execute picks
 * elements through the wrapper's UI application, either by a single click or by a window, and
 * passes them with the form's Item, Range and Type settings to the worker overload. The worker
 * widens the picked elements to every document element that shares their element type, family or
 * category. It then deletes those elements, hides them, or hides everything else (isolation). All
 * changes happen inside one transaction, which is opened only when there is something to change.
 */
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary> 构件管理操作类。 </summary>
    public class ElementManage
    {
        /// <summary>
        /// The wrapper supplies the UI application, the document and the active view; the form
        /// supplies the selection mode and the three work options.
        /// </summary>
        private ExternalDataWrapper wrapper = null;
        private ElementManageForm form = null;

        /// <summary> 构造函数。 </summary>
        public ElementManage(ExternalDataWrapper _wrapper, ElementManageForm _form)
        {
            wrapper = _wrapper;
            form = _form;
        }

        /// <summary> 执行方法。 </summary>
        public Result Execute()
        {
            List<Element> listEle = null;
            // If form.Select is neither Pick nor Window, listEle stays null and the method returns
            // Failed.
            switch (form.Select)
            {
                case SelectType.Pick:
                    Element element = wrapper.UIApp.PickElement("光标点选对象元素。", null, ObjectType.Element);
                    if (element != null)
                    {
                        listEle = new List<Element>();
                        listEle.Add(element);
                    }
                    break;
                case SelectType.Window:
                    listEle = wrapper.UIApp.WindowSelectElement("光标框选对象元素", null);
                    break;
            }
            // A non-null list goes to the worker and counts as success, even when the window
            // selection found nothing.
            if (listEle != null)
            {
                Execute(form.Item, form.Range, form.Type, listEle);
                return Result.Succeeded;
            }
            return Result.Failed;
        }

        /// <summary> 执行方法。 </summary>
        /// <param name="item"> 选择对象类型。 </param>
        /// <param name="range"> 操作范围。 </param>
        /// <param name="type"> 工作类型。 </param>
        /// <param name="listEle"> 操作对象列表。 </param>
        public void Execute(ElementItem item, ElementRange range, WorkType type, List<Element> listEle)
        {
            List<Element> collEle = wrapper.Doc.GetAllElements(false);
            List<Element> listTemp = new List<Element>();
            List<Element> listTempTemp = new List<Element>();
            switch (item)
            {
                case ElementItem.FamilyInstance:
                    // Instances are used exactly as they were picked, with no widening.
                    listTemp.AddRange(listEle);
                    break;
                case ElementItem.ElementType:
                    foreach (Element ele in listEle)
                    {
                        ElementType eleType = ele.GetElementType();
                        if (eleType != null)
                        {
                            // Every document element whose type matches the picked element's type
                            // is added.
                            listTempTemp = collEle.FindAll(p => p.GetElementType() != null && p.GetElementType().IsEqual(eleType));
                            listTemp.AddRange(listTempTemp);
                        }
                    }
                    // When no type matches are found, the search falls through to the family test
                    // and then to the category test. For example, a pick whose GetElementType and
                    // GetFamily both return null ends up being matched by its category.
                    if (listTemp.Count != 0) break;
                    goto case ElementItem.Family;
                case ElementItem.Family:
                    foreach (Element ele in listEle)
                    {
                        Family eleFamily = ele.GetFamily();
                        if (eleFamily != null)
                        {
                            listTempTemp = collEle.FindAll(p => p.GetFamily() != null && p.GetFamily().IsEqual(eleFamily));
                            listTemp.AddRange(listTempTemp);
                        }
                    }
                    if (listTemp.Count != 0) break;
                    goto case ElementItem.Category;
                case ElementItem.Category:
                    foreach (Element ele in listEle)
                    {
                        Category cat = ele.Category;
                        if (cat != null)
                        {
                            listTempTemp = collEle.FindAll(p => p.Category != null && p.Category.IsEqual(cat));
                            listTemp.AddRange(listTempTemp);
                        }
                    }
                    break;
            }
            List<Element> listViewEle = null;
            if (range == ElementRange.View)
            {
                // Only the Delete branch uses this list. Isolation and Hide ignore the range
                // setting.
                listViewEle = wrapper.Doc.GetElements(wrapper.ActiveView);//当前视图具有的对象列表
            }

            ElementSet setDel = new ElementSet();
            ElementSet setHide = new ElementSet();
            switch (type)
            {
                case WorkType.Delete:
                    foreach (Element ele in listTemp)
                    {
                        // Short-circuit evaluation ensures that InViewShow is only reached when
                        // listViewEle has been loaded.
                        if (range == ElementRange.View && !InViewShow(ele, listViewEle))
                            continue;
                        setDel.Insert(ele);
                    }
                    break;
                case WorkType.Isolation:
                    // Isolation hides every hideable document element that is not among the
                    // matches.
                    foreach (Element element in collEle)
                    {
                        bool blnExists = listTemp.Exists(p => p.IsEqual(element));
                        if (!blnExists && element.CanBeHidden(wrapper.Doc.ActiveView))
                        {
                            // Any element whose name equals the active view's name is left
                            // visible.
                            if (!element.Name.Equals(wrapper.Doc.ActiveView.Name))
                                setHide.Insert(element);
                        }
                    }
                    break;
                case WorkType.Hide:
                    foreach (Element ele in listTemp)
                    {
                        if (ele.CanBeHidden(wrapper.Doc.ActiveView))
                        {
                            setHide.Insert(ele);
                        }
                    }
                    break;
            }
            if ((setDel.Size + setHide.Size) > 0)
            {
                // The transaction is named with a fresh GUID, so each run gets a distinct name.
                Transaction tran = new Transaction(wrapper.Doc, System.Guid.NewGuid().ToString());
                tran.Start();
                try
                {
                    if (setDel.Size > 0)
                        wrapper.Doc.Deletes(setDel);
                    if (setHide.Size > 0)
                        wrapper.Doc.ActiveView.HideElementsVer(setHide);
                    tran.Commit();
                }
                catch (System.Exception ex)
                {
                    // Rolling back undoes any deletions that were already made. The rethrown
                    // exception carries only the message, so the original exception type and stack
                    // trace are lost.
                    tran.RollBack();
                    throw new System.Exception(ex.Message);
                }
            }
            return;
        }

        /// <summary>
        /// Does a linear search of the view's elements using IsEqual.
        /// </summary>
        private bool InViewShow(Element element, List<Element> listViewEle)
        {
            bool blnExists = false;
            int index = listViewEle.FindIndex(p => p.IsEqual(element));
            if (index > -1)
                blnExists = true;
            return blnExists;
        }
    }
}
