/*
 * Modeless dialog that tilts a floor from a picked point on its edge. The floor is either raised
 * by ΔZ or rotated about the edge by an angle, and the angle is converted from degrees to radians,
 * so "30" becomes about 0.5236. On load the form shows the controls for the checked option and
 * immediately runs Execute through ExecuteCommand. Execute picks a point reference on a floor and
 * enables its slab shape editor. It then applies SetSlope in one transaction, and a value of zero
 * resets the slab shape instead. Exceptions roll back the transaction and are shown to the user.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.RevitSlab.FloorModify
{
    /// <summary>
    /// 板倾斜
    /// </summary>
    public partial class FloorSlopeForm : ModelessForm
    {
        /// <summary>
        /// ΔZ偏移
        /// </summary>
        public double Dz { get { return cboDz.Text.ToDouble(); } }
        /// <summary>
        /// 板倾斜角
        /// </summary>
        public double Angle { get { return cboAngle.Text.ToDouble()*Math.PI/180; } }
        public FloorSlopeForm()
        {
            InitializeComponent();
            AutoConfigForm();
            
        }
        protected override void OnLoad(EventArgs e)
        {
            if (wrapper != null)
            {
                wrapper.OwnerFormClosed = false;
            }
            base.OnLoad(e);
            LoadFormData();
            // Called with nulls so that only the ΔZ controls, the default option, are visible
            // before the first pick.
            chkUseDz_CheckedChanged(null, null);
            ExecuteCommand(() =>
            {
                return Execute();
            });            
        }
        public Result Execute()
        {
            using (Transaction ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString()))
            {
                try
                {
                    ts.Start();
                    Reference reffloor = wrapper.UIApp.PickPointReference("请选择板边...", SelectionFilters.Floor);
                    // Cancelling the pick returns Cancelled. The using block disposes the
                    // transaction that was started.
                    if (reffloor == null) return Result.Cancelled;
                    Floor floor = wrapper.Doc.GetElement(reffloor) as Floor;
                    var editor = floor.SlabShapeEditor;
                    editor.Enable();                    
                    wrapper.Doc.Regenerate();
                    // Dz is converted to API units, while Angle is already in radians. A zero in
                    // either mode leads to a reset.
                    var value = chkUseDz.Checked ? DoubleExtend.ConvertToAPI(Dz) : Angle;
                    if (value.IsEqual(0))
                    {
                        editor.ResetSlabShape();
                        wrapper.Doc.Regenerate();
                    }
                    else if (chkUseDz.Checked)
                    {
                        editor.SetSlope(reffloor.GlobalPoint, value);
                    }
                    else if (chkUseAngle.Checked)
                    {
                        // The argument order differs from the ΔZ call above and selects the
                        // rotation form of SetSlope.
                        editor.SetSlope(value, reffloor.GlobalPoint);                       
                    }                  
                    ts.Commit();
                    return Result.Succeeded;
                }
                catch (Exception ex)
                {
                    ts.RollBack();
                    ex.Show();
                }
            }
            return Result.Succeeded;
        }
        private void chkUseDz_CheckedChanged(object sender, EventArgs e)
        {
            labelAngle.Visible = chkUseAngle.Checked;
            cboAngle.Visible = chkUseAngle.Checked;
            labelDz.Visible = chkUseDz.Checked;
            cboDz.Visible =  chkUseDz.Checked;
        }        

        private void cboAngle_TextChanged(object sender, EventArgs e)
        {
            double value = cboAngle.Text.ToDouble();
            // Rejects 0 and any magnitude of 85 or more, resetting the text to "15". For example,
            // typing "90" shows the message and restores "15".
            if (value.IsEqual(0) == true || Math.Abs(value) >= 85)
            {
                "角度范围为[-85,85]且不为0".Show();
                cboAngle.Text = "15";
                return;
            }
        }
    }
}
