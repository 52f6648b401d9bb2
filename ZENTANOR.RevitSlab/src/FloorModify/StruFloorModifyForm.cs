/*
 * Shows a slab's current type, level, level offset and structural thickness taken from a
 * FloorModifyOper, and hands the edited values back through read-only properties. OnLoad fills the
 * controls from the operation object, and the caller then reads OffSet, Thickness, LevelIndex and
 * FloorType.
 */
using Autodesk.Revit.DB;
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSlab.FloorModify
{
  public partial class StruFloorModifyForm : ZENTANOR.RevitBaseDll.WinForms.ModelessForm
  {
    FloorModifyOper oper;

    public StruFloorModifyForm(FloorModifyOper oper)
    {
      InitializeComponent();

      AutoConfigForm();

      this.oper = oper;
    }

    /// <summary>
    /// 标高偏移
    /// </summary>
    public double OffSet
    {
      get { return this.cboLevel.Text.ToDouble(); }
    }

    /// <summary>
    /// 楼板厚度
    /// </summary>
    public double Thickness
    {
      get
      {
        return txtThickness.Text.ToDouble();
      }
    }

    /// <summary>
    /// 标高
    /// </summary>
    public int LevelIndex
    {
      get { return this.cboFloorLevel.SelectedIndex; }
    }

    public string FloorType
    {
      // Builds the type name from the parsed thickness, so a thickness text of 200 gives "楼板-200".
      get { return "楼板-" + Thickness.ToString(); }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      BindData();
    }

    private void BindData()
    {
      this.LoadLevel(cboFloorLevel);
      // The type is shown for information only, so the combo is disabled.
      this.cboStyle.Enabled = false;
      this.cboStyle.Text = this.oper.floorType.Name;
      // Thickness and offset are held in API units and converted for display; Thickness and OffSet
      // parse these converted texts back.
      this.txtThickness.Text = this.oper.floorThickness.ConvertFromAPI().ToString();
      this.cboLevel.Text = this.oper.OffSet.ConvertFromAPI().ToString();
      // The slab's level is chosen among the items LoadLevel added, so LoadLevel has to run first.
      this.cboFloorLevel.SelectItemBykey(this.oper.level.Id.IntegerValue.ToString());
    }

    protected override void OnClosed(EventArgs e)
    {
      base.OnClosed(e);
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // OK sets DialogResult before closing, while Cancel only closes, so the caller can tell the
      // two apart.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void txtThikness_MouseLeave(object sender, EventArgs e)
    {

    }
  }
}
