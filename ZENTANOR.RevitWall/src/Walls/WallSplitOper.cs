/*
 * Splits walls by neighbouring elements whose category names are in addItemName, using the split
 * types the user chooses. GetBreakTypes gathers those neighbours for SelectSplitTypeForm, and
 * WallSplit gives the segments for each wall. Each segment is rebuilt from an offset copy of the
 * wall, trimmed, and moved back after the original is deleted. All walls share one transaction
 * that rolls back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitWall.Walls
{
    public class WallSplitOper
    {
        protected ExternalDataWrapper wrapper;

        /// <summary>
        /// Compared against Category.Name, so an element counts only if its category name matches
        /// an entry exactly.
        /// </summary>
        private string[] addItemName = new string[] { "柱", "墙", "结构柱", "结构墙" };
        public WallSplitOper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        public Result SplitWall(List<Element> listElement)
        {
            Transaction trans = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            trans.Start();
            try
            {
                XYZ vect1 = new XYZ(1000, 1000, 0);
                List<Element> listEle = new List<Element>();
                // The form is built on every call but shown only for a single wall; for several
                // walls it stays hidden and AllSplitTypes is used.
                SelectSplitTypeForm setup =  new SelectSplitTypeForm(GetBreakTypes(listElement));
                if (listElement.Count == 1)
                {
                    // Closing without OK, or with no type chosen, rolls back the still-empty
                    // transaction and returns Cancelled.
                    if (setup.ShowDialog() != System.Windows.Forms.DialogResult.OK|| setup.SplitTypes.Count == 0)
                    {
                        trans.RollBack();
                        return Result.Cancelled;
                    }
                }
                
                foreach(Element ele in listElement)
                {
                    // listEle is reused so that WallSplit always receives exactly one wall.
                    listEle.Clear();
                    listEle.Add(ele);
                    ElementSplit split = null;
                    if (listElement.Count == 1)
                    {
                        //单独拆墙
                        split = new WallSplit(listEle,setup.SplitTypes);
                    }
                    else
                    {
                        //批量拆墙
                        split = new WallSplit(listEle,setup.AllSplitTypes);
                    }
                    

                    List<ElementId> listEleId = new List<ElementId>();
                    foreach(ElementSplitData splitData in split.SplitData)
                    {
                        foreach(Curve curve in splitData.Curves)
                        {
                            // Unlike the column split, every segment gets a copy, with no minimum
                            // length and no alignment.
                            List<ElementId> listCopyIDs = new List<ElementId>();
                            var ele2 = splitData.Element.CopyWithSub(vect1,out listCopyIDs);

                            if(ele2 != null)
                            {
                                Curve subCurve = curve.GetTransformedEx(vect1.GetTransform());

                                List<ElementId> elemIds = ele2.SubElementDelete(subCurve); elemIds.ForEach(p => listCopyIDs.Remove(p));
                                listEleId.AddRange(listCopyIDs);
                                var locateCurve = ele2.Location as LocationCurve;
                                locateCurve.Curve = subCurve;
                            }
                        }
                        splitData.Element.Delete();
                        if(listEleId.Count > 0)ElementTransformUtils.MoveElements(wrapper.Doc, listEleId, -vect1);
                    }
                    // Regenerating after each wall lets the next wall's split see the model as
                    // already changed by the previous one.
                    wrapper.Doc.Regenerate();
                }
                trans.Commit();
            }catch(Exception ex)
            {
                MessageShow.Show(ex);
                trans.RollBack();
                return Result.Failed;
            }
            return Result.Succeeded;
        }

        private List<Element> GetBreakTypes(List<Element> elemSplit)
        {
            List<Element> listElem = new List<Element>();
            Element elementTemp; double tolerance = 100;
            BoundingBoxXYZ bBox;

            // The base value 100 is passed through ConvertToAPI before it shrinks the boxes.
            tolerance = tolerance.ConvertToAPI();
            
            foreach(Element item in elemSplit)
            {
                bBox = item.get_BoundingBox(null);

                #region 扩张构件
                if (bBox == null) continue;
                // The box is narrowed by the tolerance at top and bottom, e.g. with tolerance t a
                // box spanning Z 0 to 10 is searched from t to 10 - t.
                bBox.Max = bBox.Max.AddZ(-tolerance);
                bBox.Min = bBox.Min.AddZ(tolerance);

                List<Element> elements = item.Document.GetElements(bBox);
                elements.RemoveAll(m=>m.Id == item.Id);
                // Elements without a category are removed before the name test reads
                // Category.Name.
                elements.RemoveAll(m=>m.Category == null);
                elements.RemoveAll(m=>!addItemName.Contains(m.Category.Name));
                #endregion
                listElem.AddRange(elements);
            }

            // The lists found for all walls are merged and passed through Distinct before they
            // reach the form.
            return listElem.Distinct().ToList() ;
        }
    }
}
