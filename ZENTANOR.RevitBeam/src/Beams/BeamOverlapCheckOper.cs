/*
 * Finds overlapping elements of one Revit category and, when there are any, switches to a 3D view
 * and opens a dialog over them. The dialog gets this object, so a picked element can be passed
 * back to ChangeElementColor. That method wraps ChangeColor in a transaction, and ChangeColor adds
 * the element to the active selection, shows it and returns its name.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.Beams
{
    public class BeamOverlapCheckOper
    {
        private ExternalDataWrapper wrapper;

        /// <summary>
        /// Filled by Execute before the dialog opens. An empty outer list means no overlapping
        /// groups were found.
        /// </summary>
        public List<List<Element>> elementList = new List<List<Element>>();

        public BeamOverlapCheckOper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        public Result Execute(BuiltInCategory category)
        {
            string objectName = string.Empty;
            // Any category other than the two column kinds and structural framing leaves
            // objectName empty, so the message gets no element label.
            switch (category)
            {
                case BuiltInCategory.OST_Columns:
                case BuiltInCategory.OST_StructuralColumns:
                    {
                        objectName = "柱";
                        break;
                    }
                case BuiltInCategory.OST_StructuralFraming:
                    {
                        objectName = "梁";
                        break;
                    }
            }
            elementList = wrapper.Doc.GetOverlapElements(category);
            
            if (elementList.Count == 0)
            {
                MessageShow.Show("项目中无重叠" + objectName);
            }
            else
            {
                ViewExtend.Set3DView(wrapper.Doc);
                BeamOverlapCheckForm form = new BeamOverlapCheckForm(this, category);
                form.ShowDialog();
            }
            return Result.Succeeded;
        }

        public Result ChangeElementColor(Element element, out string name)
        {
            name = string.Empty;
            // A null element returns Cancelled without starting a transaction.
            if (element != null)
            {
                Transaction trans = new Transaction(wrapper.Doc, "ChangeColor");
                trans.Start();
                try
                {
                    this.ChangeColor(element, out name);
                    trans.Commit();
                }
                catch
                {
                    // Any exception from ChangeColor rolls the transaction back and reports
                    // Cancelled instead of Succeeded.
                    trans.RollBack();
                    return Result.Cancelled;
                }
            }
            else
            {
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }

        public void ChangeColor(Element element, out string name)
        {
            name = string.Empty;
            var instance = element as FamilyInstance;
            name = instance.Name;
            wrapper.UIApp.ActiveUIDocument.Selection.Elements.Add(instance);
            wrapper.UIApp.ActiveUIDocument.ShowElements(instance);
        }
    }
}
