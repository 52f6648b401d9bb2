/*
 * Merges pairs of picked formwork templates until the user cancels a pick. The first pick is
 * judged by a fresh EquipmentCommuteFilter. The filter is then given the first template and its
 * curves, so the second pick is judged against it. The merge runs in its own transaction: the two
 * instances are ordered along the kept one's HandOrientation, the kept one is resized to the
 * summed widths, both lose their beileng, and the second is deleted. Errors roll back and are
 * shown, and picking continues.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 模板合并管理类
    /// </summary>
    public class TemplateCombinManage
    {
        /// <summary>
        /// Source of the UI application used for picking and of the document that every transaction
        /// and deletion works on.
        /// </summary>
        private ExternalDataWrapper wrapper;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_wrapper"></param>
        public TemplateCombinManage(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        /// <summary>
        /// 模板合并
        /// </summary>
        /// <returns></returns>
        public Result TemplateCombin()
        {
            // The loop ends only when either pick returns null, and the method then still reports
            // Succeeded.
            while (true)
            {
                // A new filter each round keeps the element and curves set for the previous pair
                // from constraining the next first pick.
                EquipmentCommuteFilter filter = new EquipmentCommuteFilter(false);
                Element selectOne = wrapper.UIApp.PickElement("请选择需合并的第一块模板：", filter, ObjectType.Element);
                if (selectOne == null) { break; }

                FamilyInstance fiOne = selectOne as FamilyInstance;
                // These must be set before the second pick, because that pick is tested against
                // the first template and its curves.
                filter.m_Element = fiOne;
                filter.m_Curves = BeilengCommon.GetTemplateCurve(fiOne, 10, 0);

                Element selectTwo = wrapper.UIApp.PickElement("请选择需合并的第二块模板：", filter, ObjectType.Element);
                if (selectTwo == null) { break; }

                this.TemplateCombin(fiOne, selectTwo);
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// 模板合并
        /// </summary>
        /// <param name="startFi"></param>
        /// <param name="twoTemplate"></param>
        private void TemplateCombin(FamilyInstance startFi, Element twoTemplate)
        {
            // The transaction is created outside the try so that the catch block can roll it back.
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorTemplateCommute");
            try
            {
                trans.Start();

                FamilyInstance fiTwo = twoTemplate as FamilyInstance;
                XYZ xyzPoint_One = startFi.GetLocationPoint();
                XYZ xyzPoint_Two = fiTwo.GetLocationPoint();
                XYZ temp = xyzPoint_Two.NewZ().Subtract(xyzPoint_One.NewZ()).Normalize();
                // If the direction from the first to the second location point differs from the
                // first template's HandOrientation, the roles swap and the second pick becomes the
                // instance that is kept and resized.
                if (!temp.IsEqual(startFi.HandOrientation))
                {
                    FamilyInstance tempFI = startFi;
                    XYZ tempXYZ = xyzPoint_One;
                    startFi = fiTwo;
                    xyzPoint_One = xyzPoint_Two;
                    fiTwo = tempFI;
                    xyzPoint_Two = tempXYZ;
                }

                // The new width is the sum of both widths and the height stays that of the kept
                // instance; for example, widths 600 and 300 give 900.
                BeilengCommon.SetTemplateSymbol(startFi, BeilengCommon.GetTemplateWidth(startFi) + BeilengCommon.GetTemplateWidth(fiTwo), BeilengCommon.GetTemplateHeight(startFi));
                BeilengCommon.DeleteBeileng(wrapper.Doc, startFi.Id);
                BeilengCommon.DeleteBeileng(wrapper.Doc, fiTwo.Id);
                // The second instance is deleted last, after its Id has been used to remove its
                // beileng.
                wrapper.Doc.DeleteVer(fiTwo);

                trans.Commit();
            }
            catch (Exception e)
            {
                // Rolls back only if Start succeeded; the error is shown and the caller's loop
                // goes on to the next pair.
                if (trans.HasStarted()) { trans.RollBack(); }
                e.Show();
            }
        }
    }
}
