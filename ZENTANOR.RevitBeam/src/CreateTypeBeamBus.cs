using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam
{
    /// <summary>
    /// 按 CreateTypeBeam 的参数布置一根梁：点取起点和终点，梁放在所选标高上。
    /// </summary>
    public class CreateTypeBeamBus
    {
        private ExternalDataWrapper wrapper;
        private CreateTypeBeam form;

        public CreateTypeBeamBus(ExternalDataWrapper wrapper, CreateTypeBeam form)
        {
            this.wrapper = wrapper;
            this.form = form;
        }

        /// <summary>
        /// Either pick left empty cancels; a missing beam family only shows a message.
        /// </summary>
        public Result Create()
        {
            XYZ start = wrapper.UIApp.PickPointT("请点取梁的起点<结束>:");
            if (start == null) return Result.Cancelled;
            XYZ end = wrapper.UIApp.PickPointT("请点取梁的终点<结束>:");
            if (end == null) return Result.Cancelled;

            Level level = form.BaseLevel;
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCreateBeam");
            trans.Start();
            try
            {
                FamilySymbol symbol = form.GetBeamSymbol(wrapper.Doc);
                if (symbol == null)
                {
                    trans.RollBack();
                    MessageShow.Show("没有找到梁族。");
                    return Result.Succeeded;
                }
                // The picked points are put on the level's elevation.
                Line line = PubMethodR.CreateBound(start.NewZ(level.Elevation), end.NewZ(level.Elevation));
                FamilyInstance beam = wrapper.DocCreater.NewFamilyInstance(line, symbol, level, StructuralType.Beam);
                if (form.IsConcrete)
                {
                    beam.SetConcreteGrade(form.ConcreteText);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.RollBack();
                MessageShow.Show(ex);
            }
            return Result.Succeeded;
        }
    }
}
