/*
 * Draws the grids of chosen floor plans into 3D as model curves at each plan's level elevation. It
 * labels each grid with a text note in every 3D view. The user picks plan views, and only the
 * first view of each level is kept. Created curves and notes are tagged with Signal "3DGrid" so
 * ThreeDViewGridHide can find and delete them. The curves are then hidden in all plan views, and
 * notes made in other 3D views are hidden in {三维}; all changes share one transaction.
 */
#region usings
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
#endregion
namespace ZENTANOR.RevitGrid.Manages
{
    /// <summary>
    /// Description of ThreeDViewGrid.
    /// </summary>
    public class ThreeDViewGrid
    {
        /// <summary>
        /// Kept across Execute calls on the same instance; a level already listed is not added
        /// again.
        /// </summary>
        List<Autodesk.Revit.DB.View> viewList = new List<Autodesk.Revit.DB.View>();
        public Result Execute(ExternalDataWrapper wrapper)
        {
            var form = new ViewSelect(wrapper.Doc, ViewSelect.ShowViewEnum.FloorViewPlan, true);
            if (form.ShowDialog() == DialogResult.OK)
            {
                foreach (var item in form.SelectViews)
                {
                    // Keeps one view per GenLevel, so two plans of one level yield a single set of
                    // curves and notes.
                    if (viewList.All(m => m.GenLevel.Id != item.GenLevel.Id))
                    {
                        viewList.Add(item);
                    }
                }
            }

            var eleList = new List<ModelCurve>();

            // Every 3D view gets its own label for each grid.
            var view3d = wrapper.Doc.FilterElements<View3D>();
            Transaction tran = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            tran.Start();
            // 2.0 is converted by ConvertToAPI before use as the note size.
            double txtsize = 2.0.ConvertToAPI();
            List<TextNote> textlist = new List<TextNote>();
            foreach (var itemView in viewList)
            {
                List<Grid> gridList = wrapper.Doc.GetGrids(itemView, false);
                Level lv = itemView.GenLevel;
                foreach (Grid g in gridList)
                {
                    XYZ start = new XYZ();
                    // The label anchor is a line's origin or an arc's end point, raised by the
                    // level elevation; elevation 10 adds 10 to Z.
                    if (g.Curve.IsLine())
                    {
                        start = g.Curve.GetLine().Origin.AddZ(lv.Elevation);
                    }
                    else
                    {
                        start = g.Curve.GetArc().EndPoint().AddZ(lv.Elevation);
                    }

                    foreach (var itemCurve in view3d)
                    {
                        var te = wrapper.DocCreater.NewTextNote(itemCurve, start, new XYZ(1, 0, 0), new XYZ(0, 0, 1), txtsize, TextAlignFlags.TEF_ALIGN_TOP, g.Name);
                        if (te != null)
                        {
                            te.SetElementData(DataEnum.Signal, "3DGrid");
                        }
                        // Notes placed in views other than {三维} are gathered here and hidden in
                        // that view below.
                        if (itemCurve.Name != "{三维}")
                        {
                            textlist.Add(te);
                        }
                    }

                    // The grid curve is moved to the level elevation first, so each level's copy
                    // sits at its own height.
                    var curve = g.Curve.NewZ(lv.Elevation);
                    var modelcurve = curve.NewModelCurve();
                    if (modelcurve != null)
                    {
                        modelcurve.SetElementData(DataEnum.Signal, "3DGrid");
                        eleList.Add(modelcurve);
                    }


                }
            }
            // The new curves are hidden in every plan view so they show only in 3D.
            if (eleList.Count > 0)
            {
                List<ViewPlan> viewplanlist = wrapper.Doc.GetViewPlan();
                foreach (var item in viewplanlist)
                {
                    item.HideElements(eleList.Select(m => m.Id).ToList());
                }
            }

            if (textlist.Count > 0)
            {
                var textlistID = textlist.Select(m => m.Id).ToList();
                var thre = view3d.Where(m => m.Name == "{三维}").FirstOrDefault();
                if (thre != null)
                {
                    thre.HideElements(textlistID);
                }

            }
            tran.Commit();
            return Result.Succeeded;
        }
    }
}
