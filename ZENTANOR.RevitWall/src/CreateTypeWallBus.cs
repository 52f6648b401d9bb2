using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitWall
{
    /// <summary>
    /// 按 CreateTypeWall 的参数布墙：按所选方式取线（单段、轴线、区域、直线、连续直线、圆弧），
    /// 每条线一道所选类型的墙，放在底部标高上，到顶部标高（无顶部标高时按墙高）。
    /// 沿轴线布置时墙的外边线或内边线可对齐于线，中心线布置可再偏移；单段可给定墙长。
    /// </summary>
    public class CreateTypeWallBus
    {
        private ExternalDataWrapper wrapper;
        private CreateTypeWall form;

        public CreateTypeWallBus(ExternalDataWrapper wrapper, CreateTypeWall form)
        {
            this.wrapper = wrapper;
            this.form = form;
        }

        /// <summary>
        /// A cancelled pick ends the run with Cancelled; an error is shown and the walls of this
        /// run are rolled back.
        /// </summary>
        public Result Create()
        {
            Level level = form.BaseLevel as Level;
            if (level == null)
            {
                MessageShow.Show("没有底部标高。");
                return Result.Cancelled;
            }
            // The single grid segment (单段) is the creator's single line way (Lines).
            CreateStyles style = form.CreateType == CreateStyles.UseLine ? CreateStyles.Lines : form.CreateType;
            List<Curve> curves = new ElementCreateStyle(wrapper, level.Elevation).GetCreateCurve(style);
            if (curves == null || curves.Count == 0)
            {
                return Result.Cancelled;
            }
            // The wall type is made or fetched in its own transaction before the walls are placed.
            WallType wallType = form.CurWallType as WallType;
            if (wallType == null)
            {
                return Result.Cancelled;
            }
            Level topLevel = form.TopLevelT as Level;
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCreateWall");
            trans.Start();
            try
            {
                foreach (Curve picked in curves)
                {
                    Curve curve = Place(picked, wallType.Width);
                    Wall wall = wrapper.Doc.CreateWallVer(curve, wallType, level, form.WallHigh.ConvertToAPI(), form.BaseOffset.ConvertToAPI(), false, form.IsStructural);
                    if (topLevel != null)
                    {
                        wall.SetTopLevel(topLevel);
                        wall.SetTopOffset(form.TopOffset.ConvertToAPI());
                    }
                    if (form.IsConcrete)
                    {
                        wall.SetConcreteGrade(form.ConcreteText);
                    }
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

        /// <summary>
        /// The wall's location line for a picked line: shortened to the given length, and moved so
        /// that the chosen face lies on the picked line (the exterior is to the right of the line),
        /// or, on the centre line, by the offset.
        /// </summary>
        private Curve Place(Curve curve, double width)
        {
            Line line = curve as Line;
            if (line == null)
            {
                return curve;
            }
            if (form.WallLength > 0 && form.WallLength.ConvertToAPI() < line.Length)
            {
                line = Line.CreateBound(line.GetEndPoint(0), line.GetEndPoint(0) + line.Direction * form.WallLength.ConvertToAPI());
            }
            XYZ right = line.Direction.CrossProduct(XYZ.BasisZ).Normalize();
            double shift;
            switch (form.PlaceOption)
            {
                case SideTypes.Exterior:
                    shift = -width / 2;
                    break;
                case SideTypes.Interior:
                    shift = width / 2;
                    break;
                default:
                    shift = form.Offset.ConvertToAPI();
                    break;
            }
            return line.OffsetVector(right * shift);
        }
    }
}
