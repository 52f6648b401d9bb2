/*
 * Collects the parameters for creating a full stair from a WinForms dialog and exposes them
 * through read-only properties that the base class and the stairs interfaces can consume. Each
 * getter reads its control at the moment it is called, so values always reflect the current dialog
 * state and nothing is cached. Optional parts (tread and riser, slab, stair beam, landing beam)
 * are gated by checkboxes: unchecked yields null or the enum default. Some values are fixed
 * regardless of input: both level offsets are 0, runs are always equalized, and the side width and
 * landing width are null. Execute hands the collected settings off to ExecuteCommandNew.
 */
using System.Windows.Forms;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.Stairies.Creation;
using ZENTANOR.Stairies.Service;

using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Forms
{
    /// <summary>
    /// 整跑楼梯参数设置
    /// </summary>
    public partial class AllStairsSetup : BaseStairsSetup, IStairsSetup, IStairsConfig
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public AllStairsSetup()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the designer-created controls must exist
            // before the base class can configure the form.
            base.AutoConfigForm();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Hides the base member with new and returns this dialog itself, so callers reaching the
        /// property through this type get the form instance.
        /// </summary>
        public new System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        public StairsStyles StairsStyle
        {
            get
            {
                // The stair creation style is not read from a single control here; the form itself
                // is handed to WinHelper to determine it.
                return WinHelper.GetStairsCreateType(this);
            }
        }

        public Level BaseLevel
        {
            get
            {
                // Returns the Level stored as the tag of the selected base level entry.
                return drpBaseLevels.GetTagItemT<Level>();
            }
        }

        public Level TopLevelR
        {
            get
            {
                return drpTopLevels.GetTagItemT<Level>();
            }
        }

        public double BaseOffset
        {
            get
            {
                return 0;
            }
        }

        public double TopOffset
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// 踏步宽度
        /// </summary>
        public double TreadDepth
        {
            get
            {
                // GetDouble yields a nullable value here; an empty or unparsable tread depth
                // becomes 0 rather than null.
                double? wrk = this.drpTreadDepth.GetDouble();
                if (wrk.HasValue)
                {
                    return wrk.Value;
                }
                return 0;
            }
        }

        /// <summary>
        /// 踏步高度
        /// </summary>
        public double RiserHeight
        {
            get
            {
                return txtRiserHeight.GetDouble(0);
            }
        }

        /// <summary>
        /// 总踏步数
        /// </summary>
        public int RisersNumberTotal
        {
            get
            {
                // The as-cast yields null when nothing is selected or the item is not a
                // StepWidthConfigItem, and the total then falls back to 0.
                var wrk = this.drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (wrk != null)
                {
                    return wrk.Step;
                }
                return 0;
            }
        }

        public int RisersNumber1
        {
            get
            {
                var wrk = this.drpRisersNumber1.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (wrk != null)
                {
                    return wrk.Step;
                }
                return 0;
            }
        }

        public int RisersNumber2
        {
            get
            {
                var wrk = this.drpRisersNumber2.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (wrk != null)
                {
                    return wrk.Step;
                }
                return 0;
            }
        }

        public int RisersNumber3
        {
            get
            {
                // The third run gets whatever the first two runs leave over: a total of 30 with
                // runs of 10 and 9 leaves 11. Nothing clamps the result, so an unselected total of
                // 0 with runs of 10 and 10 gives -20.
                return RisersNumberTotal - RisersNumber1 - RisersNumber2;
            }
        }

        /// <summary>
        /// 宽度
        /// </summary>
        public double RunWidth
        {
            get
            {
                // Unlike the riser and span fields, 1200 rather than 0 is passed to GetDouble for
                // the run width.
                return txtRunWidth.GetDouble(1200);
            }
        }

        /// <summary>
        /// 侧面宽度
        /// </summary>
        public double? RunWidthSide
        {
            get
            {
                return null;
            }
        }

        public double StairsSpan
        {
            get
            {
                return txtStairsSpan.GetDouble(0);
            }
        }

        public double StairsSlope
        {
            get
            {
                return this.txtStairsSlope.GetDouble(0);
            }
        }

        /// <summary>
        /// 楼梯类型
        /// </summary>
        public StairTypeOptions StairTypeOption
        {
            get
            {
                object wrk = this.drpStairsTypes.GetTagItem();
                if (wrk != null)
                {
                    // The tag of the selected stairs type entry is unboxed as the enum; with no
                    // tag the plate stair option 板式梯 is used.
                    return (StairTypeOptions)wrk;
                }
                return StairTypeOptions.板式梯;
            }
        }

        /// <summary>
        /// 梯梁类型
        /// </summary>
        public StairBeamOptions StairBeamOption
        {
            get
            {
                StairBeamOptions? wrk = null;
                var wrkTag = this.drpBeamTypes.GetTagItem();
                if (wrkTag != null)
                {
                    wrk = (StairBeamOptions)wrkTag;
                }
                if (wrk.HasValue)
                {
                    // When the beam type is 正梁 or 反梁, the result is not the beam type itself but
                    // 有平台梁 or 无平台梁, decided by the landing beam checkbox. For example, 反梁 with
                    // chkLandingBeam unchecked returns 无平台梁. Any other tagged value is returned
                    // unchanged.
                    if (wrk.Value == StairBeamOptions.正梁 || wrk.Value == StairBeamOptions.反梁)
                    {
                        if (this.chkLandingBeam.Checked)
                            return StairBeamOptions.有平台梁;
                        else
                            return StairBeamOptions.无平台梁;
                    }
                    return wrk.Value;
                }

                // Reached only when the beam dropdown has no tag. A 板式梯 stair type gives 有平台梁 and
                // 梁式梯 gives 正梁. Because StairTypeOption itself falls back to 板式梯, an empty stairs
                // type also ends up as 有平台梁.
                switch (this.StairTypeOption)
                {
                    case StairTypeOptions.板式梯:
                        return StairBeamOptions.有平台梁;
                    case StairTypeOptions.梁式梯:
                        return StairBeamOptions.正梁;
                }
                return StairBeamOptions.有平台梁;
            }
        }

        public double? TreadThickness
        {
            get
            {
                // Null tells the consumer that tread and riser are not modeled; both thicknesses
                // share this single checkbox.
                if (!chkTreadRiser.Checked)
                {
                    return null;
                }
                // 30 is passed to GetDouble for the tread thickness, the same value used for the
                // riser thickness.
                return drpTreadThickness.GetDouble(30);
            }
        }

        public double? RiserThickness
        {
            get
            {
                if (!chkTreadRiser.Checked)
                {
                    return null;
                }
                return drpRiserThickness.GetDouble(30);
            }
        }

        public double? SlabThickness
        {
            get
            {
                if (!chkStairSlab.Checked)
                {
                    return null;
                }
                return drpSlabThickness.GetDouble(100);
            }
        }

        public SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                if (!chkStairSlab.Checked)
                {
                    // Unchecked slab returns the enum's zero value, whereas a checked slab with no
                    // tag returns 平滑式, so these two cases can differ.
                    return default(SlabUnderFaceStyles);
                }
                object wrk = this.drpSlabUnderFace.GetTagItem();
                if (wrk != null)
                {
                    return (SlabUnderFaceStyles)wrk;
                }
                return SlabUnderFaceStyles.平滑式;
            }
        }

        public double? StairBeamWidth
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return null;
                }
                // Beam width and height pass 250 and 300 to GetDouble; the landing beam getters
                // below use the same pair.
                return drpStairBeamWidth.GetDouble(250);
            }
        }

        public double? StairBeamHeight
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return null;
                }
                return drpStairBeamHeight.GetDouble(300);
            }
        }

        public StairBeamPositions StairBeamPosition
        {
            get
            {
                // This is gated on chkStairBeam, like the other stair beam values.
                if (!chkStairBeam.Checked)
                {
                    return default(StairBeamPositions);
                }
                // With the beam enabled but no position tagged, 两侧 is returned.
                object wrk = this.drpStairBeamPosition.GetTagItem();
                if (wrk != null)
                {
                    return (StairBeamPositions)wrk;
                }
                return StairBeamPositions.两侧;
            }
        }

        public double? StairBeamToTreadLen
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return null;
                }
                // 0 is passed to GetDouble for the beam-to-tread distance.
                return drpStairBeamToTreadLen.GetDouble(0);
            }
        }

        public double? LandingBeamWidth
        {
            get
            {
                if (!chkLandingBeam.Checked)
                {
                    return null;
                }
                // The landing beam values depend only on chkLandingBeam, which is also the
                // checkbox StairBeamOption reads for the 正梁 and 反梁 case.
                return drpLandingBeamWidth.GetDouble(250);
            }
        }

        public double? LandingBeamHeight
        {
            get
            {
                if (!chkLandingBeam.Checked)
                {
                    return null;
                }
                return drpLandingBeamHeight.GetDouble(300);
            }
        }

        public double? RunParallelOffset
        {
            get
            {
                var wrk = txtRunParallelOffset.Value;
                // An empty offset box yields 300, so this property never returns null even though
                // its type is nullable.
                if (wrk.HasValue) return txtRunParallelOffset.Value;
                else return 300;
            }
        }

        public bool EqualizeRuns
        {
            get
            {
                // Runs are always equalized; there is no control for this choice on the dialog.
                return true;
            }
        }

        /// <summary>
        /// 楼梯平台宽度
        /// </summary>
        public double? LandingWidth
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// 楼梯平台1长度
        /// </summary>
        public double? LandingLength1
        {
            get
            {
                var wrk = txtLandingLength1.Value;
                // An empty first landing length becomes 1200; the second landing below uses the
                // same value.
                if (wrk.HasValue) return txtLandingLength1.Value;
                else return 1200;
            }
        }

        /// <summary>
        /// 楼梯平台2长度
        /// </summary>
        public double? LandingLength2
        {
            get
            {
                var wrk = txtLandingLength2.Value;
                if (wrk.HasValue) return txtLandingLength2.Value;
                else return 1200;
            }
        }

        public LangdingTypeOptions LangdingTypeOption
        {
            get
            {
                // The tag is unboxed without a null check, so the selected landing type entry must
                // carry a LangdingTypeOptions tag.
                return (LangdingTypeOptions)(drpLandingTypes.GetTagItem());
            }
        }

        /// <summary>
        /// 楼梯扶手
        /// </summary>
        public HandRailOptions HandRailOption
        {
            get
            {
                // The two railing checkboxes map to four outcomes: both checked, left only, right
                // only, or 无 when neither is checked.
                if (chkRailingLeft.Checked && chkRailingRight.Checked)
                {
                    return HandRailOptions.左侧扶手_右侧扶手;
                }
                else if (chkRailingLeft.Checked)
                {
                    return HandRailOptions.左侧扶手;
                }
                else if (chkRailingRight.Checked)
                {
                    return HandRailOptions.右侧扶手;
                }
                else
                {
                    return HandRailOptions.无;
                }
            }
        }

        /// <summary>
        /// 楼梯绘制位置
        /// </summary>
        public InsertLocations InsertLocation
        {
            // The insert location is owned by the image preview control rather than by a separate
            // input field.
            get { return this.txtImagePrev.InsertLocation; }
        }

        /// <summary>
        /// 参数
        /// </summary>
        public NamedParamSet Parameters
        {
            get
            {
                // A new, empty parameter set is created on every access, so changes made to one
                // instance are not seen by the next call.
                return new NamedParamSet();
            }
        }

        public void Execute()
        {
            // Execute does no work of its own and delegates straight to ExecuteCommandNew.
            ExecuteCommandNew();
        }

        #endregion
    }
}
