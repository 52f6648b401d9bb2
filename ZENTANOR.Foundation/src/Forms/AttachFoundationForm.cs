/*
 * Moves the bases of structural walls and structural columns up or down so they sit on the top of
 * a foundation the user picks. Once the form has loaded it hands Excute to ExecuteCommand. Excute
 * runs everything in one transaction named after the form title. It first takes the foundation,
 * then builds a selection filter from the two check boxes and collects the targets through the
 * selection control. Each target's base offset is then shifted by the gap between its base and the
 * top of the foundation's bounding box.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.UserControls;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.Foundation.Forms;

namespace ZENTANOR.Foundation.Forms
{
    public partial class AttachFoundation : ModelessForm
    {
        public AttachFoundation()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // Saved form data is restored before Excute is handed over, and Excute reads the check
            // boxes only when it runs.
            LoadFormData();
            ExecuteCommand(this.Excute);
        }
        public Result Excute()
        {
            using (var trans = new Transaction(wrapper.Doc, this.Text))
            {
                try
                {
                    trans.Start();
                    var foundition = wrapper.UIApp.PickElement("请选择基础。。。",new FoundationSelectionFilter(),ObjectType.Element);
                    if (foundition == null) return Result.Cancelled;
                    
                    // The filter kind starts at AllType.Null and gains 0x4 for walls and 0x2 for
                    // columns, so with both boxes checked it is Null plus 6, and with neither
                    // checked it stays Null.
                    var commponenttype = (int) StWallOrStColumnSelectionFilter.AllType.Null;
                    var foundBox = foundition.get_BoundingBox(wrapper.ActiveView);
                    if (ckWall.Checked)
                    {
                        commponenttype = commponenttype + 0x4;
                    }
                    if (ckStColumn.Checked)
                    {
                        commponenttype = commponenttype + 0x2;
                    }
                    ISelectionFilter filter = new StWallOrStColumnSelectionFilter((StWallOrStColumnSelectionFilter.AllType) commponenttype);

                    List<Element>  selects=this.selectControl1.GetSelects(this.wrapper.UIApp, filter, "请选择墙或者结构柱");

                    // A null or empty selection ends the command as cancelled.
                    if (selects == null || selects.Count < 1) return  Result.Cancelled;
                    foreach (var e in selects)
                    {
                        if (e is Wall)
                        {
                            var wall = e as Wall;
                            XYZ wallLoc = (wall.Location.GetLine()).get_EndPoint(0);
                            // The shift is the foundation top minus the Z of the wall's
                            // location-line start. For example, a start at 0.0 and a top at 1.5
                            // give +1.5, which is added to the current base offset.
                            double heightMove = -(wallLoc.Z - foundBox.Max.Z);
                            
                            double heightLoc = wall.GetParameterDouble(BuiltInParameter.WALL_BASE_OFFSET);
                            wall.SetParameter(BuiltInParameter.WALL_BASE_OFFSET,heightMove+heightLoc);
                        }
                        else
                        {
                            // Anything that is not a Wall takes the lowest Z of its bounding box
                            // in the active view as its base, and the same shift is added to its
                            // family base-level offset.
                            XYZ wallLoc = e.get_BoundingBox(wrapper.ActiveView).Min;
                            double heightMove = -(wallLoc.Z - foundBox.Max.Z);
                            double heightLoc = e.GetParameterDouble(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                            e.SetParameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, heightMove + heightLoc);
                        }
                    }
                    
                    trans.Commit();
                }
                catch
                {
                    trans.RollBack();
                }
            }
            return Result.Succeeded;
        }
    }
}
