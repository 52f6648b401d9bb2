/*
 * Runs a modeless Revit dialog that collects settings for one portal-frame steel beam and exposes
 * them through the ISTSBeamSetup and ISTSBeamConfig members that STSBeamCreation reads.
 * InitializeData fills the family, steel grade, slope and split-method lists, calls LoadFormData,
 * then runs the family handler by hand so the dependent controls match the loaded family, and
 * finally registers the creation command. Choosing a family fixes the segment count, the pictures
 * and the section-size list. The split-method handler then rebuilds the ratio field from that
 * count, so the count must be written first. Parameters turns the current selections into named
 * family parameters and parses the section string and the ratio text on every read.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
#endregion

namespace ZENTANOR.RevitBeam.STS
{
    /// <summary>
    ///     门式刚架--梁创建
    /// </summary>
    public partial class STSBeamSetup : ModelessForm, ISTSBeamSetup, ISTSBeamConfig
    {
        //始端加劲肋宽度
        private const BuiltInParameter StartStiffenerWidthParameter = (BuiltInParameter)(-1001571);
        //终端加劲肋宽度
        private const BuiltInParameter EndStiffenerWidthParameter = (BuiltInParameter)(-1001572);
        //加劲肋角度设置
        private const BuiltInParameter StiffenerAngleParameter = (BuiltInParameter)(-1013413);
        //加劲肋预制长度
        private const BuiltInParameter StiffenerLengthParameter = (BuiltInParameter)(-1013414);

        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="wrapper"></param>
        public STSBeamSetup(ExternalDataWrapper wrapper)
        {
            // The designer-built controls must exist before AutoConfigForm runs, so this order is
            // required.
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        ///     数据绑定
        /// </summary>
        protected override void InitializeData()
        {
            // The base setup runs first, and the list binding and handler calls below depend on
            // the controls being ready.
            base.InitializeData();
            //族名
            string[] beamFamilys =
            {
                "等截面梁-1a",
                "变截面梁-2a",
                "变截面梁-2b",
                "变截面梁-3a"
            };
            //钢材牌号
            string[] materials = {"Q235", "Q345", "Q390", "Q420"};
            //坡度
            double[] values = {10, 15, 20};
            // keys and values are parallel arrays, so the text "1 ： 15" is paired with the value
            // 15; Parameters later reads that value back as a double.
            string[] keys = {"1 ： 10", "1 ： 15", "1 ： 20"};
            //分段方式
            string[] splitType = {"等分", "不等分"};
            //界面数据赋值
            this.drpFamilys.DataBindEx(beamFamilys);
            this.drpMaterials.DataBindEx(materials);
            // LoadItemsT pairs each display key with its numeric value by position, so both arrays
            // must keep the same length and order.
            this.drpSlopes.LoadItemsT(values, keys);
            this.drpSplitFuns.DataBindEx(splitType);
            // These two SizeMode values replace the Zoom mode set in the designer for both picture
            // boxes.
            picMainParams.SizeMode = PictureBoxSizeMode.CenterImage;
            picSectionParams.SizeMode = PictureBoxSizeMode.StretchImage;
            // The segment count comes only from the family choice in
            // drpFamilys_SelectedIndexChanged, so the user cannot edit it.
            txtSplitCount.ReadOnly = true;
            // Starts disabled because the single-segment family is the default case; the family
            // handler enables it for the two- and three-segment families.
            this.drpSplitFuns.Enabled = false;
            // LoadFormData runs after the lists are bound, so any values it restores can match
            // existing items.
            LoadFormData();
            // The handler is called directly because restoring or binding a selection may not
            // raise SelectedIndexChanged, and the split count, pictures and section list would
            // otherwise stay out of step with the family.
            drpFamilys_SelectedIndexChanged(null, null);

            // The lambda is passed to ExecuteCommand. Each time it runs, it builds a new
            // STSBeamCreation that reads this form's current settings through its interfaces and
            // returns the result of Create.
            ExecuteCommand(() =>
            {
                var createObj = new STSBeamCreation(wrapper, this);
                return createObj.Create();
            });
        }

        /// <summary>
        ///     梁族变化刷新图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drpFamilys_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is dereferenced directly, so a family must already be selected before
            // this handler runs.
            string strFamilyType = drpFamilys.SelectedItem.ToString();
            switch (strFamilyType)
            {
                case "等截面梁-1a":
                // default shares the constant-section branch, so any unmatched family text is
                // treated as a single segment.
                default:
                    this.txtSplitCount.Text = 1.ToString();
                    // Every family change resets the split method to equal division, which also
                    // resets the ratio field below.
                    this.drpSplitFuns.SelectItemBykey("等分");
                    this.drpSplitFuns.Enabled = false;
                    break;
                case "变截面梁-2a":
                case "变截面梁-2b":
                    this.txtSplitCount.Text = 2.ToString();
                    this.drpSplitFuns.SelectItemBykey("等分");
                    this.drpSplitFuns.Enabled = true;
                    break;
                case "变截面梁-3a":
                    this.txtSplitCount.Text = 3.ToString();
                    this.drpSplitFuns.SelectItemBykey("等分");
                    this.drpSplitFuns.Enabled = true;
                    break;
            }
            //處理比例分段
            this.drpSplitFuns_SelectedIndexChanged(null, null);
            // sectionNames is assigned in every branch, including default, before it is loaded
            // into the list.
            string[] sectionNames = null;
            switch (strFamilyType)
            {
                case "等截面梁-1a":
                default:
                    // Each branch of this second switch changes the two pictures and the section
                    // list together. The constant-section sizes have four numbers and the
                    // variable-section sizes have five once parsed.
                    picMainParams.Image = ResSTSBeamPics.BeamEq1A;
                    picSectionParams.Image = ResSTSBeamPics.EqSectionParam;
                    sectionNames = new[]
                    {
                        //截面高度 翼缘宽度*腹板厚度*翼缘厚度
                        "300*250*6*8",
                        "400*250*6*8",
                        "400*250*6*10",
                        "400*250*6*12",

                        "450*250*6*8",
                        "450*250*6*10",
                        "450*250*6*12",

                        "500*250*6*10",
                        "500*250*6*12",
                        "500*250*8*12",
                        "500*300*6*12",

                        "550*250*6*12",
                        "550*250*8*14",
                        "550*300*6*12",

                        "600*250*6*12",
                        "600*250*8*14",
                        "600*300*6*12",
                        "600*300*8*12",

                        "650*250*6*12",
                        "650*300*6*12",
                        "650*300*8*12",
                        "650*300*8*14",

                        "700*250*6*12",
                        "700*300*6*12",
                        "700*300*8*12",
                        "700*300*8*14",

                        "750*300*6*12",
                        "750*300*8*14",

                        "800*300*6*12",
                        "800*350*8*12",
                        "850*300*8*14"
                    };
                    break;
                case "变截面梁-2a":
                    picMainParams.Image = ResSTSBeamPics.BeamUnEq2A;
                    picSectionParams.Image = ResSTSBeamPics.UnEqSectionParam;
                    // The bracketed pair gives the two end heights. SectionParams flattens
                    // "(500-300)*160*5*6" into 500, 300, 160, 5, 6.
                    sectionNames = new[]
                    {
                        //截面高度 左端高度*右端高度*翼缘宽度*腹板厚度*翼缘厚度
                        "(500-300)*160*5*6",
                        "(600-400)*160*6*8",
                        "(650-300)*180*5*6",
                        "(700-300)*180*5*6",
                        "(700-400)*160*6*8",
                        "(750-300)*180*5*8",
                        "(750-450)*160*6*8",
                        "(750-500)*200*6*8",
                        "(800-300)*180*6*8",
                        "(850-500)*160*6*8",
                        "(850-500)*180*6*8",
                        "(850-600)*180*6*8",
                        "(850-600)*200*6*8",
                        "(900-400)*200*6*8",
                        "(900-600)*160*6*8",
                        "(900-600)*210*6*8",
                        "(900-700)*200*6*8",
                        "(950-600)*200*6*8",
                        "(950-600)*210*6*10",
                        "(1000-600)*180*6*8",
                        "(1000-600)*220*6*10",
                        "(1000-650)*220*6*8",
                        "(1000-650)*220*6*10",
                        "(1050-650)*210*8*10",
                        "(1100-750)*230*8*10",
                        "(1200-600)*220*8*10",
                        "(1350-650)*220*8*10",
                        "(1400-750)*250*8*10"
                    };
                    break;
                case "变截面梁-2b":
                    picMainParams.Image = ResSTSBeamPics.BeanUnEq2B;
                    picSectionParams.Image = ResSTSBeamPics.UnEqSectionParam;
                    sectionNames = new[]
                    {
                        //截面高度 左端高度*右端高度*翼缘宽度*腹板厚度*翼缘厚度
                        "(600-450)*300*6*12",
                        "(600-450)*300*8*12",
                        "(650-500)*300*6*12",
                        "(650-500)*300*8*12",
                        "(650-500)*300*8*14",
                        "(650-500)*300*8*16",
                        "(700-400)*240*6*10",
                        "(700-500)*240*6*12",
                        "(700-500)*260*6*12",
                        "(700-550)*300*8*12",
                        "(700-550)*300*8*14",
                        "(700-550)*300*8*16",
                        "(700-550)*350*8*14",
                        "(750-600)*300*8*16",
                        "(750-600)*350*8*12",
                        "(750-600)*350*8*14",
                        "(750-600)*350*8*16",
                        "(800-450)*240*6*10",
                        "(800-500)*240*6*10",
                        "(800-550)*260*6*10",
                        "(800-550)*260*6*12",
                        "(800-600)*240*6*10",
                        "(800-650)*260*6*12",
                        "(800-650)*280*6*12",
                        "(800-650)*300*6*12",
                        "(800-650)*300*8*14",
                        "(800-650)*300*8*16",
                        "(800-650)*350*8*14",
                        "(800-650)*350*8*16",
                        "(800-700)*240*6*10",
                        "(800-750)*300*6*12",
                        "(850-600)*300*6*12",
                        "(850-700)*300*6*12",
                        "(850-700)*300*8*16",
                        "(850-700)*350*8*14",
                        "(850-700)*350*8*16",
                        "(850-700)*350*8*18",
                        "(850-700)*400*8*14",
                        "(850-700)*400*8*16",
                        "(850-750)*240*6*10",
                        "(850-750)*240*6*12",
                        "(850-750)*260*6*12",
                        "(900-500)*280*6*12",
                        "(900-650)*280*6*12",
                        "(900-700)*260*6*10",
                        "(900-700)*260*6*12",
                        "(900-700)*280*6*12",
                        "(900-700)*300*6*12",
                        "(900-750)*300*6*12",
                        "(900-750)*300*6*14",
                        "(900-750)*300*8*16",
                        "(900-750)*350*8*18",
                        "(900-750)*350*10*20",
                        "(900-750)*400*8*16",
                        "(900-800)*280*6*12",
                        "(900-800)*300*6*12",
                        "(900-800)*300*6*14",
                        "(900-850)*300*6*12",
                        "(950-800)*350*8*14",
                        "(950-800)*350*8*16",
                        "(950-800)*350*8*18",
                        "(950-800)*400*8*16",
                        "(950-800)*400*8*18",
                        "(1000-850)*300*8*12",
                        "(1000-850)*400*8*18",
                        "(1000-900)*300*8*12",
                        "(1000-900)*320*8*12",
                        "(1000-900)*320*8*14",
                        "(1000-900)*340*8*14",
                        "(1050-900)*400*8*18",
                        "(1100-900)*300*8*12",
                        "(1100-900)*300*8*14",
                        "(1100-900)*320*8*14",
                        "(1100-900)*320*8*14",
                        "(1100-950)*400*10*20",
                        "(1100-1000)*320*8*14",
                        "(1100-1000)*340*8*14",
                        "(1100-1000)*360*8*14",
                        "(1150-900)*340*8*14"
                    };
                    break;
                case "变截面梁-3a":
                    picMainParams.Image = ResSTSBeamPics.BeamUnEq3A;
                    picSectionParams.Image = ResSTSBeamPics.UnEqSectionParam;
                    sectionNames = new[]
                    {
                        //截面高度 左端高度*右端高度*翼缘宽度*腹板厚度*翼缘厚度
                        "(1000-600)*180*8*10",
                        "(1100-700)*200*8*10",
                        "(1250-750)*210*8*10",
                        "(1350-850)*240*10*10",
                        "(1400-950)*240*10*10",
                        "(1550-1000)*250*10*10"
                    };
                    break;
            }
            // This replaces the section list with the sizes for the chosen family, so an earlier
            // selection from another family is not kept.
            drpListSectionArgs.LoadItems(sectionNames);
            // Signals that form values have changed after the family, count, ratio and section
            // list were all updated.
            RaiseValueChanged();
        }

        private void drpSplitFuns_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no split method selected, the ratio field is left as it is.
            if (drpSplitFuns.SelectedItem == null)
                return;
            // The count is read from the text that drpFamilys_SelectedIndexChanged wrote, which is
            // always "1", "2" or "3".
            int splitCount = Convert.ToInt32(txtSplitCount.Text.Trim());
            string splitType = drpSplitFuns.SelectedItem.ToString();
            // The old mask is cleared first so that the default ratio text below is not reshaped
            // by a mask from an earlier count.
            txtSplitValue.Mask = string.Empty;
            switch (splitCount)
            {
                case 1:
                    // A single segment has one part, so its ratio is fixed at "1" and cannot be
                    // edited.
                    txtSplitValue.Text = "1";
                    txtSplitValue.Enabled = false;
                    break;
                case 2:
                    // Setting the default text before choosing the mode means the equal split
                    // shows "1：1" in a disabled box.
                    txtSplitValue.Text = "1：1";
                    switch (splitType)
                    {
                        case "等分":
                            txtSplitValue.Enabled = false;
                            break;
                        case "不等分":
                            txtSplitValue.Enabled = true;
                            // In the mask, each 9 allows one optional digit and the full-width
                            // colon is a literal. For example, "2：1" sets a 2:1 split, and each
                            // part can be from 0 to 9.
                            txtSplitValue.Mask = "9：9";
                            break;
                    }
                    break;
                case 3:
                    txtSplitValue.Text = "1：1：1";
                    switch (splitType)
                    {
                        case "等分":
                            txtSplitValue.Enabled = false;
                            break;
                        case "不等分":
                            txtSplitValue.Enabled = true;
                            // This is the same one-digit-per-part mask with three parts, so
                            // "1：2：1" can be entered.
                            txtSplitValue.Mask = "9：9：9";
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Parses the chosen section string into its numbers. For example, "(600-450)*300*6*12"
        /// loses its brackets, its dash becomes '*', and splitting gives 600, 450, 300, 6, 12,
        /// while "300*250*6*8" gives four numbers.
        /// </summary>
        private double[] SectionParams
        {
            get
            {
                //600*200*8*10
                string strArgs = drpListSectionArgs.Text.Trim();
                if (strArgs.Length <= 0)
                    return new[] {600.0, 200, 8, 10};
                // The dash is replaced by '*' so that both end heights become separate fields for
                // the split.
                strArgs = strArgs.Replace("(", "").Replace(")", "").Replace("-", "*");
                string[] strList = strArgs.Split(new[] {'*'}, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    var argList = new List<double>();
                    foreach (string arg in strList)
                    {
                        argList.Add(Convert.ToDouble(arg));
                    }
                    return argList.ToArray();
                }
                catch
                {
                    return new[] {600.0, 200, 8, 10};
                }
            }
        }

        #region #interface

        /// <summary>
        ///     钢梁类型
        /// </summary>
        /// <summary>
        ///     底部标高：梁放在当前视图的标高上
        /// </summary>
        public Level BaseLevel
        {
            // Beams are placed on the level that generates the active view held by wrapper.
            get { return wrapper.ActiveView.GenLevel; }
        }

        public BeamTypes BeamType
        {
            // Every request from this form is for a single beam.
            get { return BeamTypes.Single; }
        }

        /// <summary>
        ///     钢梁门式刚架梁类型
        /// </summary>
        public BeamCategorys BeamCategory
        {
            get
            {
                // Maps the family text to its enum value. Any text that matches none of the cases
                // also returns BeamUnEq3A.
                string strFamilyType = drpFamilys.SelectedItem.ToString();
                switch (strFamilyType)
                {
                    case "等截面梁-1a":
                        return BeamCategorys.BeamEq1A;
                    case "变截面梁-2a":
                        return BeamCategorys.BeamUnEq2A;
                    case "变截面梁-2b":
                        return BeamCategorys.BeanUnEq2B;
                    case "变截面梁-3a":
                        return BeamCategorys.BeamUnEq3A;
                }
                return BeamCategorys.BeamUnEq3A;
            }
        }

        /// <summary>
        ///     梁类型 赋值
        /// </summary>
        public NamedParamSet Parameters
        {
            get
            {
                // A new parameter set is built on each read, so it shows the controls as they are
                // at that moment.
                var parametersValue = new NamedParamSet();
                //坡度
                parametersValue.Add(new NamedParam("斜梁坡度", 1.0 / this.drpSlopes.GetDouble(15)));
                //钢材牌号
                parametersValue.Add(new NamedParam("钢材牌号", drpMaterials.SelectedItem.ToString()));

                //始端加劲肋宽度
                parametersValue.Add(new NamedParam(StartStiffenerWidthParameter, 0.0.ToAPI()));
                //终端加劲肋宽度
                parametersValue.Add(new NamedParam(EndStiffenerWidthParameter, 0.0.ToAPI()));
                //加劲肋角度设置
                parametersValue.Add(new NamedParam(StiffenerAngleParameter, 2));
                //加劲肋预制长度
                parametersValue.Add(new NamedParam(StiffenerLengthParameter, 0));

                //分段比
                string[] splitType = null;
                string strFamilyType = drpFamilys.SelectedItem.ToString();
                switch (strFamilyType)
                {
                    case "等截面梁-1a":
                        // The constant-section family leaves splitType null, so no ratio
                        // parameters are added for it.
                        break;
                    case "变截面梁-2a":
                    case "变截面梁-2b":
                        // The ratio text is split on the full-width colon and each part goes
                        // through int.TryParse. A blank part of a partly typed masked field is
                        // skipped below.
                        splitType = txtSplitValue.Text.Trim().Split('：');
                        break;
                    case "变截面梁-3a":
                        // For example, "1：2：1" splits into "1", "2" and "1", which become 分段比1 =
                        // 1, 分段比2 = 2 and 分段比3 = 1.
                        splitType = txtSplitValue.Text.Trim().Split('：');
                        break;
                }
                if (splitType != null)
                {
                    // The ratio parameters are numbered from 1 ("分段比1", "分段比2", ...), one for each
                    // non-blank part of the ratio text.
                    int index = 1;
                    foreach (string st in splitType)
                    {
                        int ratio;
                        if (int.TryParse(st.Trim(), out ratio))
                            parametersValue.Add(new NamedParam("分段比" + index, ratio));
                        // index increases even when a part fails to parse, so each number follows
                        // the part's position. For example, " ：3" adds only 分段比2 = 3.
                        index++;
                    }
                }
                //截面尺寸
                double[] sectionArgs = SectionParams;
                // A count of four means a constant-section string; any other count is read as H1,
                // H2, B, tw and tf, in that order.
                if (sectionArgs.Length == 4)
                {
                    //等截面梁-1a
                    parametersValue.Add(new NamedParam("截面高度H", sectionArgs[0].ToAPI()));
                    // Every section value goes through ToAPI before it is stored, just like the
                    // stiffener widths.
                    parametersValue.Add(new NamedParam("翼缘宽度B", sectionArgs[1].ToAPI()));
                    parametersValue.Add(new NamedParam("腹板厚度tw", sectionArgs[2].ToAPI()));
                    parametersValue.Add(new NamedParam("翼缘厚度tf", sectionArgs[3].ToAPI()));
                }
                else
                {
                    //变截面梁-2a  "变截面梁-2b",  "变截面梁-3a"
                    parametersValue.Add(new NamedParam("截面高度H1", sectionArgs[0].ToAPI()));
                    parametersValue.Add(new NamedParam("截面高度H2", sectionArgs[1].ToAPI()));
                    parametersValue.Add(new NamedParam("翼缘宽度B", sectionArgs[2].ToAPI()));
                    parametersValue.Add(new NamedParam("腹板厚度tw", sectionArgs[3].ToAPI()));
                    parametersValue.Add(new NamedParam("翼缘厚度tf", sectionArgs[4].ToAPI()));
                }
                return parametersValue;
            }
        }

        public bool ValidateParams()
        {
            // The form is accepted as it is, and no field is checked here.
            return true;
        }

        /// <summary>
        ///     创建类型
        /// </summary>
        public CreateStyles CreateType
        {
            get
            {
                // The checks run in order and fall back to UseLine, so the pick-point option wins
                // if more than one is set. Normally only one radio button in the group is checked.
                if (chkUsePickPoint.Checked)
                    return CreateStyles.UseLine;
                // Reached only when the pick-point option is not checked.
                if (chkUseGrid.Checked)
                    return CreateStyles.UseGrid;
                if (chkUseRange.Checked)
                    return CreateStyles.UseArea;
                return CreateStyles.UseLine;
            }
        }

        /// <summary>
        ///     拥有者
        /// </summary>
        public Form OwnerForm
        {
            // The form returns itself so the creation code can use it as the owner window.
            get { return this; }
        }

        #endregion
    }
}
