/*
 * Presents a modeless Revit form where the user picks a bar type, steel grade, diameter, spacing
 * and start number, then places slab bar detail-component instances and writes those choices into
 * their parameters. Load fills the lists, and the two selection handlers keep isPositive and
 * steelLevel in step with the combo boxes. btnOk_Click hides the form and runs Excute through
 * ExecuteCommandOnce. Excute loads a family symbol with GetSteelSymbol, lets
 * FamilyInstanceCreate.FreeLayerInstance produce the instances, stamps parameters on each one and
 * advances the number box.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.TsptToRevit.Slab
{
    public partial class RanSteel : ZENTANOR.RevitBaseDll.WinForms.ModelessForm
    {
        /// <summary>
        /// When true, OK runs Excute and the second delegate reopens the form with ShowDialog; when
        /// false, Excute is skipped and the form is closed.
        /// </summary>
        private bool isClose = true;
        /// <summary>
        /// Picks the family in GetSteelSymbol and gates the total-length parameters; starts from
        /// the constructor argument and is overwritten by cmbSteelType_SelectedIndexChanged.
        /// </summary>
        private bool isPositive = true;
        /// <summary>
        /// Filled only by cmbLevel_SelectedIndexChanged through DealRebarText, so it holds the
        /// converted symbol rather than the grade name; it stays null until a level is selected.
        /// </summary>
        public string steelLevel;
        public bool isCancle = false;
        /// <summary>
        /// The flags are stored before InitializeComponent, so the Load handler can read isPositive
        /// to preselect the type; AutoConfigForm and LoadFormData run only after the controls
        /// exist.
        /// </summary>
        public RanSteel(bool _isClose, bool _isPositive)
        {
            isPositive = _isPositive;
            isClose = _isClose;
            InitializeComponent();
            base.AutoConfigForm();
            base.LoadFormData();
        }

        /// <summary>
        /// Diameter, Space and Num return raw combo text with no validation; Excute writes Diameter
        /// and Space verbatim and parses Num with ToInt.
        /// </summary>
        public string Diameter
        {
            get
            {
                return ncmbDia.Text;
            }
        }

        public string Space
        {
            get
            {
                return ncmbSpace.Text;
            }
        }

        public string Num
        {
            get
            {
                return ncmbNum.Text;
            }
        }

        public string Type
        {
            get
            {
                return cmbSteelType.Text;
            }
        }

        /// <summary>
        /// ChbNum, ChbText and ChbLable just mirror the checked state of their check boxes.
        /// </summary>
        public bool ChbNum
        {
            get
            {
                if (this.chbNum.Checked)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool ChbText
        {
            get
            {
                if (this.chbText.Checked)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool ChbLable
        {
            get
            {
                if (this.chbLable.Checked)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        } 

        /// <summary>
        /// 执行主体程序
        /// </summary>
        /// <returns></returns>
        public void Excute()
        {
            // The symbol load and the parameter writes use two separate commits on the same
            // Transaction object, so FreeLayerInstance runs while no transaction is open.
            FamilySymbol symbol = null;
            using (Transaction ts = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString())) 
            {
                ts.Start();
                try
                {
                    // Loading the family changes the document, so it must happen inside the
                    // started transaction.
                    symbol = GetSteelSymbol(isPositive);//载入族类型
                    ts.Commit();
                    ZENTANOR.RevitBaseDll.Extends.FamilyInstanceCreate fic = new ZENTANOR.RevitBaseDll.Extends.FamilyInstanceCreate(this.wrapper);//实例创建句柄
                    FamilyInstance[] re;//用以获取自由布筋生成的实例
                    // re receives every instance that was created; its length sets how many
                    // numbers are used.
                    fic.FreeLayerInstance(symbol, out re);//自由布筋设置实例
                    ts.Start();
                    // The four branches cover the combinations of the number and text check boxes:
                    // each turns on its own visibility parameter (set to 1), but only the branches
                    // with the number box checked write a bar number; grade, diameter and spacing
                    // are written in all four.
                    for (int i = 0; i < re.Length; i++)
                    {
                        
                        if (this.chbNum.Checked && this.chbText.Checked)
                        {
                            re[i].SetParameter("编号文字", 1);
                            // Numbers count up from the start value, e.g. Num "3" with four
                            // instances gives 3, 4, 5 and 6.
                            re[i].SetParameter("钢筋编号", (this.Num.ToInt() + i).ToString());
                            re[i].SetParameter("等级", steelLevel);
                            re[i].SetParameter("直径", this.Diameter);
                            re[i].SetParameter("间距", this.Space);
                        }
                        else if (this.chbNum.Checked && !this.chbText.Checked)
                        {
                            re[i].SetParameter("编号", 1);
                            re[i].SetParameter("钢筋编号", (this.Num.ToInt() + i).ToString());
                            re[i].SetParameter("等级", steelLevel);
                            re[i].SetParameter("直径", this.Diameter);
                            re[i].SetParameter("间距", this.Space);
                        }
                        else if (!this.chbNum.Checked && this.chbText.Checked)
                        {
                            re[i].SetParameter("文字", 1);
                            re[i].SetParameter("等级", steelLevel);
                            re[i].SetParameter("直径", this.Diameter);
                            re[i].SetParameter("间距", this.Space);
                        }
                        else
                        {
                            re[i].SetParameter("等级", steelLevel);
                            re[i].SetParameter("直径", this.Diameter);
                            re[i].SetParameter("间距", this.Space);
                        }
                        // Only negative bars with the label box checked get a total length, taken
                        // from the instance's location line, converted by ConvertFromAPI and
                        // rounded to one decimal.
                        if (isPositive == false && chbLable.Checked == true)
                        {
                            re[i].SetParameter("总长度值", 1);
                            double length = (re[i].Location as LocationCurve).GetLine().Length.ConvertFromAPI();
                            re[i].SetParameter("总长度", length.Round(1).ToString());
                        }
                    }

                    ts.Commit();
                    // Moves the start number past the ones just used, e.g. 3 plus four instances
                    // makes the box show 7 for the next run.
                    this.ncmbNum.Text = (this.Num.ToInt() + re.Length).ToString();//编号增加
                }
                catch (Exception ex)
                {
                    ex.Show();
                    // Only a transaction still open is rolled back; if the failure comes after the
                    // first commit, the loaded family stays in the document.
                    if (ts.GetStatus() == TransactionStatus.Started)
                    {
                        ts.RollBack();
                    }
                }
            }
        }

        /// <summary>
        /// Index 0 is the positive type: the label box is hidden and isPositive set; any other
        /// index shows the label box and clears isPositive.
        /// </summary>
        private void cmbSteelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSteelType.SelectedIndex == 0)
            {
                this.chbLable.Visible = false;
                isPositive = true;            
            }
            else
            {
                this.chbLable.Visible = true;
                isPositive = false;
            }
        }

        private void cmbLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Assumes an item is selected; the list is a DropDownList, and Load selects an entry
            // when the text is empty.
            steelLevel = DealRebarText(this.cmbLevel.SelectedItem.ToString());
        }

        /// <summary>
        /// 加工处理文字符号
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        private string DealRebarText(string strText)
        {
            // Each known grade name is replaced with the character that ComMethod.GetUnicodeString
            // returns for its code; any other text passes through unchanged.
            switch (strText)
            {
                case "HPB300":
                    strText = ComMethod.GetUnicodeString(58672);
                    break;
                case "HRB335":
                    strText = ComMethod.GetUnicodeString(58673);
                    break;
                case "HRB400":
                    strText = ComMethod.GetUnicodeString(58674);
                    break;
                case "HRB500":
                    strText = ComMethod.GetUnicodeString(58675);
                    break;
                case "HRBF335":
                    strText = ComMethod.GetUnicodeString(58676);
                    break;
                case "HRBF400":
                    strText = ComMethod.GetUnicodeString(58677);
                    break;
                case "HRBF500":
                    strText = ComMethod.GetUnicodeString(58678);
                    break;
                case "RRB400":
                    strText = ComMethod.GetUnicodeString(58679);
                    break;
                case "冷拉钢筋":
                    strText = ComMethod.GetUnicodeString(58681);
                    break;
                default:
                    break;
            }
            return strText;
        }
        /// <summary>
        /// 返回平法钢筋族类型
        /// </summary>
        /// <param name="isPositive"></param>
        /// <returns></returns>
        public FamilySymbol GetSteelSymbol(bool isPositive)
        {
            FamilySymbol symbol = null;

            string roundHookPath = System.IO.Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\板筋\板正筋(圆钩).rfa");
            string slantHookPath = System.IO.Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\板筋\板正筋(斜钩).rfa");
            string negativeBarPath = System.IO.Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\板筋\板负筋.rfa");

            // The choice reads cmbLevel.Text, the raw grade name, not steelLevel: a positive bar
            // uses the round-hook family only for HPB300 and the slant-hook family for every other
            // grade, while a negative bar always uses the negative-bar family.
            if (isPositive)
            {
                if (this.cmbLevel.Text == "HPB300")
                {
                    // Every family path is resolved against AppBaseInfo.AppRunPath and loaded as a
                    // detail component.
                    symbol = this.wrapper.Doc.GetFamilySymbol(roundHookPath, BuiltInCategory.OST_DetailComponents);
                }
                else
                {
                    symbol = this.wrapper.Doc.GetFamilySymbol(slantHookPath, BuiltInCategory.OST_DetailComponents);
                }
            }
            else
            {
                symbol = this.wrapper.Doc.GetFamilySymbol(negativeBarPath, BuiltInCategory.OST_DetailComponents);
            }
            
            return symbol;
        }

        private void RanSteel_Load_1(object sender, EventArgs e)
        {
            // Each list is rebuilt on every load; when the box is empty the first entry is
            // selected.
            string[] str = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };
            this.ncmbNum.Items.Clear();
            this.ncmbNum.Items.AddRange(str);
            if (ncmbNum.Text == "")
            {
                ncmbNum.SelectedIndex = 0;
            }

            // Text that is already present when Load runs (LoadFormData runs in the constructor)
            // leaves SelectedIndex at -1, so the matching item is selected by its text.
            if (this.ncmbNum.SelectedIndex == -1)
            {
                this.ncmbNum.SelectedItem = ncmbNum.Text;
            }

            string[] steelTypes = { "任意正筋", "任意负筋" };
            this.cmbSteelType.Items.Clear();
            this.cmbSteelType.Items.AddRange(steelTypes);
            // With no saved type, the constructor's isPositive picks the entry; selecting it runs
            // cmbSteelType_SelectedIndexChanged, which sets isPositive and the label box again.
            if (this.cmbSteelType.Text == "" && isPositive == true)
            {
                this.cmbSteelType.SelectedIndex = 0;
            }
            if (this.cmbSteelType.Text == "" && isPositive == false)
            {
                this.cmbSteelType.SelectedIndex = 1;
            }
            if (this.cmbSteelType.SelectedIndex == -1)
            {
                this.cmbSteelType.SelectedItem = cmbSteelType.Text;
            }

            string[] steelGrades = { "HPB300", "HRB335", "HRB400", "HRB500", "HRBF335", "HRBF400", "HRBF500", "RRB400", "冷拉钢筋" };
            this.cmbLevel.Items.Clear();
            this.cmbLevel.Items.AddRange(steelGrades);
            // Selecting a level here is what fills steelLevel through
            // cmbLevel_SelectedIndexChanged before any run.
            if (this.cmbLevel.Text == "")
            {
                this.cmbLevel.SelectedIndex = 0;
            }

            if (this.cmbLevel.SelectedIndex == -1)
            {
                this.cmbLevel.SelectedItem = cmbLevel.Text;
            }

            // Diameter and spacing only get a default when empty; saved text that is not in the
            // list is left as typed, since both boxes accept typed numbers.
            string[] diameters = { "6", "8", "10", "12", "14", "16", "18", "20", "22", "25", "30","32" };
            this.ncmbDia.Items.Clear();
            this.ncmbDia.Items.AddRange(diameters);
            if (this.ncmbDia.Text == "")
            {
                this.ncmbDia.SelectedIndex = 0;
            }

            string[] spacings = { "100", "110", "120", "130", "140", "150", "160", "170", "180", "190", "200", "210", "220", "230", "240", "250", "300" };
            this.ncmbSpace.Items.Clear();
            this.ncmbSpace.Items.AddRange(spacings);
            if (this.ncmbSpace.Text == "")
            {
                this.ncmbSpace.SelectedIndex = 0;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The form is hidden first so the user can work in the Revit view while the command
            // runs.
            this.Hide();
            ExecuteCommandOnce(() =>
            {
                // 3D views are refused with a message and a Cancelled result, so Excute runs only
                // in other views.
                if (this.wrapper.Doc.ActiveView.ViewType == ViewType.ThreeD)
                {
                    ("请在平面上操作！").Show();
                    return Autodesk.Revit.UI.Result.Cancelled;
                }
                if (this.isClose)
                {
                    this.Excute();
                }

                return Autodesk.Revit.UI.Result.Succeeded;

            }, () =>
            {
                // With isClose set the form comes back as a dialog for another placement;
                // otherwise it is closed.
                if (this.isClose)
                {
                    this.ShowDialog();
                }
                else
                {
                    this.Close();
                }

                return Autodesk.Revit.UI.Result.Succeeded;
            });
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Sets isCancle so the code that opened the form can tell a cancel from a normal
            // close.
            isCancle = true;
            this.Close();
        }
    }
}
