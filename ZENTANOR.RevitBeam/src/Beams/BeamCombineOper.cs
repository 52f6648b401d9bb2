using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam
{
    /// <summary>
    /// 梁合并：框选的梁中，同一类型、同一参照标高、首尾相接地位于同一直线（或圆弧）上的梁合并为一根
    /// </summary>
    public class BeamCombineOper
    {
        protected ExternalDataWrapper wrapper;

        public BeamCombineOper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 作为ElementCombine的条件，判断两根梁是否可以合并
        /// </summary>
        private bool BeamCanCombine(Element elem1, Element elem2)
        {
            FamilyInstance beam1 = elem1 as FamilyInstance;
            FamilyInstance beam2 = elem2 as FamilyInstance;
            if (beam1 == null || beam2 == null || beam1.Symbol.Id != beam2.Symbol.Id)
            {
                return false;
            }
            Level level1 = beam1.GetRefLevel();
            Level level2 = beam2.GetRefLevel();
            return (level1 == null ? null : level1.Id) == (level2 == null ? null : level2.Id);
        }

        /// <summary>
        /// 合并框选的梁
        /// </summary>
        public Result CombineBeam()
        {
            List<Element> elems = wrapper.UIApp.WindowSelectElement("请框选需要合并的梁。", SelectionFilters.Beam);
            if (elems == null) return Result.Cancelled;

            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCombineBeam");
            trans.Start();
            try
            {
                // In each group, Elements[0] is the template of the merged beam; the group's united
                // curve becomes its location.
                ElementCombine combine = new ElementCombine(elems, BeamCanCombine);
                foreach (ElementCombineData item in combine.CombineData)
                {
                    FamilyInstance beam = item.Elements[0] as FamilyInstance;
                    FamilyInstance instance = wrapper.DocCreater.NewFamilyInstance(item.Curve, beam.Symbol, beam.GetRefLevel(), StructuralType.Beam);
                    instance.SetStartOffset(beam.GetStartOffset());
                    instance.SetEndOffset(beam.GetEndOffset());
                    string grade = beam.GetConcreteGrade();
                    if (!string.IsNullOrEmpty(grade))
                    {
                        instance.SetConcreteGrade(grade);
                    }
                    foreach (Element e in item.Elements)
                    {
                        wrapper.Doc.Delete(e.Id);
                    }
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Any error rolls back the whole merge, so no group is left half done.
                MessageShow.Show(ex);
                trans.RollBack();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
