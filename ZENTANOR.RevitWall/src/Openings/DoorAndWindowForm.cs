/*
 * Lets the user pick a door or window family and one of its types, preview it, and set width,
 * height, sill height, a placement mode and a spacing or count, for a creation command that reads
 * these values back. The constructor loads the door or window families of the document. OnLoad
 * fills the family list, with a preview image and type list for each family, and then runs the
 * creation command. Choosing a family refills the type list, and choosing a type copies that
 * type's width and height into the boxes. Changing the placement mode reruns the command. Public
 * getters return the entered sizes, with defaults restored when a field is left blank or not a
 * number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using Result = Autodesk.Revit.UI.Result;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitWall.Openings
{
    public partial class DoorAndWindowForm : ModelessForm
    {
        /// <summary>
        /// Preview image per family, keyed by the family Id as a string; rebuilt by GetDoorInfo.
        /// </summary>
        Dictionary<string, Bitmap> dic = new Dictionary<string, Bitmap>();
        /// <summary>
        /// All symbols of each family, under the same string key as the preview images.
        /// </summary>
        Dictionary<string, List<FamilySymbol>> dicParam = new Dictionary<string, List<FamilySymbol>>();
        /// <summary>
        /// Only one of doors and windows is filled, by the constructor according to type; the other
        /// stays null, and Initial and the creation calls test for null to tell which one is in
        /// use.
        /// </summary>
        List<Family> doors;
        List<Family> windows;
        /// <summary>
        /// When false, OnLoad hides the grid placement option and forces the single centred point
        /// mode.
        /// </summary>
        bool isVisi = true;
        TelementTypes type = TelementTypes.Door;
        public DoorAndWindowForm(bool _isVisi, TelementTypes _type)
        {
            type = _type;
            switch (type)
            {
                case TelementTypes.Door:
                    doors = wrapper.Doc.GetFamilys(BuiltInCategory.OST_Doors);
                    break;
                case TelementTypes.Window:
                    windows = wrapper.Doc.GetFamilys(BuiltInCategory.OST_Windows);
                    break;
            }

            isVisi = _isVisi;
            InitializeComponent();

            AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Initial();

            if (!isVisi)        //不可见时隐藏“等分轴线”，重置为“单点居中”
            {
                rdoGrid.Visible = false;
                rdoPoint.Checked = true;
            }
            else
            {
                rdoGrid.Visible = true;
            }

            LoadFormData();
            // Called directly so the preview and type list match whatever family is selected once
            // LoadFormData has run.
            cboDoor_SelectedIndexChanged(cboDoor, e);
            ExecuteCommand(() =>
            {
                DoorAndWindowManage doorWin = new DoorAndWindowManage(wrapper);
                // Doors take priority; windows are used only when no door list was loaded.
                var lList = doors == null ? windows : doors;
                var value = doorWin.CreateDoorOrWindow(lList, type, this);
                // A false result from the manager is reported as Cancelled rather than Succeeded.
                if (!value)
                {
                    return Result.Cancelled;
                }

                return Result.Succeeded;
            });
        }

        /// <summary>
        /// Runs the same creation as the command started in OnLoad, returning Cancelled when the
        /// manager reports false.
        /// </summary>
        public Result Execute()
        {
            DoorAndWindowManage doorWin = new DoorAndWindowManage(wrapper);
            var lList = doors == null ? windows : doors;
            var value = doorWin.CreateDoorOrWindow(lList, type, this);
            if (!value)
            {
                return Result.Cancelled;
            }

            return Result.Succeeded;
        }

        private void Initial()
        {
            // Display and value members are set before DataSource so the combo binds to the
            // table's Name and Id columns.
            cboDoor.DisplayMember = "Name";
            cboDoor.ValueMember = "Id";

            if (doors != null)
            {
                cboDoor.DataSource = GetDoorInfo(doors);
                this.lblStyleName.Text = "门样式";
                this.lblHeight.Text = "门槛高度";
                this.Text = "门参数设置";
            }
            if (windows != null)
            {
                cboDoor.DataSource = GetDoorInfo(windows);
                this.lblStyleName.Text = "窗样式";
                this.lblHeight.Text = "窗台高度";
                this.Text = "窗参数设置";
            }
            // Close is called when neither list was loaded, but the rest of the method still runs.
            if (windows == null && doors == null)
            {
                this.Close();
            }
            if (cboDoor.Items.Count > 0)
                cboDoor.SelectedIndex = 0;
            // Preset sill heights; the text can still be typed freely, and GetSillHeight parses
            // the text rather than the chosen item.
            int[] sillHeights = { -100, -50, 0, 50, 100, 150, 200, 300, 500, 600, 800, 1000 };
            cboHeight.DataSource = sillHeights;
            cboHeight.Text = "0";
        }

        /// <summary>
        /// 获取门窗族信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private DataTable GetDoorInfo(List<Family> list)
        {
            // Both dictionaries are cleared first, so Add below cannot meet a key left from an
            // earlier call.
            dic.Clear();
            dicParam.Clear();
            DataTable dt = new DataTable();
            DataColumn dc = new DataColumn("Id", typeof(string));
            dt.Columns.Add(dc);
            dc = new DataColumn("Name", typeof(string));
            dt.Columns.Add(dc);

            foreach (var item in list)
            {
                var symbolList = item.Symbols.ToList<FamilySymbol>();
                // The first symbol supplies the preview, so each family needs at least one symbol;
                // the image is sized to the picture box.
                Bitmap bmp = symbolList[0].GetPreviewImage(picImage.Size);
                dic.Add(item.Id.ToString(), bmp);
                dicParam.Add(item.Id.ToString(), symbolList);
                DataRow dr = dt.NewRow();
                dr["Id"] = item.Id.ToString();
                dr["Name"] = item.Name;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        private void cboDoor_SelectedIndexChanged(object sender, EventArgs e)
        {
            var combox = sender as ComboBox;
            // SelectedValue may be absent or not yet in the dictionaries while binding, so the
            // preview and type list change only for a known family Id.
            if (combox != null && combox.SelectedValue != null && dic.ContainsKey(combox.SelectedValue.ToString()))
            {
                picImage.Image = dic[combox.SelectedValue.ToString()];
                var symbolList = dicParam[combox.SelectedValue.ToString()];
                SetFamilySymbol(symbolList);
            }
        }

        //获取类型参数
        private void SetFamilySymbol(List<FamilySymbol> symbolList)
        {
            // A null or empty list leaves the current type list as it is.
            if (symbolList != null && symbolList.Count > 0)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add(new DataColumn("Id"));
                dt.Columns.Add(new DataColumn("Name"));
                foreach (var family in symbolList)
                {
                    var dr = dt.NewRow();
                    dr["Id"] = family.Id;
                    dr["Name"] = family.Name;
                    dt.Rows.Add(dr);
                }
                cboType.DataSource = dt;
                cboType.DisplayMember = "Name";
                cboType.ValueMember = "Id";
            }
        }

        //设置相关控件值
        private void cboHeight_KeyPress(object sender, KeyPressEventArgs e)
        {
            CheckText(sender, e.KeyChar);
        }

        private void cboHeight_Leave(object sender, EventArgs e)
        {
            double di = 0;
            // Each field that is empty or not a number gets a default: sill 0, spacing 500, width
            // 700, height 2000. This handler also runs when the spacing box or the form loses
            // focus or the mouse leaves the form.
            if (string.IsNullOrEmpty(cboHeight.Text) || !double.TryParse(cboHeight.Text, out di))
            {
                cboHeight.Text = "0";
            }
            if (string.IsNullOrEmpty(cboLength.Text) || !double.TryParse(cboLength.Text, out di))
            {
                cboLength.Text = "500";
            }
            if (string.IsNullOrEmpty(txtWidth.Text) || !double.TryParse(txtWidth.Text, out di))
            {
                txtWidth.Text = "700";
            }
            if (string.IsNullOrEmpty(txtHeight.Text) || !double.TryParse(txtHeight.Text, out di))
            {
                txtHeight.Text = "2000";
            }
        }

        //是否显示间距
        private void rdoPoint_CheckedChanged(object sender, EventArgs e)
        {
            // One handler serves all five placement radios: point modes hide the spacing row,
            // fixed spacing offers distances, and the wall and grid modes reuse the row as a count
            // from 1 to 10.
            if (rdoPoint.Checked || rdoSelectPoint.Checked)
            {
                lblLength.Visible = false;
                cboLength.Visible = false;
            }
            else
            {
                lblLength.Visible = true;
                cboLength.Visible = true;
                if (rdoLength.Checked)
                {
                    lblLength.Text = "间距";
                    cboLength.DataSource = new int[] { 0, 50, 100, 200, 300, 500, 600, 700, 800 };
                }
                if (rdoWall.Checked || rdoGrid.Checked)
                {
                    lblLength.Text = "个数";
                    cboLength.DataSource = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
                }
            }
            var rdo = sender as RadioButton;
            // CheckedChanged fires for both the button being cleared and the one being checked, so
            // testing the sender reruns the command once per switch.
            if (rdo.Checked)
            {
                AnewExecute();
            }
        }

        //检查输入项
        private void txtHeight_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyValue is a key code, so the char passed on may differ from the character typed.
            CheckText(sender, (char)e.KeyValue);
        }

        private static void CheckText(object sender, char value)
        {
            Control cbo = sender as Control;
            if (cbo != null)
            {
                // Backspace (8) and minus (45) are let through, and so is any single digit.
                if (value == 8 || value == 45) return;

                double pNumber;
                if (double.TryParse(value.ToString(), out pNumber)) return;
                if (string.IsNullOrEmpty(cbo.Text)) return;
               
                string myStr = cbo.Text;
                int d = 0;
                var myC = myStr.ToArray();
                // Scanning from the end lets Remove delete a character without shifting the ones
                // still to visit; for example "12a.3" becomes "123", so a decimal point is
                // stripped as well.
                for (int i = myStr.Length - 1; i >= 0; i--)
                {
                    if (myC[i].ToString() == "-") continue;
                    if (int.TryParse(myC[i].ToString(), out d))
                        continue;
                    myStr = myStr.Remove(i, 1);
                }
                cbo.Text = myStr;
            }
        }

        public double GetWidth()
        {
            return Convert.ToDouble(txtWidth.Text).ConvertToAPI();
        }

        public double GetHeight()
        {
            return Convert.ToDouble(txtHeight.Text).ConvertToAPI();
        }

        public double GetSillHeight()
        {
            // Empty text gives 0, and text that does not parse also gives 0 because TryParse sets
            // its output to 0 on failure; unlike width and height, the result is not passed
            // through ConvertToAPI.
            double sillHeight = 0;
            string strCboHeight = cboHeight.Text;
            if (string.IsNullOrEmpty(strCboHeight)) return sillHeight;
            double.TryParse(strCboHeight, out sillHeight);
            return sillHeight;

        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            OverLoad();
            
        }

        /// <summary>
        /// 重载值改变
        /// </summary>
        private void OverLoad()
        {
            if (cboDoor.SelectedValue != null && dicParam.ContainsKey(cboDoor.SelectedValue.ToString()))
            {
                // The family is looked up again from the selected Id string, and its symbols are
                // matched to the selected type by comparing Id strings.
                ElementId wallId = new ElementId(Convert.ToInt32(cboDoor.SelectedValue.ToString()));
                Family family = wrapper.Doc.GetElement(wallId) as Family;
                var symbolList = family.Symbols.ToList<FamilySymbol>();
                if (cboType.SelectedValue != null)
                {
                    var value = symbolList.FindAll(p => p.Id.ToString().Equals(cboType.SelectedValue.ToString()));
                    if (value.Count > 0)
                    {
                        // Width and height are written in millimetres as read by
                        // GetParameterDoubleMm, replacing whatever the user had typed.
                        txtWidth.Text = value[0].GetParameterDoubleMm(BuiltInParameter.FAMILY_WIDTH_PARAM).ToString();
                        txtHeight.Text = value[0].GetParameterDoubleMm(BuiltInParameter.FAMILY_HEIGHT_PARAM).ToString();
                    }
                }

            }
        }

        public void OverLoad( FamilySymbol symbol )
        {
            // Does nothing unless the type list is already bound to a DataTable; otherwise it
            // appends the new symbol as a row and selects it.
            DataTable dt = cboType.DataSource as DataTable;
            if ( dt != null )
            {
                var dr = dt.NewRow();
                dr[ "Id" ] = symbol.Id;
                dr[ "Name" ] = symbol.Name;
                dt.Rows.Add( dr );
                cboType.DataSource = dt;
                cboType.SelectedValue = symbol.Id;
            }
        }
    }
}
