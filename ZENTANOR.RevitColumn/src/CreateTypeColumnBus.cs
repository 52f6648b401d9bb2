using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 柱布置: places one column of the type chosen in the CreateTypeColumn form at every point
    /// the user picks (a point, the crossings on a grid or in an area), between the form's levels
    /// and offsets, then turns and shifts it by the insert values. One transaction for each pick.
    /// </summary>
    public class CreateTypeColumnBus
    {
        private readonly ExternalDataWrapper wrapper;
        private readonly CreateTypeColumn form;

        public CreateTypeColumnBus(ExternalDataWrapper wrapper, CreateTypeColumn form)
        {
            this.wrapper = wrapper;
            this.form = form;
        }

        /// <summary>
        /// Cancelled when the pick is cancelled or no column type can be had; Succeeded otherwise,
        /// so that the form's loop asks for the next points.
        /// </summary>
        public Result Create()
        {
            Dictionary<string, object> typeParams;
            string symbolName = form.GetTypeParams(out typeParams);
            // The library's sizes are millimetres; the family type takes them in internal units.
            typeParams = typeParams.ToDictionary(p => p.Key, p => p.Value is double ? (object)((double)p.Value).ConvertToAPI() : p.Value);
            BuiltInCategory category = form.IsStruct ? BuiltInCategory.OST_StructuralColumns : BuiltInCategory.OST_Columns;
            StructuralType structuralType = form.IsStruct ? StructuralType.Column : StructuralType.NonStructural;
            Level baseLevel = form.BaseLevel;
            Level topLevel = form.TopLevelT;
            if (baseLevel == null || topLevel == null)
            {
                MessageShow.Show("请设置柱的底部与顶部标高！");
                return Result.Cancelled;
            }

            XPointInfoArray points = new CreateStyleUnitls(wrapper).PickPoints(form.CreateType);
            if (points == null)
            {
                return Result.Cancelled;
            }

            using (Transaction trans = new Transaction(wrapper.Doc, "CreateColumns"))
            {
                trans.Start();
                try
                {
                    FamilySymbol symbol = wrapper.Doc.GetFamilySymbol(form.RfaFile, category, symbolName, typeParams);
                    if (symbol == null)
                    {
                        trans.RollBack();
                        MessageShow.Show("未能载入柱族：" + form.RfaFile);
                        return Result.Cancelled;
                    }
                    foreach (XPointInfo info in points.NoRepeatXPointInfos)
                    {
                        XYZ point = info.Point.NewZ(baseLevel.Elevation);
                        FamilyInstance column = wrapper.DocCreater.NewFamilyInstance(point, symbol, baseLevel, structuralType);
                        column.SetBaseLevel(baseLevel);
                        column.SetTopLevel(topLevel);
                        column.SetBaseOffset(form.BaseOffset.ConvertToAPI());
                        column.SetTopOffset(form.TopOffset.ConvertToAPI());
                        if (form.IsConcrete)
                        {
                            column.SetConcreteGrade(form.ConcreteText);
                        }
                        column.SetGridMove(form.GridMove);
                        if (form.AValue != 0)
                        {
                            wrapper.Doc.RotateElement(column, point, form.AValue.ToRadian());
                        }
                        if (form.XValue != 0 || form.YValue != 0)
                        {
                            wrapper.Doc.MoveElement(column.Id, new XYZ(form.XValue, form.YValue, 0).ConvertToAPI());
                        }
                        ZentanorBeam.SetBeamXData(column, BeamTypeEnum.KZZ);
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    if (trans.HasStarted())
                    {
                        trans.RollBack();
                    }
                    ex.Show();
                    return Result.Cancelled;
                }
            }
            return Result.Succeeded;
        }
    }
}
