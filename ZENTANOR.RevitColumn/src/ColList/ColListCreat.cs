/*
 * Lists the structural columns that FilterElements returns from the active Revit document in a
 * C1FlexGrid with a two-row header. For each column it computes the concrete and steel section
 * areas and volumes, then folds identical rows into one row with a count; the user can export the
 * grid to Excel or write the same figures into shared parameters and build a matching schedule
 * view. On load the header is built first, FullData then writes one grid row per element, and
 * GetCount merges duplicates; both read the listElement field and overwrite the height field per
 * element. The schedule button runs ModifyWallData, which first calls PrepareSharedParameters, and
 * then Execute, each in its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit;
using ZENTANOR.RevitBaseDll.Extends;
using C1.Win.C1FlexGrid;
using System.IO;
using DataTable=System.Data.DataTable;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitColumn.ColList
{
    /// <summary>
    /// Modeless form based on ModelessForm; its Load handler fills the grid, and its three buttons
    /// close the form, export to Excel or create the schedule.
    /// </summary>
    public class ColListCreat : ZENTANOR.RevitBaseDll.WinForms.ModelessForm
    {
        /// <summary>
        /// Structural column elements gathered on load; FullData writes element i to grid row i +
        /// 2, and ModifyWallData walks the same list to write parameters, numbering by list
        /// position.
        /// </summary>
        List<Element> listElement;//构件列表
        /// <summary>
        /// Working column height in Revit internal units, recomputed for each element and then read
        /// by the area formulas; because it is a field, after a loop it holds the last element's
        /// height.
        /// </summary>
        double height;

        /// <summary>
        /// Component container, used only in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private C1.Win.C1FlexGrid.C1FlexGrid dgvView;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSchedule;
        private System.Windows.Forms.Button btnOutExcel;
        private System.Windows.Forms.Panel panel1;

        public ColListCreat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Thirteen grid header labels; the load handler spreads them over 17 grid columns,
        /// repeating a label in adjacent cells so the fixed-cell merge joins them into one group
        /// heading.
        /// </summary>
        string[] headers = new string[] { "编号","位置", "材料", "强度", "混凝土截面", "型钢截面", "柱高(m)", "增加", "数量","混凝土体积(m³)", "型钢体积(m³)", "混凝土总体积(m³)", "型钢总体积(m³)" };

        /// <summary>
        /// Fourteen names used both as shared parameter names bound in PrepareSharedParameters and
        /// as the field list of the schedule made in Execute; ModifyWallData writes values under
        /// the same strings, so renaming one here means renaming it there too.
        /// </summary>
        string[] ColumnArray = new string[] { "编号", "底标高", "顶标高", "材料", "强度", "混凝土类型", "混凝土面积(m²)", "型钢类型", "型钢面积(m²)", "柱高", "增加体积名称", "增加体积(m³)", "混凝土体积(m³)", "型钢体积(m³)" };

        /// <summary>
        /// Builds a 2-row, 17-column fixed header, applies the header style, loads the structural
        /// columns, fills one grid row per column and finally merges identical rows; GetCount must
        /// run after FullData because it reads the rows from index 2 on.
        /// </summary>
        private void ColListCreat_Load_1(object sender, EventArgs e) //初始化窗体
        {         


            // Both header rows are fixed, so data rows start at index 2 throughout FullData and
            // GetCount.
            int rowscnt =2; //多两行作为表头
            // Seventeen grid columns: 0 serial, 1-2 levels, 3 material, 4 grade, 5-6 concrete type
            // and area, 7-8 steel type and area, 9 height, 10-11 added name and volume, 12 count,
            // 13-14 unit volumes, 15-16 total volumes.
            int colscnt =17;

            // Clear and the explicit row and column counts replace whatever layout the designer's
            // ColumnInfo set up.
            dgvView.Clear();
            dgvView.Rows.Count = rowscnt;
            dgvView.Rows.Fixed = rowscnt;  //行数
            dgvView.Cols.Count = colscnt;
            dgvView.Cols.Fixed = 0;   //列数 
            // With FixedOnly, only header cells merge, so equal data values in neighbouring cells
            // stay separate.
            dgvView.AllowMerging = AllowMergingEnum.FixedOnly;
            for (int i = 0; i < rowscnt; i++)
            {
                // Row 0 carries the group headings; each branch maps grid column j to a headers
                // index, for example j = 5 and 6 both get headers[4], and j = 12 gets headers[12 -
                // 4] = headers[8].
                if (i == 0)
                {
                    for (int j = 0; j < colscnt; j++)    //写入第一行表头
                    {
                        if (j == 0)
                        {
                            dgvView.Rows[i][j] = headers[j];
                        }
                        else if (j == 1 || j == 2)
                        {
                            dgvView.Rows[i][j] = headers[1];
                        }
                        else if (j > 2 && j < 5)
                        {
                            dgvView.Rows[i][j] = headers[j - 1];
                        }
                        else if (j >= 5 && j < 7)
                        {
                            dgvView.Rows[i][j] = headers[4];
                        }
                        else if (j >= 7 && j < 9)
                        {
                            dgvView.Rows[i][j] = headers[5];
                        }
                        else if (j == 9)
                        {
                            dgvView.Rows[i][j] = headers[6];
                        }
                        else if (j >= 10 && j < 12)
                        {
                            dgvView.Rows[i][j] = headers[7];
                        }
                        else
                        {
                            // For j = 12 to 16 the offset of 4 maps to headers[8] through
                            // headers[12], the count label and the four volume labels.
                            dgvView.Rows[i][j] = headers[j-4];
                        }
                        
                        // Per-column merging lets the same label in row 0 and row 1 join
                        // vertically, as 编号 does at j = 0.
                        dgvView.Cols[j].AllowMerging = true;
                    }
                }
                else
                {
                    // Row 1 holds the sub-headings under the grouped columns and repeats the row 0
                    // label for ungrouped columns, so those cells merge vertically over both rows.
                    for (int j = 0; j < colscnt; j++)     //写入第二行表头
                    {
                        if (j==0)
                        {
                            dgvView.Rows[i][j] = headers[j];
                        }
                        else if (j == 1)
                        {
                            dgvView.Rows[i][j] = "底标高";
                        }
                        else if (j == 2)
                        {
                            dgvView.Rows[i][j] = "顶标高";
                        }
                        else if (j > 2&&j<5)
                        {
                            dgvView.Rows[i][j] = headers[j-1];
                        }
                        else if (j == 5)
                        {
                            dgvView.Rows[i][j] = "类型";
                        }
                        else if (j == 6)
                        {
                            dgvView.Rows[i][j] = "面积(m²)";
                        }
                        else if (j == 7)
                        {
                            dgvView.Rows[i][j] = "类型";
                        }
                        else if (j == 8)
                        {
                            dgvView.Rows[i][8]= "面积(m²)";
                        }
                        else if (j == 9)
                        {
                            dgvView.Rows[i][9] = "柱高(m)";
                        }
                        else if (j == 10)
                        {
                            dgvView.Rows[i][10] = "名称";
                        }
                        else if (j == 11)
                        {
                            dgvView.Rows[i][11] = "体积(m³)";
                        }
                        else
                        {
                            dgvView.Rows[i][j] = headers[j-4];
                        }
                    }
                }

                // Row-level merging lets repeated labels in row 0, such as 位置 in columns 1 and 2,
                // join horizontally.
                dgvView.Rows[i].AllowMerging = true;
            }

           

            // Single-column sorting lets rows be reordered by one column at a time.
            dgvView.AllowSorting = AllowSortingEnum.SingleColumn;

            CreateStyles(dgvView);
            // The range covers both header rows and all 17 columns, so the whole header gets the
            // TextHead style; CreateStyles has to run first because it is what adds that style.
            CellRange cr = dgvView.GetCellRange(0, 0, rowscnt - 1, colscnt - 1);
            cr.Style = dgvView.Styles[strTextHeader];
            // The element list is kept in the field because ModifyWallData reuses it when the
            // schedule button is pressed.
            listElement = wrapper.Doc.FilterElements(BuiltInCategory.OST_StructuralColumns,false).ToList();//获取结构柱列表
            FullData(listElement);
            // Runs after FullData so that duplicates are looked for among completed rows.
            GetCount();//统计
        }

           /// <summary>
        /// 结构柱统计
        /// </summary>
        private void FullData(List<Element>listElement )
        {
            // Writes one grid row per element: level names, material, grade, section type and area
            // by family, height, then unit and total volumes; each Rows.Add() appends row i + 2
            // because the two fixed rows come first.
            for (int i=0;i<listElement.Count;i++)
            {
                 // Stays null when no non-null material is found; that case later writes the
                 // default material text 砼钢 and reaches the family-name branches.
                 string materialName = null;
                 FamilyInstance column = listElement[i].GetFamilyInstance();//获取构件
                 // Height is top level elevation minus base level elevation plus top offset minus
                 // base offset, all in internal units; levels at 0 and 10 with offsets 1 and 0.5
                 // give 10 - 0 + 1 - 0.5 = 10.5.
                 height = column.GetTopLevel().Elevation - column.GetBaseLevel().Elevation + column.GetTopOffset() - column.GetBaseOffset(); //计算柱高
                 // Every non-null material overwrites the name, so the last one in the collection
                 // wins; any name containing 混凝土 becomes exactly 混凝土, which the branch test below
                 // compares against.
                 foreach (Material m in column.GetMaterials())   //获取材料名
                 {
                     if (m != null)
                     {
                         if (m.Name.Contains("混凝土"))
                         {
                             materialName = "混凝土";
                         }
                         else
                         {
                             materialName = m.Name;
                         }
                     }
                 }

                 dgvView.Rows.Add();
                 // Column 0 is a provisional serial number; GetCount leaves it out of the row key
                 // and renumbers after merging.
                 this.dgvView.Rows[i + 2][0] = i + 1;
                 this.dgvView.Rows[i + 2][1] = column.GetBaseLevel().Name; //底标高
                 this.dgvView.Rows[i + 2][2] = column.GetTopLevel().Name;  //顶标高
                 if (materialName != null)   //材料
                 {
                     this.dgvView.Rows[i + 2][3] = materialName;
                 }
                 else
                 {
                     this.dgvView.Rows[i + 2][3] = "砼钢";
                 }
                 // A null grade is shown as an empty cell.
                 if (column.GetConcreteGrade() != null)   //强度
                 {
                     this.dgvView.Rows[i + 2][4] = column.GetConcreteGrade();
                 }
                 else
                 {
                     this.dgvView.Rows[i + 2][4] = "";
                 }

                 // The first two branches cover every non-null material name, so the family-name
                 // branches below run only when materialName is null, meaning no material was
                 // found on the column.
                 if (materialName == "混凝土")
                 {
                     // The type text is the family name minus its last character; the area is the
                     // computed volume in m³ divided by ConvertFromAPI() of the height and
                     // multiplied by 1000, e.g. 0.9 m³ over a converted height of 3000 gives 0.9 /
                     // 3000 * 1000 = 0.3, rounded to 2 places here but to 3 in the steel branch.
                     this.dgvView.Rows[i + 2][5] = column.Symbol.Family.Name.Substring(0, column.Symbol.Family.Name.Length - 1);
                     this.dgvView.Rows[i + 2][6] = Math.Round(column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000, 2);
                     this.dgvView.Rows[i + 2][7] = ""; //型钢截面类型
                     this.dgvView.Rows[i + 2][8] = 0;//型钢截面积
                 }
                 else if (materialName != null && materialName != "混凝土")
                 {
                     // Non-concrete material name: the whole section is reported as steel, with
                     // the concrete type blank and its area 0.
                     this.dgvView.Rows[i + 2][5] = "";
                     this.dgvView.Rows[i + 2][6] = 0;
                     this.dgvView.Rows[i + 2][7] = column.Symbol.Family.Name.Substring(0, column.Symbol.Family.Name.Length - 1);
                     this.dgvView.Rows[i + 2][8] = Math.Round(column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000, 3);//型钢截面积
                 }
                 else if (column.Symbol.Family.Name == "圆形砼内交叉工字钢" || column.Symbol.Family.Name == "矩形砼内交叉工字钢")
                 {
                     // Composite family: the steel area comes from family type parameters D, U, T
                     // and F read in millimetres, and the concrete area is the gross area from
                     // volume and height minus that steel; D = 400, U = 20, T = 200, F = 10 give
                     // (8000 + 16000 - 16000 - 400) / 1000000 = 0.0076 m².
                     double paraD = column.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraU = column.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraT = column.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraF = column.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     // Dividing by 1000000 turns mm² into m²; since the concrete area subtracts
                     // this value, the two area cells add up to the gross section area.
                     double steelArea = (4 * paraT * paraF + 2 * paraD * paraU - 4 * paraU * paraT - paraU * paraU) / 1000000;
                     double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                     // The family name decides only the concrete outline text, 圆形 or 矩形; both
                     // names share one steel formula.
                     if (column.Symbol.Family.Name == "圆形砼内交叉工字钢") { this.dgvView.Rows[i + 2][5] = "圆形"; }
                     else
                     {
                         this.dgvView.Rows[i + 2][5] = "矩形";
                     }
                     this.dgvView.Rows[i + 2][6] = Math.Round(concreteArea, 3);
                     this.dgvView.Rows[i + 2][7] = "交叉工字钢";
                     this.dgvView.Rows[i + 2][8] = Math.Round(steelArea, 3);
                 }
                 else if (column.Symbol.Family.Name == "圆形砼内工字钢" || column.Symbol.Family.Name == "矩形砼内工形钢柱")
                 {
                     double paraD = column.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraU = column.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraT = column.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraF = column.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     // Steel area is (2·D·F + T·U − 2·F·U) / 1000000; D = 300, F = 10, T = 200, U
                     // = 8 give (6000 + 1600 − 160) / 1000000 = 0.00744, shown as 0.007.
                     double steelArea = (paraD * paraF * 2 + paraT * paraU - 2 * paraF * paraU) / 1000000;
                     double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                     if (column.Symbol.Family.Name == "圆形砼内工字钢") { this.dgvView.Rows[i + 2][5] = "圆形"; }
                     else
                     {
                         this.dgvView.Rows[i + 2][5] = "矩形";
                     }
                     this.dgvView.Rows[i + 2][6] = Math.Round(concreteArea, 3);
                     this.dgvView.Rows[i + 2][7] = "工字钢";
                     this.dgvView.Rows[i + 2][8] = Math.Round(steelArea, 3);
                 }
                 else if (column.Symbol.Family.Name == "圆形砼内圆形钢管" || column.Symbol.Family.Name == "矩形砼内圆形钢管")
                 {
                     // paraB stays 0 for the circular-outline family, because only the
                     // rectangular-outline family reads T into it.
                     double paraB = 0;
                     double areaSection = 0;
                     double paraH = column.Symbol.GetParameterDouble("H").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraU = column.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     if (column.Symbol.Family.Name == "矩形砼内圆形钢管")
                     {
                         paraB = column.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     }
                     // Rectangular outline uses π(U² − T²)/4 with T held in paraB; circular
                     // outline uses π(H² − U²)/4, e.g. H = 300, U = 280 give π × 11600 / 4 ≈
                     // 9110.6 mm², stored as 0.009 m².
                     if (column.Symbol.Family.Name == "矩形砼内圆形钢管")
                     {
                         areaSection = (System.Math.PI * (paraU * paraU - paraB * paraB) / 4) / 1000000;
                     }
                     else
                     {
                         areaSection = (System.Math.PI * (paraH * paraH - paraU * paraU) / 4) / 1000000;
                     }
                     double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - areaSection;  //混凝土的截面积=结构柱体积/结构柱高度-截面积
                     if (column.Symbol.Family.Name == "圆形砼内圆形钢管") { this.dgvView.Rows[i + 2][5] = "圆形"; }
                     else
                     {
                         this.dgvView.Rows[i + 2][5] = "矩形";
                     }
                     this.dgvView.Rows[i + 2][6] = Math.Round(concreteArea, 3);
                     this.dgvView.Rows[i + 2][7] = "圆形钢管";
                     this.dgvView.Rows[i + 2][8] = Math.Round(areaSection, 3);
                 }
                 else if (column.Symbol.Family.Name == "矩形砼内箱形钢柱")
                 {
                     double paraD = column.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraU = column.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraT = column.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraF = column.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     // Steel area is 2(U·D + F·T − 2·D·F) / 1000000; U = 400, D = 20, F = 20, T =
                     // 360 give 2 × (8000 + 7200 − 800) = 28800 mm², shown as 0.029.
                     double steelArea = 2 * (paraU * paraD + paraF * paraT - 2 * paraD * paraF) / 1000000;
                     double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                     this.dgvView.Rows[i + 2][5] = "矩形";
                     this.dgvView.Rows[i + 2][6] = Math.Round(concreteArea, 3);
                     this.dgvView.Rows[i + 2][7] = "内箱形钢柱";
                     this.dgvView.Rows[i + 2][8] = Math.Round(steelArea, 3);
                 }
                 else if (column.Symbol.Family.Name == "箱形钢管砼")                                                    //箱形钢管砼
                 {
                     // The D, U and T parameters land in locals named paraH, paraB and paraD, so
                     // the formula below has the same arrangement as the previous branch with
                     // renamed variables.
                     double paraH = column.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraB = column.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraD = column.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraF = column.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double steelArea = 2 * (paraH * paraB + paraF * paraD - 2 * paraH * paraF) / 1000000;
                     double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                     this.dgvView.Rows[i + 2][5] = "箱形";
                     this.dgvView.Rows[i + 2][6] = Math.Round(concreteArea, 3);
                     this.dgvView.Rows[i + 2][7] = "箱形";
                     this.dgvView.Rows[i + 2][8] = Math.Round(steelArea, 3);
                 }
                 else if (column.Symbol.Family.Name == "圆形钢管砼")                                                     //圆形钢管砼
                 {
                     double paraH = column.Symbol.GetParameterDouble("H").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     double paraB = column.Symbol.GetParameterDouble("B").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                     // Steel area is π(B² − H²)/4 converted to m²; B = 400, H = 380 give π × 15600
                     // / 4 ≈ 12252 mm², shown as 0.012.
                     double areaSection = Math.PI * (paraB * paraB - paraH * paraH) / 4 / 1000000;
                     double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - areaSection;
                     this.dgvView.Rows[i + 2][5] = "圆形";
                     this.dgvView.Rows[i + 2][6] = Math.Round(concreteArea, 3);
                     this.dgvView.Rows[i + 2][7] = "圆形钢管";
                     this.dgvView.Rows[i + 2][8] = Math.Round(areaSection, 3);
                 }
                 else
                 {
                     // Unmatched family with no material: both section types blank and both areas
                     // 0, so both volumes computed below are 0 as well.
                     this.dgvView.Rows[i + 2][5] = "";
                     this.dgvView.Rows[i + 2][6] = 0;
                     this.dgvView.Rows[i + 2][7] = "";
                     this.dgvView.Rows[i + 2][8] = 0;
                 }
                 // Height in metres is the ConvertFromAPI() result divided by 1000 and rounded to
                 // 2 places, e.g. 3000 gives 3.
                 this.dgvView.Rows[i + 2][9] = Math.Round(height.ConvertFromAPI() / 1000,2);
                 // The added-volume cells start empty and zero; nothing in this form fills them
                 // later.
                 this.dgvView.Rows[i + 2][10] = "";
                 this.dgvView.Rows[i + 2][11] = 0;
                 // Count starts at 1; GetCount replaces it with the number of identical rows.
                 this.dgvView.Rows[i + 2][12] = 1;
                 // Unit volumes are the rounded area cell times the rounded height cell, read back
                 // as strings, e.g. 0.3 m² × 3 m = 0.9 m³; because rounded cells are used, the
                 // result can differ slightly from the model volume.
                 this.dgvView.Rows[i + 2][13] = Math.Round(((this.dgvView.Rows[i + 2][6]).ToString()).ToDouble() * ((this.dgvView.Rows[i + 2][9]).ToString()).ToDouble(), 3);
                 this.dgvView.Rows[i + 2][14] = Math.Round(((this.dgvView.Rows[i + 2][8]).ToString()).ToDouble() * ((this.dgvView.Rows[i + 2][9]).ToString()).ToDouble(), 3);
                 // Totals equal the unit volumes while the count is 1; GetCount multiplies them by
                 // the merged count.
                 this.dgvView.Rows[i + 2][15] = this.dgvView.Rows[i + 2][13];
                 this.dgvView.Rows[i + 2][16] = this.dgvView.Rows[i + 2][14];
            }
        }

        /// <summary>
        /// Asks for an .xls path and saves the whole grid, with header rows included through
        /// IncludeFixedCells; a cancelled dialog does nothing, and a Revit IOException or any other
        /// exception is shown in a message box instead of propagating.
        /// </summary>
        private void btnOutExcel_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Filter = "excel(*.xls)|*.xls";
                saveFileDialog1.Title = "导出数据";
                DialogResult result = saveFileDialog1.ShowDialog();
                if (result == DialogResult.OK)
                {
                    dgvView.SaveExcel(saveFileDialog1.FileName, FileFlags.IncludeFixedCells);
                    MessageBox.Show("导出完成!");
                }
            }
            catch (Autodesk.Revit.Exceptions.IOException)
            {
                MessageBox.Show("无法打开或创建文件!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("导出错误:" + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ModifyWallData binds and fills the shared parameters named in ColumnArray before Execute
        /// builds the schedule over them, and the form closes afterwards; Execute's Result is not
        /// inspected.
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            ModifyWallData();
            Execute();
            this.Close();
        }

        // values used as keys in styles collection
        private static readonly string strTextLeft = "TextLeft";
        private static readonly string strTextRight = "TextRight";
        private static readonly string strTextConter = "TextConter";
        private static readonly string strTextNumber = "TextNumber";
        /// <summary>
        /// Key of the header style applied to both fixed rows in the load handler.
        /// </summary>
        private static readonly string strTextHeader = "TextHead";

        /// <summary>
        /// Adds five named cell styles, turns on word wrap for the normal style and subscribes the
        /// column-resize handler that re-fits row heights.
        /// </summary>
        public static void CreateStyles(C1FlexGrid dgView)
        {
            // create styles used in first grid
            CellStyle csf = dgView.Styles.Add(strTextConter);
            csf.TextAlign = TextAlignEnum.CenterCenter;

            csf = dgView.Styles.Add(strTextLeft);
            csf.TextAlign = TextAlignEnum.LeftCenter;

            csf = dgView.Styles.Add(strTextRight);
            csf.TextAlign = TextAlignEnum.RightCenter;

            csf = dgView.Styles.Add(strTextNumber);
            csf.TextAlign = TextAlignEnum.RightCenter;
            // The numeric style right-aligns text and uses 9-point Arial.
            csf.Font = new Font("Arial", 9);

            csf = dgView.Styles.Add(strTextHeader);
            csf.TextAlign = TextAlignEnum.CenterCenter;
            // The header style centres text on the system control colour.
            csf.BackColor = System.Drawing.SystemColors.Control;

            // enable word wrapping for proper multi-line display
            dgView.Styles.Normal.WordWrap = true;

            // event handlers to auto-size rows
            dgView.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(dgMain_AfterResizeColumn);
        }

        // vertically 'anchor' cell content when the rows are resized
        private static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            // Casts the sender back to the grid and re-fits all row heights, so wrapped text
            // follows the new column width.
            C1FlexGrid flex = (C1FlexGrid)sender;
            if (flex != null)
            {
                flex.AutoSizeRows();
            }
        }
        /// <summary>
        /// Applies grid-level layout: fill the container, minimum row height 25, read-only cells,
        /// white background with gray borders, plus a nullMargin style with zero left and right
        /// margins.
        /// </summary>
        public static void FormatData(C1FlexGrid dgView)
        {
            // the grid
            dgView.Dock = DockStyle.Fill;
            dgView.Rows.MinSize = 25;
            dgView.AutoResize = true;
            dgView.ExtendLastCol = true;
            dgView.AllowEditing = false;
            dgView.SelectionMode = SelectionModeEnum.Default;

            dgView.BackColor = System.Drawing.Color.White;
            dgView.Styles.Normal.Border.Color = System.Drawing.Color.Gray;
            dgView.Styles.EmptyArea.BackColor = System.Drawing.Color.White;

            // typical style for label columns
            var csl = dgView.Styles.Add("nullMargin");
            csl.Margins.Right = 0;
            csl.Margins.Left = 0;
        }

        /// <summary>
        /// 按数据求和
        /// </summary>
        private void GetCount()
        {
            // Each row's key is its cells 1 to 16 joined with commas; every later row whose key
            // equals an earlier one is removed, and each survivor gets its count and total
            // volumes; cell 0 is left out of the key because serial numbers differ on every row.
            List<string> rowValue = new List<string>();
            // Indexes, relative to the first data row, of rows to delete; the Contains test keeps
            // an index from being added twice when three or more rows match.
            List<int> sameRow = new List<int>();
            string rowKey = null;
            string mergedRowKey= null;
            List<string> rowValue1 = new List<string>();
            int cont = 0;
            int contNo = 1;
            int i = 0;
            //获取每行值并存储在List里
            for (int row = 2; row < dgvView.Rows.Count; row++)
            {
                for (int col = 1; col < dgvView.Cols.Count; col++)
                {
                    // rowKey starts null, and concatenating null with a string yields the string,
                    // so the first cell needs no special case.
                    rowKey += dgvView.Rows[row][col].ToString() + ",";
                }
                rowValue.Add(rowKey);

                rowKey = null;
            }
            //检查数据是否相同并把相同的行存储在另一个列表
            for (int row1 = 0; row1 < rowValue.Count; row1++)
            {
                // Every pair is compared, so n rows take n(n − 1)/2 string comparisons.
                for (int row2 = row1 + 1; row2 < rowValue.Count; row2++)
                {
                    if (rowValue[row1] == rowValue[row2] && !sameRow.Contains(row2))
                    {
                        sameRow.Add(row2);
                    }
                }
            }
            //从页面移除相同的行
            if (sameRow.Count > 0)
            {
                // Ascending order is required by the index shift below.
                sameRow.Sort();//循环前要从小到大排序
                foreach (var i1 in sameRow)
                    {
                        // Each removal moves later rows up by one, so the number already removed
                        // is subtracted; sameRow {1, 3} removes grid row 3, then 3 + 2 − 1 = 4,
                        // which was grid row 5 before the first removal.
                        dgvView.Rows.Remove(i1 + 2 - i);
                        i++;
                    }
            }
            //计算数量
            for (int row = 2; row < dgvView.Rows.Count; row++)
            {
                // Serial numbers are reassigned 1, 2, 3 and so on over the surviving rows.
                dgvView.Rows[row][0] = contNo;//添加序号
                for (int col = 1; col < dgvView.Cols.Count; col++)
                {
               
                    // The key is rebuilt before the count and totals are updated, so it still
                    // holds count 1 and unmerged totals and can match the keys saved in rowValue;
                    // rowValue1[row - 2] below is the key just built, since one key is appended
                    // per row.
                    mergedRowKey += dgvView.Rows[row][col] + ",";
                }
                rowValue1.Add(mergedRowKey);
                mergedRowKey = null;
                // Counts how many original keys equal this row's key; cells 12, 15 and 16 are
                // rewritten on each match, so the last write holds the full count, e.g. three
                // identical rows with unit volume 0.9 end with count 3 and total 2.7.
                foreach (string s in rowValue)
                {
                    if (s == rowValue1[row - 2])
                    {
                        cont++;
                        dgvView.Rows[row][12] = cont;
                        dgvView.Rows[row][15] = Math.Round(cont * ((dgvView.Rows[row][13]).ToString()).ToDouble(), 3);
                        dgvView.Rows[row][16] = Math.Round(cont * ((dgvView.Rows[row][14]).ToString()).ToDouble(), 3);
                    }
                }
                // Reset per row, while contNo moves on to the next serial.
                cont = 0;
                contNo++;
            }

        }

        /// <summary>
        /// Creates the schedule view 结构柱工程量统计明细表 over structural columns with the ColumnArray
        /// fields and shows it, then in one transaction centres the first body row, groups header
        /// cells and turns on grand totals.
        /// </summary>
        public Result Execute()
        {
            Transaction trans = new Transaction(wrapper.Doc, "ModifyColumnData");

            var schedule = wrapper.Doc.CreateViewSchedule("结构柱工程量统计明细表", BuiltInCategory.OST_StructuralColumns, ColumnArray);
            if (schedule != null)
            {
                // The new schedule becomes the active view only when it was created.
                wrapper.UIDoc.ActiveView = schedule;
            }
            trans.Start();
          

            //设置样式居中
            TableCellStyle tableStyle = new TableCellStyle();
            // SetAllOverrides(true) makes the style's alignment settings apply when the style is
            // set on a cell.
            TableCellStyleOverrideOptions overrideOptions = tableStyle.GetCellStyleOverrideOptions();
            overrideOptions.SetAllOverrides(true);
            tableStyle.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
            tableStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
            tableStyle.SetCellStyleOverrideOptions(overrideOptions);
            TableSectionData tsd = schedule.GetTableData().GetSectionData(SectionType.Body);
            // Only row 0 of the body section gets the centred style, once for each column.
            for (int j = 0; j < tsd.NumberOfColumns; j++)
            {
                tsd.SetCellStyle(0, j, tableStyle);
            }
            //合并单元格
            schedule.GroupHeaders(0, 1, 0, 2, "位置");            
            // Groupings mirror the grid's merged headings: columns 1 to 2 under 位置 above, 5 to 6
            // under 混凝土截面 and 7 to 8 under 型钢截面, matching the positions in ColumnArray.
            schedule.GroupHeaders(0, 5, 0, 6, "混凝土截面");
            schedule.GroupHeaders(0, 7, 0, 8, "型钢截面");
          
            schedule.Definition.ShowGrandTotal = true;
            schedule.Definition.ShowGrandTotalCount = true;
            schedule.Definition.ShowGrandTotalTitle = true;
            // Field indexes 12 and 13 are the positions of 混凝土体积(m³) and 型钢体积(m³) in ColumnArray,
            // so those two get totals.
            schedule.Definition.GetField(12).HasTotals = true;
            schedule.Definition.GetField(13).HasTotals = true;

            trans.Commit();
            return Result.Succeeded;
        }

        
        /// <summary>
        /// Writes each column's figures into its shared parameters: binds them first, then in one
        /// transaction sets number, levels, material, grade, section types and areas, height and
        /// volumes; any exception rolls back the whole batch without a message.
        /// </summary>
        public void ModifyWallData()
        {
            // Binding runs in its own committed transaction before this one starts, so the
            // parameters exist when SetParameter is called.
            PrepareSharedParameters();
            Transaction trans = new Transaction(wrapper.Doc, "ModifyWallData");
            trans.Start();
            try
            {
                // Numbering uses list position i + 1, not the merged serials shown in the grid, so
                // identical columns still get distinct numbers here.
                for (int i = 0; i < listElement.Count; i++)
                {
                    string materialName = null;
                    FamilyInstance instance = listElement[i].GetFamilyInstance();    //获取构件
                    // Same height formula as in FullData, again overwriting the shared field per
                    // element.
                    height = instance.GetTopLevel().Elevation - instance.GetBaseLevel().Elevation + instance.GetTopOffset() - instance.GetBaseOffset(); //计算柱高
                    foreach (Material m in instance.GetMaterials())   //获取材料名
                    {
                        if (m != null)
                        {
                            if (m.Name.Contains("混凝土"))
                            {
                                materialName = "混凝土";
                            }
                            else
                            {
                                materialName = m.Name;
                            }
                        }
                    }

                    // Parameters are written only for elements that cast to FamilyInstance; other
                    // elements are skipped.
                    FamilyInstance column = listElement[i] as FamilyInstance;
                    if (column != null)
                    {
                        column.SetParameter("编号", (i + 1).ToString());   //添加编号
                        column.SetParameter("底标高", column.GetBaseLevel().Name);   //设置底标高
                        column.SetParameter("顶标高", column.GetTopLevel().Name);   //设置顶标高
                        if (materialName != null)
                        {
                            column.SetParameter("材料", materialName);
                        }
                        else
                        {
                            column.SetParameter("材料", "砼钢");
                        }
                        if (column.GetConcreteGrade() != null)
                        {
                            column.SetParameter("强度", column.GetConcreteGrade());//设置强度
                        }
                        else
                        {
                            column.SetParameter("强度", "");//设置强度
                        }


                        // Same material and family branching as in FullData.
                        if (materialName == "混凝土")      //混凝土柱
                        {
                            column.SetParameter("混凝土类型", column.Symbol.Family.Name.Substring(0, column.Symbol.Family.Name.Length - 1));
                            // Unlike FullData, the area here is the raw volume divided by the raw
                            // height, both in internal units, rounded to 3 places and passed as a
                            // double.
                            column.SetParameter("混凝土面积(m²)", Math.Round(column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED) / height, 3));
                            column.SetParameter("型钢类型", "");
                            column.SetParameter("型钢面积(m²)", 0d);
                        }
                        else if (materialName != null && materialName != "混凝土")
                        {
                            column.SetParameter("混凝土类型", "");
                            column.SetParameter("混凝土面积(m²)", 0d);
                            column.SetParameter("型钢类型", column.Symbol.Family.Name.Substring(0, column.Symbol.Family.Name.Length - 1));
                            column.SetParameter("型钢面积(m²)", Math.Round(column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED) / height, 3));
                        }
                        else if (column.Symbol.Family.Name == "圆形砼内交叉工字钢" || column.Symbol.Family.Name == "矩形砼内交叉工字钢")
                        {
                            double paraD = column.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraU = column.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraT = column.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraF = column.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double steelArea = (4 * paraT * paraF + 2 * paraD * paraU - 4 * paraU * paraT - paraU * paraU) / 1000000;
                            double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;

                            if (column.Symbol.Family.Name == "圆形砼内交叉工字钢")
                            {
                                column.SetParameter("混凝土类型", "圆形");
                            }
                            else
                            {
                                column.SetParameter("混凝土类型", "矩形");
                            }
                            // Composite branches pass the m² value as a string through
                            // SetParameterValue, whereas the concrete-only and steel-only branches
                            // pass internal-unit doubles through SetParameter.
                            column.SetParameterValue("混凝土面积(m²)", (Math.Round(concreteArea, 3)).ToString());
                            column.SetParameter("型钢类型", "交叉工字钢");
                            column.SetParameterValue("型钢面积(m²)", (Math.Round(steelArea, 3)).ToString());
                        }
                        else if (column.Symbol.Family.Name == "圆形砼内工字钢" || column.Symbol.Family.Name == "矩形砼内工形钢柱")
                        {
                            double paraD = column.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraU = column.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraT = column.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraF = column.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double steelArea = (paraD * paraF * 2 + paraT * paraU - 2 * paraF * paraU) / 1000000;
                            double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;

                            if (column.Symbol.Family.Name == "圆形砼内工字钢")
                            {
                                column.SetParameter("混凝土类型", "圆形");
                            }
                            else
                            {
                                column.SetParameter("混凝土类型", "矩形");
                            }
                            column.SetParameterValue("混凝土面积(m²)", (Math.Round(concreteArea, 3)).ToString());
                            column.SetParameter("型钢类型", "工字钢");
                            column.SetParameterValue("型钢面积(m²)", (Math.Round(steelArea, 3)).ToString());
                        }
                        else if (column.Symbol.Family.Name == "圆形砼内圆形钢管" || column.Symbol.Family.Name == "矩形砼内圆形钢管")
                        {
                            double paraB = 0;
                            double areaSection = 0;
                            double paraH = column.Symbol.GetParameterDouble("H").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraU = column.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            if (column.Symbol.Family.Name == "矩形砼内圆形钢管")

                            {
                                paraB = column.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            }
                            if (column.Symbol.Family.Name == "矩形砼内圆形钢管")
                            {
                                areaSection = (System.Math.PI * (paraU * paraU - paraB * paraB) / 4) / 1000000;
                            }
                            else
                            {
                                areaSection = (System.Math.PI * (paraH * paraH - paraU * paraU) / 4) / 1000000;
                            }
                            double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - areaSection;  //混凝土的截面积=结构柱体积/结构柱高度-截面积
                            if (column.Symbol.Family.Name == "圆形砼内圆形钢管")
                            {
                                column.SetParameter("混凝土类型", "圆形");
                            }
                            else
                            {
                                column.SetParameter("混凝土类型", "矩形");
                            }
                            column.SetParameterValue("混凝土面积(m²)", (Math.Round(concreteArea, 3)).ToString());
                            column.SetParameter("型钢类型", "圆形钢管");
                            column.SetParameterValue("型钢面积(m²)", (Math.Round(areaSection, 3)).ToString());
                        }
                        else if (column.Symbol.Family.Name == "矩形砼内箱形钢柱")
                        {
                            double paraD = column.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraU = column.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraT = column.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraF = column.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double steelArea = 2 * (paraU * paraD + paraF * paraT - 2 * paraD * paraF) / 1000000;
                            double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                            column.SetParameter("混凝土类型", "矩形");
                            column.SetParameterValue("混凝土面积(m²)", (Math.Round(concreteArea, 3)).ToString());
                            column.SetParameter("型钢类型", "内箱形钢柱");
                            column.SetParameterValue("型钢面积(m²)", (Math.Round(steelArea, 3)).ToString());
                        }
                        else if (column.Symbol.Family.Name == "箱形钢管砼")                                                    //箱形钢管砼
                        {
                            double paraH = column.Symbol.GetParameterDouble("D").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraB = column.Symbol.GetParameterDouble("U").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraD = column.Symbol.GetParameterDouble("T").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraF = column.Symbol.GetParameterDouble("F").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double steelArea = 2 * (paraH * paraB + paraF * paraD - 2 * paraH * paraF) / 1000000;
                            double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - steelArea;
                            column.SetParameter("混凝土类型", "箱形");
                            column.SetParameterValue("混凝土面积(m²)", (Math.Round(concreteArea, 3)).ToString());
                            column.SetParameter("型钢类型", "箱形");
                            column.SetParameterValue("型钢面积(m²)", (Math.Round(steelArea, 3)).ToString());
                        }
                        else if (column.Symbol.Family.Name == "圆形钢管砼")                                                     //圆形钢管砼
                        {
                            double paraH = column.Symbol.GetParameterDouble("H").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double paraB = column.Symbol.GetParameterDouble("B").ConvertFromAPI(DisplayUnitType.DUT_MILLIMETERS);
                            double areaSection = Math.PI * (paraB * paraB - paraH * paraH) / 4 / 1000000;
                            double concreteArea = column.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED).ConvertFromAPI(DisplayUnitType.DUT_CUBIC_METERS) / height.ConvertFromAPI() * 1000 - areaSection;
                            column.SetParameter("混凝土类型", "圆形");
                            column.SetParameterValue("混凝土面积(m²)", (Math.Round(concreteArea, 3)).ToString());
                            column.SetParameter("型钢类型", "圆形钢管");
                            column.SetParameterValue("型钢面积(m²)", (Math.Round(areaSection, 3)).ToString());
                        }
                        else
                        {
                            column.SetParameter("混凝土类型", "");
                            column.SetParameter("混凝土面积(m²)", 0d);
                            column.SetParameter("型钢类型", "");
                            column.SetParameter("型钢面积(m²)", 0d);
                        }
                        // Height is written in internal units, each volume is the area parameter
                        // read back times that height, and the added-volume parameters are reset
                        // to empty and 0.
                        column.SetParameter("柱高", height);
                        column.SetParameter("增加体积名称", "");
                        column.SetParameter("增加体积(m³)", 0d);
                        column.SetParameter("混凝土体积(m³)", column.GetParameterDouble("混凝土面积(m²)") * height);
                        column.SetParameter("型钢体积(m³)", column.GetParameterDouble("型钢面积(m²)") * height);

                    }
                }

                // Commit happens only after every element is written; a failure on any element
                // jumps to the rollback instead.
                trans.Commit();
                
            }
            catch
            {trans.RollBack();}
        }


        /// <summary>
        /// 准备共享参数
        /// </summary>
        private void PrepareSharedParameters()
        {
            // Every parameter is bound to the structural column category only.
            List<BuiltInCategory> bicList = new List<BuiltInCategory>();
            bicList.Add(BuiltInCategory.OST_StructuralColumns);

            Transaction trans = new Transaction(wrapper.Doc, "Create Schedule");
            trans.Start();

            try
            {
                // Maps each ColumnArray name to a parameter type: the three volume names to
                // Volume, 柱高 to Length, the two area names to Area and the other eight to Text,
                // all in the same shared parameter file and group.
                foreach (string p in ColumnArray)
                {
                    if (p == "增加体积(m³)" || p == "混凝土体积(m³)" || p == "型钢体积(m³)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, p, bicList, ParameterType.Volume, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (p == "柱高")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, p, bicList, ParameterType.Length, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else if (p == "混凝土面积(m²)" || p == "型钢面积(m²)")
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, p, bicList, ParameterType.Area, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                    else
                    {
                        ExtendForSharedParameter.BindSharedParameter(ExternalDataWrapper.Current.UIApp, p, bicList, ParameterType.Text, "ZentanorSharedParameters.txt", "ZentanorParameters", false, true);
                    }
                }
                // One commit covers all 14 bindings; any exception rolls them all back with no
                // message.
                trans.Commit();
            }
            catch
            { trans.RollBack(); }
        }

        /// <summary>
        /// Disposes the component container when disposing, then lets the base form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills a group box, and a bottom-right panel holds the
        /// schedule, export and close buttons; it also hooks Load to ColListCreat_Load_1, which
        /// later resets the grid's column count to 17.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvView = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSchedule = new System.Windows.Forms.Button();
            this.btnOutExcel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.dgvView);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(773, 480);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "统计结果";
            // 
            // dgvView
            // 
            this.dgvView.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Both;
            this.dgvView.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.dgvView.ColumnInfo = "10,1,0,0,0,75,Columns:";
            this.dgvView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvView.Location = new System.Drawing.Point(3, 17);
            this.dgvView.Name = "dgvView";
            this.dgvView.Rows.DefaultSize = 18;
            this.dgvView.Size = new System.Drawing.Size(767, 460);
            this.dgvView.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnSchedule);
            this.panel2.Controls.Add(this.btnOutExcel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(361, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(412, 43);
            this.panel2.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(301, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(94, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSchedule
            // 
            this.btnSchedule.Location = new System.Drawing.Point(101, 9);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Size = new System.Drawing.Size(94, 25);
            this.btnSchedule.TabIndex = 1;
            this.btnSchedule.Text = "创建明细表";
            this.btnSchedule.UseVisualStyleBackColor = true;
            this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
            // 
            // btnOutExcel
            // 
            this.btnOutExcel.Location = new System.Drawing.Point(201, 9);
            this.btnOutExcel.Name = "btnOutExcel";
            this.btnOutExcel.Size = new System.Drawing.Size(94, 25);
            this.btnOutExcel.TabIndex = 1;
            this.btnOutExcel.Text = "导出Excel";
            this.btnOutExcel.UseVisualStyleBackColor = true;
            this.btnOutExcel.Click += new System.EventHandler(this.btnOutExcel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(5, 485);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(773, 43);
            this.panel1.TabIndex = 3;
            // 
            // ColListCreat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 533);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "ColListCreat";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "结构柱明细表";
            this.Load += new System.EventHandler(this.ColListCreat_Load_1);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }

}
