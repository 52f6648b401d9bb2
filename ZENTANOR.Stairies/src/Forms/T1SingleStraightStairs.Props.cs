/*
 * Exposes the form's current control values as typed stair parameters for one straight run. Each
 * getter reads its control when it is called, so the values follow the latest UI state and nothing
 * is cached here. Checkboxes gate the optional members: an unchecked group yields null, 0 or a
 * fixed enum value instead of the dropdown value. A dropdown that yields no number falls back to a
 * hard-coded default. Members for second and third runs, side widths and landings return fixed
 * values, and ValidateParams guards the base and top level pair that the riser calculations depend
 * on.
 */
namespace ZENTANOR.Stairies.Forms
{
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.DotNetDll.WinForms;
    using ZENTANOR.RevitBaseDll;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.Stairies.Service;

    /// <summary>
    /// Summary description for T1SingleStraightStairs. 单跑直梯
    /// </summary>
    public partial class T1SingleStraightStairs
    {
        #region IStairs Members

        /// <summary></summary>
        /// <value></value>
        public ZENTANOR.DotNetDll.WinForms.InsertLocations InsertLocation
        {
            get
            {
                // The insertion corner comes from the preview picture box, where the user clicks
                // one corner of the preview image.
                return this.txtImagePrev.InsertLocation;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>The <see cref="bool"/>.</returns>
        public virtual bool ValidateParams()
        {
            //楼层高度
            var levelBase = this.BaseLevel;
            // ValidateParams treats a null level as nothing selected in that dropdown.
            var levelTop = this.TopLevelR;
            if (levelBase == null || levelTop == null)
            {
                MessageShowBase.Infomation("底部标高和顶部标高必须选择！");
                return false;
            }
            else if (levelBase.Elevation.IsThanEq(levelTop.Elevation))
            {
                MessageShowBase.Infomation("底部标高和顶部标高不合法！");
                return false;
            }

            //踏步及级数相关参数
            //楼层高度
            var height1 = levelTop.Elevation.FromAPI() - levelBase.Elevation.FromAPI();
            // The floor height is compared after FromAPI conversion, so the 100 threshold is in
            // converted units. For example, a base at 0 and a top at 3000 give 3000, which passes.
            if (height1 < 100)
            {
                MessageShowBase.Infomation("上下标高所对应的楼层高度似乎太小！");
                return false;
            }

            // Only this point means both levels exist, the top is higher, and the height is at
            // least 100, which ComputeRiserTreadInfo relies on before it divides by the riser
            // count.
            return true;
        }

        #endregion IStairs Members 属性部分

        /// <summary>
        /// 用于显示此楼梯窗体的标题
        /// 外部调用通过此句柄，达到关闭窗体的目的
        /// </summary>
        public virtual Form OwnerForm
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual StairsStyles StairsStyle
        {
            get
            {
                return WinHelper.GetStairsCreateType(this);
            }
        }

        /// <summary>
        /// 取得底部的楼层
        /// </summary>
        public virtual Level BaseLevel
        {
            get
            {
                // The Level object is carried as the tag of the selected dropdown item, which
                // drpBaseLevels_SelectedIndexChanged also reads.
                return this.drpBaseLevels.GetTagItemT<Level>();
            }
        }

        /// <summary>
        /// 取得顶部的楼层
        /// </summary>
        public virtual Level TopLevelR
        {
            get
            {
                return this.drpTopLevels.GetTagItemT<Level>();
            }
        }

        /// <summary>
        /// 取得在指定底部标高上的偏移量
        /// </summary>
        public virtual double BaseOffset
        {
            get { return this.txtBaseOffset.GetDouble(0); }
        }

        /// <summary>
        /// 取得在指定顶部标高上的偏移量
        /// </summary>
        public virtual double TopOffset
        {
            get { return this.txtBaseOffset.GetDouble(0); }
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual double TreadDepth
        {
            get
            {
                // GetDouble returns a nullable value here, and a missing value becomes 0.
                // ComputeStairsSpanSlope multiplies and divides by this value.
                double? dVal = this.drpTreadDepth.GetDouble();
                return dVal ?? 0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual double RiserHeight
        {
            get
            {
                return this.txtRiserHeight.GetDouble(0);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual int RisersNumberTotal
        {
            // A single run has only one flight, so the total is just the first run's count, and
            // RisersNumber2 and RisersNumber3 stay 0.
            get { return this.RisersNumber1; }
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual int RisersNumber1
        {
            get
            {
                // The riser dropdown holds StepWidthConfigItem objects placed there by
                // ComputeRiserTreadInfo. No selection, or any other item type, gives 0, and
                // ComputeRiserTreadInfo reports 0 as bad data.
                var cfg1 = this.drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (cfg1 != null)
                {
                    return cfg1.Step;
                }

                return 0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public virtual int RisersNumber2
        {
            get { return 0; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public virtual int RisersNumber3
        {
            get { return 0; }
        }

        /// <summary>
        /// 取得楼梯宽度
        /// </summary>
        public virtual double RunWidth
        {
            get
            {
                // The 1200 fallback matches the width shown in the designer.
                return this.txtRunWidth.GetDouble(1200);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public virtual double? RunWidthSide
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// 取得梯段长度
        /// </summary>
        public virtual double StairsSpan
        {
            get
            {
                return this.txtStairsSpan.GetDouble(0);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual double StairsSlope
        {
            get
            {
                return this.txtStairsSlope.GetDouble(0);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public virtual StairTypeOptions StairTypeOption
        {
            get
            {
                // The stair type is the enum tag of the selected item. With nothing selected, the
                // type is treated as a slab stair.
                object oVal = this.drpStairsTypes.GetTagItem();
                if (oVal != null)
                {
                    return (StairTypeOptions)oVal;
                }

                return StairTypeOptions.SlabStair;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public virtual StairBeamOptions StairBeamOption
        {
            get
            {
                // nRet stays null when the beam-type dropdown has no tagged selection, and then
                // the stair type picks the option further down.
                StairBeamOptions? nRet = null;
                object o = this.drpBeamTypes.GetTagItem();
                if (o != null)
                {
                    nRet = (StairBeamOptions)o;
                }

                if (nRet != null)
                {
                    // The two beam-stair choices are not returned as they are. They are turned
                    // into a platform-beam answer by the landing-beam checkbox, so choosing the
                    // negative beam with the landing beam unchecked returns NoPlatformBeam.
                    if ((nRet == StairBeamOptions.BeamStairPositive || nRet == StairBeamOptions.BeamStairNegative))
                    {
                        if (!this.chkLandingBeam.Checked)
                        {
                            return StairBeamOptions.NoPlatformBeam;
                        }
                        else
                        {
                            return StairBeamOptions.YesPlatformBeam;
                        }
                    }
                    else
                    {
                        return nRet.Value;
                    }
                }

                // This runs only when no beam type is selected: a slab stair defaults to having a
                // platform beam, and a beam stair defaults to the positive beam.
                switch (this.StairTypeOption)
                {
                    case StairTypeOptions.SlabStair://板式梯
                        {
                            return StairBeamOptions.YesPlatformBeam;
                        }
                    case StairTypeOptions.BeamStair://梁式梯
                        {
                            return StairBeamOptions.BeamStairPositive;
                        }
                }

                return StairBeamOptions.YesPlatformBeam;
            }
        }

        /// <summary>
        /// 取得踏步板厚度
        /// </summary>
        public virtual double? TreadThickness
        {
            get
            {
                // Tread and riser thicknesses are both gated by the one chkTreadRiser box. When it
                // is unchecked, null means no tread or riser boards, and when it is checked an
                // empty value falls back to 30.
                if (!this.chkTreadRiser.Checked)
                {
                    return null;
                }
                return this.drpTreadThickness.GetDouble(30);
            }
        }

        /// <summary>
        /// 取得踢面板厚度
        /// </summary>
        public virtual double? RiserThickness
        {
            get
            {
                if (!this.chkTreadRiser.Checked)
                {
                    return null;
                }
                return this.drpRiserThickness.GetDouble(30);
            }
        }

        /// <summary>
        /// 取得梯板厚度
        /// </summary>
        public virtual double? SlabThickness
        {
            get
            {
                // Unlike the other gated members, an unchecked slab gives 0 rather than null. The
                // fallback of 100 matches the item InitializeDataHelp preselects.
                if (!this.chkStairSlab.Checked)
                {
                    return 0d;
                }
                return this.drpSlabThickness.GetDouble(100);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public virtual SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                // Without a slab, the underside is reported as stepped whatever the dropdown
                // shows. With a slab but no tagged selection, it is reported as smooth.
                if (!this.chkStairSlab.Checked)
                {
                    return SlabUnderFaceStyles.Stepped;
                }

                object o = this.drpSlabUnderFace.GetTagItem();
                if (o != null)
                {
                    return (SlabUnderFaceStyles)o;
                }

                return SlabUnderFaceStyles.Smooth;
            }
        }

        /// <summary>
        /// 取得梯梁宽度
        /// </summary>
        public virtual double? StairBeamWidth
        {
            get
            {
                if (!this.chkStairBeam.Checked)
                {
                    return null;
                }

                // Width, height, position and tread distance of the stair beam all depend on
                // chkStairBeam. Here the fallbacks are 250 for width and 300 for height.
                return this.drpStairBeamWidth.GetDouble(250);
            }
        }

        /// <summary>
        /// 取得梯梁高度
        /// </summary>
        public virtual double? StairBeamHeight
        {
            get
            {
                if (!this.chkStairBeam.Checked)
                {
                    return null;
                }

                return this.drpStairBeamHeight.GetDouble(300);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public virtual StairBeamPositions StairBeamPosition
        {
            get
            {
                if (!this.chkStairBeam.Checked)
                {
                    // An unchecked stair beam gives None. A checked one with no tagged selection
                    // defaults to beams on both sides.
                    return StairBeamPositions.None;
                }

                object o = this.drpStairBeamPosition.GetTagItem();
                if (o != null)
                {
                    return (StairBeamPositions)o;
                }

                return StairBeamPositions.BothSide;
            }
        }

        /// <summary>
        /// 取得踏步距梁底距离
        /// </summary>
        public virtual double? StairBeamToTreadLen
        {
            get
            {
                if (!this.chkStairBeam.Checked)
                {
                    return null;
                }

                // A distance of 0 is also the value drpBeamTypes_SelectedIndexChanged forces for
                // the positive beam.
                return this.drpStairBeamToTreadLen.GetDouble(0);
            }
        }

        /// <summary>
        /// 取得平台梁宽度
        /// </summary>
        public virtual double? LandingBeamWidth
        {
            get
            {
                if (!this.chkLandingBeam.Checked)
                {
                    return null;
                }

                // Landing beam sizes are null when chkLandingBeam is unchecked, and that box is
                // forced on or off by the beam-type choice. The fallbacks are 250 for width and
                // 300 for height.
                return this.drpLandingBeamWidth.GetDouble(250);
            }
        }

        /// <summary>
        /// 取得平台梁高度
        /// </summary>
        public virtual double? LandingBeamHeight
        {
            get
            {
                if (!this.chkLandingBeam.Checked)
                {
                    return null;
                }

                return this.drpLandingBeamHeight.GetDouble(300);
            }
        }

        /// <summary>
        /// 取得两跑楼梯的间距
        /// </summary>
        public virtual double? RunParallelOffset
        {
            get
            {
                // This member, like the side width, landing width and lengths that follow, is
                // always null here because a single straight run has no second flight or landing.
                return null;
            }
        }

        /// <summary>
        /// 取得左侧宽度
        /// </summary>
        public virtual double? SideRunWidth
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public virtual bool EqualizeRuns
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 取得平台的宽度
        /// </summary>
        public virtual double? LandingWidth
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// 取得平台的第一段长度
        /// </summary>
        public virtual double? LandingLength1
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// 取得平台的第二段长度
        /// </summary>
        public virtual double? LandingLength2
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public virtual LangdingTypeOptions LangdingTypeOption
        {
            get
            {
                return LangdingTypeOptions.NoLandingType;
            }
        }

        /// <summary>
        /// 栏杆扶手，总共分四种情况
        /// 0 左右侧都无
        /// 1 左侧有
        /// 2 右侧有
        /// 3 左右侧都有
        /// </summary>
        /// <value></value>
        public virtual HandRailOptions HandRailOption
        {
            get
            {
                // Both boxes give BothRail, and either one alone gives that side. Neither gives
                // NoRail, matching the four cases in the summary.
                if (this.chkRailingLeft.Checked && this.chkRailingRight.Checked)
                {
                    return HandRailOptions.BothRail;
                }
                else if (this.chkRailingLeft.Checked)
                {
                    return HandRailOptions.LeftRail;
                }
                else if (this.chkRailingRight.Checked)
                {
                    return HandRailOptions.RightRail;
                }
                else
                {
                    return HandRailOptions.NoRail;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public virtual NamedParamSet Parameters
        {
            get
            {
                // A new empty set is returned on each read, so this form adds no named parameters.
                return new NamedParamSet();
            }
        }
    }//end class
}
