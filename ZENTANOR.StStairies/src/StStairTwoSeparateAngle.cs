/*
 * Implements a Revit dialog for a two-way split turning stair, built on StairFather. OnLoad fills
 * the stair-type list, loads saved form values and the level lists, then registers Execute as the
 * dialog's run action. Execute first corrects the stair-hall length if the run does not fit.
 * Inside one transaction it then asks the user to pick an insertion line, loads the stair-run
 * family and places the matching family type on a view of the base level. The family type is
 * chosen by a dictionary of section parameters, which is rebuilt from the current form values
 * every time FamilySymbol is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

using Autodesk.Revit.UI.Events;
using System.ComponentModel;

namespace ZENTANOR.StStairies {
    /// <summary>
    /// 双分转角梯窗体
    /// </summary>
    public class StStairTwoSeparateAngle : StairFather {


        #region 窗体控件

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// These two width combo boxes exist only on this form. InitializeComponent adds them to
        /// groupBox1, and their text reaches the family through the 边梯宽度 and 中梯宽度 keys in
        /// GetSectionParas.
        /// </summary>
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTDltMiddleWidth;
        public System.Windows.Forms.Label label27;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTDltSideWidth;
        public System.Windows.Forms.Label label11;

        #endregion

        /// <summary>
        /// 字典,用于将界面上输入的值存进字典
        /// </summary>
        Dictionary<string, double> SectionParas = new Dictionary<string, double>();


        /// <summary>
        /// 窗体类构造器
        /// </summary>
        public StStairTwoSeparateAngle() {

            InitializeComponent();
            AutoConfigForm();
            ChildType = "双分转角梯";
        }


        /// <summary>
        /// Reads the current text of cboTDltSideWidth through GetTextValue on each access, so the
        /// value is never cached.
        /// </summary>
        public double TDltSideWidth {
            get {
                //边梯宽度
                return this.GetTextValue(cboTDltSideWidth, 200, 20);
            }
        }
        public double TDltMiddleWidth {
            get {
                //中梯宽度
                return this.GetTextValue(cboTDltMiddleWidth, 200, 20);
            }
        }

        /// <summary>
        /// Each step needs the one before it: LoadLevel fills the level combos that BaseLevel and
        /// TopLevelT read, and Execute only runs later, when the registered action is triggered.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // The type list is filled before the form data and levels are loaded.
            InitData();

            //根据DefaultLevel载入标高界面
            LoadFormData();
            LoadLevel(this.cmbTopLevel, this.cmbBaseLevel);

            //将执行按钮填入模式窗体的执行事件中
            ExecuteCommand(() => { return this.Execute(); });
        }


        public Result Execute() {

            //检查：单跑踏步数*单跑踏步宽度<梯间长
            double count = this.TBtbSingle * this.TBwidth + this.PTBlowerLen;
            // Worked example: 10 steps of 280 plus a 1500 lower landing needs 4300. With a 4000
            // hall, the hall field becomes 4400 and the middle landing field becomes 100.
            double countLength = this.TDltjLen;
            // When the run does not fit the stair hall, the form fields are rewritten before
            // placement instead of stopping the command.
            if (count > countLength) {
                MessageShow.Show("楼梯间长度不合要求,已默认修改,请查证!");
                // The corrected hall length is the needed run length plus a 100 margin, and the
                // middle landing takes up exactly that 100.
                countLength = count + 100;
                this.cboTDltjLen.Text = countLength.ToString();
                this.cboPTBmiddleLen.Text = (countLength - count).ToString();
            }

            // One transaction covers both loading the family and placing the instance, so a
            // failure rolls back both.
            using (Transaction tran = new Transaction(wrapper.Doc, Guid.NewGuid().ToString())) {
                try {
                    tran.Start();

                    #region 使用拾取线来确定插入点和插入方向

                    //1.拾取插入线
                    Line line = UIApplicationExtend.PickLine(wrapper.UIApp, "请点取楼梯插入点...", "请点取楼梯插入方向。");
                    if (line == null) {
                        // Returning here leaves the using block, so the started transaction is
                        // disposed without a commit and nothing is kept.
                        return Result.Cancelled;
                    }

                    //2.载入族
                    CurrentFamily = FamilyExtend.LoadFamilyExt(wrapper.Doc, this.FamilyFilePath, BuiltInCategory.OST_StairsRuns);

                    // The level comes from the Tag of the selected base-level item. If it is null,
                    // no instance is placed, but the transaction still commits, so the family load
                    // is kept.
                    Level baseLevel = this.BaseLevel;


                    //1.取得族的符号
                    FamilySymbol familySymbol = this.FamilySymbol;
                    // Reading FamilySymbol rebuilds the section dictionary. The preview therefore
                    // shows the type chosen from the form values as they stand at this point,
                    // including any hall-length correction made above.
                    if (null != familySymbol) {
                        //1.1利用图片位置控件，生成预览图
                        Image img = familySymbol.GetPreviewImage(new Size(this.picPlanView.Width, this.picPlanView.Height));
                        //主要是判断图片是否为空
                        if (null != img) {
                            this.picPlanView.Image = img;
                        }
                    }

                    //如果族类型存在，基础标高存在
                    if (null != familySymbol && (null != baseLevel)) {
                        //取得标高上的梯段视图
                        Autodesk.Revit.DB.View view = baseLevel.GetView(this.wrapper.ActiveView.GetViewTypeT());
                        //声明族实例变量
                        FamilyInstance fInstance = null;
                        //如果取得的视图存在
                        if (null != view) {
                            //放置楼梯到视图上
                            fInstance = this.wrapper.DocCreater.NewFamilyInstance(line.NewZ(baseLevel.Elevation), familySymbol, view);
                        }
                        //如果族实例存在
                        if (null != fInstance) {
                            //移动构件的垂直位置=>垂直向上的偏移值
                            ElementTransformUtils.MoveElement(wrapper.Doc, fInstance.Id, new XYZ(0, 0, this.BaseOffset.ConvertToAPI()));
                        }
                    }

                    #endregion

                    // The commit also runs when no view or instance was found. In that case only
                    // the family load is kept.
                    tran.Commit();
                }
                catch (Exception ex) {
                    // The rollback undoes the family load and any placement or move made before
                    // the exception.
                    tran.RollBack();
                    MessageShow.Show(ex);
                }
            }

            // Succeeded is returned even after an exception was caught and rolled back, because
            // the error has already been shown to the user.
            return Result.Succeeded;
        }



        /// <summary>
        /// 当前族
        /// </summary>
        public Family CurrentFamily {
            // In this class CurrentFamily is assigned only inside Execute, so FamilySymbol returns
            // null until Execute has loaded the family.
            get;
            set;
        }

        /// <summary>
        /// 族符号
        /// </summary>
        public FamilySymbol FamilySymbol {
            get {
                if (null == CurrentFamily) {
                    return null;
                }
                // A different family type is chosen for each set of section parameters, so
                // changing any form value changes which symbol is placed.
                return CurrentFamily.GetFamilySymbol(GetSectionParas());
            }
        }

        /// <summary>
        /// 基础标高
        /// </summary>
        public Level BaseLevel {
            // This property reads the combo box on each access. GetTotalHigh and Execute therefore
            // always see the current selection.
            get { return ComboBoxExtend.GetTagItemT<Level>(this.cmbBaseLevel); }

        }
        /// <summary>
        /// 顶部标高
        /// </summary>
        public Level TopLevelT {
            get { return ComboBoxExtend.GetTagItemT<Level>(this.cmbTopLevel); }

        }


        /// <summary>
        /// 获取段落参数格式
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, double> GetSectionParas() {
            //注意：如果字典没有“踏步宽度”，就会出问题
            //注意：重点是有无长度的不同     
            SectionParas = new Dictionary<string, double>();

            //梯井 // 踏步 // 边梯 // 楼梯间 // 中梯 // 梯板平台// 梯板 //层间梯梁高 // 层间梯梁宽 // 楼层梯梁高  // 楼层梯梁宽
            SectionParas.Add("踏步宽度", this.TBwidth);
            // Every key is added once to a dictionary that was just created, so Add never meets a
            // duplicate. The stair-type keys below have distinct names, so they cannot clash with
            // these either.
            SectionParas.Add("楼梯间长度", this.TDltjLen);
            SectionParas.Add("边梯宽度", this.TDltSideWidth);
            SectionParas.Add("中梯宽度", this.TDltMiddleWidth);
            SectionParas.Add("高端平台板长", this.PTBhighLen);
            SectionParas.Add("梯板厚度", this.TDtbThick);
            SectionParas.Add("梯井宽度", this.TDtjWidth);
            SectionParas.Add("楼层梯梁高", this.TLfloorHigh);
            SectionParas.Add("楼层梯梁宽", this.TLfloorWidth);
            SectionParas.Add("层间梯梁高", this.TLmiddleHigh);
            SectionParas.Add("层间梯梁宽", this.TLmiddleWidth);
            SectionParas.Add("楼梯高度", this.TDhigh);
            SectionParas.Add("单跑踏步数", this.TBtbSingle);
            string stairType = "";

            stairType = StairType;
            // Only the landing keys that match the selected stair type are added, so the family
            // symbol can be told apart by type.
            if ("BT" == stairType) {
                SectionParas.Add("BT平台板长度", this.PTBlen);
            }
            if ("CT" == stairType) {
                SectionParas.Add("CT平台板长度", this.PTBlen); ;
            }
            if ("DT" == stairType) {
                SectionParas.Add("DT低端平台板长度", this.PTBlenLower);
                SectionParas.Add("DT高端平台板长度", this.PTBlenHigh);
            }
            // The returned dictionary is the same object now held in the SectionParas field. Any
            // earlier dictionary is discarded rather than changed.
            return SectionParas;
        }


        /// <summary>
        /// 总高 = 顶部标高+上部偏移 - 基础标高 - 基础偏移
        /// </summary>
        /// <returns></returns>
        protected override double GetTotalHigh() {

            // Worked example: a top level at 3000 with top offset 0, and a base level at 0 with
            // base offset 100, gives 3000 + 0 − 0 − 100 = 2900. Elevations are converted from API
            // units before the offsets, which are already in form units, are applied.
            Level topLevel = TopLevelT;
            Level baseLevel = BaseLevel;

            double totalHigh = 0;
            if (null != topLevel && null != baseLevel) {
                // When either level is missing the total height stays 0.
                totalHigh = (topLevel.Elevation.ConvertFromAPI() + TopOffset - BaseLevel.Elevation.ConvertFromAPI() - BaseOffset);
            }

            return totalHigh;
        }


        private void InitData() {

            this.cboStairType.Items.Clear();
            // This form offers only the AT type, so the BT, CT and DT landing keys are never added
            // here.
            this.cboStairType.Items.AddRange(new object[] { "AT型楼梯" });
            this.cboStairType.SelectedIndex = 0;

        }

        /// <summary>
        /// 单跑踏步高TBhigh，= 楼梯总高的一半dH/2；dH= 梯段高度（总高）TDhigh；再除以单跑踏步数；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void cboTDhigh_TextChanged(object sender, EventArgs e) {
            //side-1：梯段高度改变--》单梯踏步高
            double TBhigh = TDhigh / 2 / TBtbSingle;
            // Half the flight height is split over one run. Worked example: height 3000 with 10
            // steps per run gives 3000 / 2 / 10 = 150, written back rounded to one decimal place.
            this.cboTBhigh.Text = Math.Round(TBhigh, 1).ToString();
        }


        #region 初始化组件方法----------------------------------------------------

        /// <summary>
        /// The components container is disposed only when disposing is true and the container
        /// exists. After that, base.Dispose releases the inherited form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method mostly moves inherited controls into this form's layout. It adds the two
        /// width combo boxes with the same preset list and a default of 1200, and uses
        /// SetChildIndex to set their stacking order inside groupBox1. Layout is suspended while
        /// this runs and resumed at the end.
        /// </summary>
        private void InitializeComponent() {
            this.cboTDltMiddleWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label27 = new System.Windows.Forms.Label();
            this.cboTDltSideWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.SuspendLayout();
            // 
            // txtTopOffset
            // 
            this.txtTopOffset.Location = new System.Drawing.Point(91, 333);
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.Location = new System.Drawing.Point(91, 280);
            // 
            // cmbTopLevel
            // 
            this.cmbTopLevel.Location = new System.Drawing.Point(91, 307);
            // 
            // cmbBaseLevel
            // 
            this.cmbBaseLevel.Location = new System.Drawing.Point(91, 254);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 336);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 310);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 283);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 257);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(234, 149);
            this.groupBox3.Size = new System.Drawing.Size(138, 99);
            // 
            // cboTBtbTotal
            // 
            this.cboTBtbTotal.Location = new System.Drawing.Point(196, 69);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(137, 73);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboTDltMiddleWidth);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.cboTDltSideWidth);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Size = new System.Drawing.Size(216, 388);
            this.groupBox1.Controls.SetChildIndex(this.labelPTBLower, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboPTBlen, 0);
            this.groupBox1.Controls.SetChildIndex(this.cmbTopLevel, 0);
            this.groupBox1.Controls.SetChildIndex(this.cmbBaseLevel, 0);
            this.groupBox1.Controls.SetChildIndex(this.txtBaseOffset, 0);
            this.groupBox1.Controls.SetChildIndex(this.label6, 0);
            this.groupBox1.Controls.SetChildIndex(this.txtTopOffset, 0);
            this.groupBox1.Controls.SetChildIndex(this.label5, 0);
            this.groupBox1.Controls.SetChildIndex(this.label4, 0);
            this.groupBox1.Controls.SetChildIndex(this.label3, 0);
            this.groupBox1.Controls.SetChildIndex(this.label8, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboTDhigh, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboStairType, 0);
            this.groupBox1.Controls.SetChildIndex(this.label9, 0);
            this.groupBox1.Controls.SetChildIndex(this.labelPTB, 0);
            this.groupBox1.Controls.SetChildIndex(this.labelPTBhigh, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboPTBlenLower, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboPTBlenHigh, 0);
            this.groupBox1.Controls.SetChildIndex(this.label10, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboTDltjLen, 0);
            this.groupBox1.Controls.SetChildIndex(this.chkFirst, 0);
            this.groupBox1.Controls.SetChildIndex(this.chkMiddle, 0);
            this.groupBox1.Controls.SetChildIndex(this.chkLast, 0);
            this.groupBox1.Controls.SetChildIndex(this.label12, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboTDltWidth, 0);
            this.groupBox1.Controls.SetChildIndex(this.label13, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboTDtjWidth, 0);
            this.groupBox1.Controls.SetChildIndex(this.label14, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboTDtbThick, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboTDangle, 0);
            this.groupBox1.Controls.SetChildIndex(this.label15, 0);
            this.groupBox1.Controls.SetChildIndex(this.label11, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboTDltSideWidth, 0);
            this.groupBox1.Controls.SetChildIndex(this.label27, 0);
            this.groupBox1.Controls.SetChildIndex(this.cboTDltMiddleWidth, 0);
            // 
            // cboTDhigh
            // 
            this.cboTDhigh.Location = new System.Drawing.Point(91, 360);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(20, 363);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(32, 230);
            // 
            // cboTDangle
            // 
            this.cboTDangle.Location = new System.Drawing.Point(91, 227);
            // 
            // cboTDtbThick
            // 
            this.cboTDtbThick.Location = new System.Drawing.Point(91, 201);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(32, 204);
            // 
            // cboTDtjWidth
            // 
            this.cboTDtjWidth.Location = new System.Drawing.Point(91, 175);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(32, 178);
            // 
            // cboTDltWidth
            // 
            this.cboTDltWidth.Location = new System.Drawing.Point(317, 99);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(234, 102);
            // 
            // cboTBtbSingle
            // 
            this.cboTBtbSingle.Location = new System.Drawing.Point(72, 72);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(1, 76);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(234, 279);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(234, 409);
            this.groupBox4.Size = new System.Drawing.Size(140, 62);
            // 
            // cboPTBhighLen
            // 
            this.cboPTBhighLen.Location = new System.Drawing.Point(75, 23);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(16, 26);
            // 
            // cboPTBmiddleLen
            // 
            this.cboPTBmiddleLen.Location = new System.Drawing.Point(219, 7);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(160, 11);
            // 
            // cboPTBlowerLen
            // 
            this.cboPTBlowerLen.Location = new System.Drawing.Point(196, 42);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(151, 45);
            // 
            // cboTDltMiddleWidth
            // 
            this.cboTDltMiddleWidth.FormattingEnabled = true;
            this.cboTDltMiddleWidth.Items.AddRange(new object[] {
            "750",
            "800",
            "900",
            "1000",
            "1200",
            "1400",
            "1500",
            "1800",
            "2000"});
            this.cboTDltMiddleWidth.Location = new System.Drawing.Point(90, 146);
            this.cboTDltMiddleWidth.MaxValue = null;
            this.cboTDltMiddleWidth.MinValue = null;
            this.cboTDltMiddleWidth.Name = "cboTDltMiddleWidth";
            this.cboTDltMiddleWidth.NumberOnly = false;
            this.cboTDltMiddleWidth.Size = new System.Drawing.Size(118, 20);
            this.cboTDltMiddleWidth.TabIndex = 52;
            this.cboTDltMiddleWidth.Text = "1200";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(35, 149);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 12);
            this.label27.TabIndex = 51;
            this.label27.Text = "中梯宽度";
            // 
            // cboTDltSideWidth
            // 
            this.cboTDltSideWidth.FormattingEnabled = true;
            this.cboTDltSideWidth.Items.AddRange(new object[] {
            "750",
            "800",
            "900",
            "1000",
            "1200",
            "1400",
            "1500",
            "1800",
            "2000"});
            this.cboTDltSideWidth.Location = new System.Drawing.Point(90, 120);
            this.cboTDltSideWidth.MaxValue = null;
            this.cboTDltSideWidth.MinValue = null;
            this.cboTDltSideWidth.Name = "cboTDltSideWidth";
            this.cboTDltSideWidth.NumberOnly = false;
            this.cboTDltSideWidth.Size = new System.Drawing.Size(118, 20);
            this.cboTDltSideWidth.TabIndex = 50;
            this.cboTDltSideWidth.Text = "1200";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(35, 123);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 49;
            this.label11.Text = "边梯宽度";
            // 
            // StStairTwoSeparateAngle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 539);
            this.Name = "StStairTwoSeparateAngle";
            this.Text = "板式双分转角梯";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion


    }



}
