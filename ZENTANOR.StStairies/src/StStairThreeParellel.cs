/*
 * Drives a form that places a three-run parallel plate stair family into the Revit document from
 * the dimensions typed on it. On load it selects the first stair type, fills the base and top
 * level boxes and passes Execute to the base form through ExecuteCommand. Execute checks that one
 * run plus its floor landing fits the stairwell length and corrects the form if not. Then, inside
 * one transaction, it asks for an insertion line, loads the family file, picks a type by the
 * parameter set from GetSectionParas and places it on the base level. The step height handler
 * divides the total height over three runs.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using Autodesk.Revit.Creation;
using System.Collections.Generic;

namespace ZENTANOR.StStairies
{
    public partial class StStairThreeParellel : StairFather
    {
        /// <summary>
        /// Holds the last parameter set built by GetSectionParas; each call replaces it with a new
        /// dictionary.
        /// </summary>
        private Dictionary<string, double> SectionParas = new Dictionary<string, double>(); 

    #region 初始化子窗体
        /// <summary>
        /// 板式三折梯
        /// </summary>
        public StStairThreeParellel()
        {
            // Designer layout is applied before AutoConfigForm, and ChildType names this stair
            // kind for the base form.
            this.InitializeComponent();
            this.AutoConfigForm();
            this.ChildType = "三折平行梯";
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Order matters: base loading first, then the default stair type, then LoadFormData
            // and the level lists, and only then is Execute handed over as the form's command.
            base.OnLoad(e);
            this.InitData();
            this.LoadFormData();
            this.LoadLevel(this.cmbTopLevel, this.cmbBaseLevel);
            this.ExecuteCommand(this.Execute);
        }
    #endregion

        /// <summary>
        /// 按钮
        /// </summary>
        public Result Execute()
        {
            // Plan depth of one run plus the floor landing, e.g. 12 steps × 280 + 1200 = 4560; a
            // stairwell length of 4500 fails the check and is raised to 4660.
            double depth1 = this.TBtbSingle * this.TBwidth + this.PTBlowerLen;
            double depth2 = this.TDltjLen;
            if (depth1 > depth2)
            {
                MessageShow.Show("楼梯间长度不合要求,已默认修改,请查证!");
                depth2 = depth1 + 100;
                this.cboTDltjLen.Text = depth2.ToString();
                // The middle landing takes the whole surplus over one run, 100 in the example
                // above, and both corrected values are written back into the form boxes.
                this.cboPTBmiddleLen.Text = (depth2 - depth1).ToString();
            }
            // Family loading, placement and the vertical move share one transaction named by a
            // fresh Guid, so an exception in any step undoes all of them.
            using (Transaction transaction = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString()))
            {
                try
                {
                    transaction.Start();
                    // The user picks an insertion point and then a direction; the resulting line
                    // fixes where and how the instance is placed.
                    Line pickingLine2 = UIApplicationExtend.PickLine(this.wrapper.UIApp, "请点取楼梯插入点...", "请点取楼梯插入方向。");
                    // Cancelling the pick returns Cancelled from inside the using block, leaving
                    // the started transaction without Commit.
                    if (null == pickingLine2) 
                        return Result.Cancelled;
                    // CurrentFamily must be set before FamilySymbol is read, because that getter
                    // returns null while no family is loaded.
                    this.CurrentFamily = FamilyExtend.LoadFamilyExt(this.wrapper.Doc, this.FamilyFilePath, BuiltInCategory.OST_Assemblies);
                    Level taglevel4 = this.BaseLevel;
                    // Each read of FamilySymbol rebuilds the parameters from the form, so it is
                    // read once here and the result reused.
                    FamilySymbol symbol0 = this.FamilySymbol;
                    if (null != symbol0)
                    {
                        // The preview is requested at the picture box's current size; if none
                        // comes back the box keeps its old image.
                        System.Drawing.Image smallImage = symbol0.GetPreviewImage(new System.Drawing.Size(this.picPlanView.Width, this.picPlanView.Height));
                        if (null != smallImage)
                        {
                            this.picPlanView.Image = smallImage;
                        }
                    }
                    if (null != symbol0 && null != taglevel4)
                    {
                        // The instance goes into the base level's view of the same type as the
                        // active view; with no such view nothing is placed, yet the transaction
                        // still commits.
                        Autodesk.Revit.DB.View targetView = taglevel4.GetView(this.wrapper.ActiveView.GetViewTypeT());
                        FamilyInstance curSympol = null;
                        if (null != targetView)
                        {
                            // NewZ sets the picked line to the base level's elevation before the
                            // instance is created on it.
                            curSympol = this.wrapper.DocCreater.NewFamilyInstance(pickingLine2.NewZ(taglevel4.Elevation), symbol0, targetView);
                        }
                        if (null != curSympol)
                        {
                            // BaseOffset is in form units and is converted to API units before the
                            // move; an offset of 0 leaves the instance at the level.
                            ElementTransformUtils.MoveElement(this.wrapper.Doc, curSympol.Id, new XYZ(0, 0, this.BaseOffset.ConvertToAPI()));
                        }
                    }
                    transaction.Commit();
                }
                catch (Exception exp)
                {
                    // Rolls back everything done so far and shows the exception; the method still
                    // goes on to return Succeeded.
                    transaction.RollBack();
                    MessageShow.Show(exp);
                }
            }
            return Result.Succeeded;
        }

    #region 基本属性
        /// <summary>
        /// 载入的族
        /// </summary>
        public Family CurrentFamily { get; set; }

        /// <summary>
        /// 当前户型挑选
        /// </summary>
        public FamilySymbol FamilySymbol
        {
            get
            {
                if (null == this.CurrentFamily) return null;
                // Each read builds a new parameter set from the current form values and asks the
                // loaded family for the type matching it.
                return this.CurrentFamily.GetFamilySymbol(this.GetSectionParas());
            }
        }

        /// <summary>
        /// 当前底层
        /// </summary>
        public Level BaseLevel
        {
            get
            {
                return this.cmbBaseLevel.GetTagItemT<Level>();
            }
        }

        /// <summary>
        /// 当前顶层
        /// </summary>
        public Level TopLevelT
        {
            get
            {
                return this.cmbTopLevel.GetTagItemT<Level>();
            }
        }

        /// <summary>
        /// 楼梯尺寸参数
        /// </summary>
        private Dictionary<string, double> GetSectionParas()
        {
            // A new dictionary per call keeps keys from an earlier stair type out, and lets
            // repeated reads Add the same keys without a duplicate-key exception.
            this.SectionParas = new Dictionary<string, double>();
            // 通用参数
            this.SectionParas.Add("踏步宽度", this.TBwidth);
            this.SectionParas.Add("楼梯间长度", this.TDltjLen);
            this.SectionParas.Add("楼梯宽度", this.TDltWidth);
            this.SectionParas.Add("楼层平台板长", this.PTBlowerLen);
            this.SectionParas.Add("梯板厚度", this.TDtbThick);
            this.SectionParas.Add("梯井宽度", this.TDtjWidth);
            this.SectionParas.Add("楼层梯梁高", this.TLfloorHigh);
            this.SectionParas.Add("楼层梯梁宽", this.TLfloorWidth);
            this.SectionParas.Add("层间梯梁高", this.TLmiddleHigh);
            this.SectionParas.Add("层间梯梁宽", this.TLmiddleWidth);
            this.SectionParas.Add("楼梯高度", this.TDhigh); //总高应用时具体计算
            this.SectionParas.Add("单跑踏步数", this.TBtbSingle);
            // Only BT, CT and DT add landing keys: BT and CT each put PTBlen under their own key,
            // DT adds a lower and a higher one, and any other type keeps just the twelve common
            // keys.
            switch (this.StairType)
            {
                case "BT": this.SectionParas.Add("BT平台板长度", this.PTBlen); break;
                case "CT": this.SectionParas.Add("CT平台板长度", this.PTBlen); break;
                case "DT": this.SectionParas.Add("DT低端平台板长度", this.PTBlenLower); this.SectionParas.Add("DT高端平台板长度", this.PTBlenHigh); break;
            }
            return this.SectionParas;
        }

        /// <summary>
        /// 获取总高值
        /// </summary>
        /// <returns></returns>
        protected override double GetTotalHigh()
        {
            Level LTop = this.TopLevelT;
            Level LBottom = this.BaseLevel;
            double hei = 0;
            // Stays 0 when either level box has no level.
            if (null != LTop && null != LBottom)
            {
                // Top elevation plus top offset minus base elevation minus base offset, after
                // converting elevations from API units, e.g. 4500 + 0 − 0 − 0 = 4500.
                hei = LTop.Elevation.ConvertFromAPI() + this.TopOffset - this.BaseLevel.Elevation.ConvertFromAPI() - this.BaseOffset;
            }
            return hei;
        }

    #endregion

    #region 初始化数据
        private void InitData()
        {
            // Starts the form on the first entry of the stair type list.
            this.cboStairType.SelectedIndex = 0;
        }
    #endregion

    #region 文本改变后同步
        /// <summary>
        /// 楼梯踏步高度与总高变化
        /// </summary>
        protected override void cboTDhigh_TextChanged(object sender, EventArgs e)
        {
            // Three runs share the total height, so each step rises a third of it over one run's
            // steps, e.g. 4500 / 3 / 10 = 150, shown rounded to one decimal; zero steps per run
            // gives an infinite or NaN result.
            double doubleHigh = this.TDhigh / 3.0 / this.TBtbSingle; //楼梯踏步高度
            this.cboTBhigh.Text = Math.Round(doubleHigh, 1).ToString();
        }
        #endregion
    }
}
