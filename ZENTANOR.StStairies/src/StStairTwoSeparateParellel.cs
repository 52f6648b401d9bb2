/*
 * Builds the form for a two-split parallel plate stair on top of StairFather and adds side-flight
 * and middle-flight width fields to groupBox1. OnLoad limits the stair type list, loads form data
 * and fills the level lists, then runs Execute straight away. Execute checks the stairwell length
 * against two flights plus the lower landing and raises it when it is too short. Inside one
 * transaction it picks a line, loads the family, takes a type matched to the GetSectionParas
 * values, shows its preview, places an instance in a base level view and lifts it by the base
 * offset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using C1.Win.C1FlexGrid;
using Autodesk.Revit.DB;

using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.StStairies
{
    /// <summary>
    /// 板式双分平行梯结构窗口
    /// </summary>
    public class StStairTwoSeparateParellel : StairFather
    {
        /// <summary>
        /// Dispose releases this container only when disposing is true and the container is set.
        /// </summary>
        private System.ComponentModel.IContainer components;
        //边梯宽度
        public ComboBoxEx cboTDltSideWidth;
        public Label label11;
        //中梯宽度
        public ComboBoxEx cboTDltMiddleWidth;
        public Label label27;

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // With disposing false, the container is skipped, but the base form still runs its own
            // Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cboTDltSideWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label11 = new System.Windows.Forms.Label();
            this.cboTDltMiddleWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label27 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.SuspendLayout();
            // 
            // txtTopOffset
            // 
            this.txtTopOffset.Location = new System.Drawing.Point(87, 330);
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.Location = new System.Drawing.Point(87, 277);
            // 
            // cmbTopLevel
            // 
            this.cmbTopLevel.Location = new System.Drawing.Point(87, 304);
            // 
            // cmbBaseLevel
            // 
            this.cmbBaseLevel.Location = new System.Drawing.Point(87, 251);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 333);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 307);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 280);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 254);
            // 
            // groupBox3
            // 
            this.groupBox3.Size = new System.Drawing.Size(138, 105);
            // 
            // cboTBtbTotal
            // 
            this.cboTBtbTotal.Location = new System.Drawing.Point(210, 64);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(151, 68);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboTDltMiddleWidth);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.cboTDltSideWidth);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Size = new System.Drawing.Size(215, 387);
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
            this.cboTDhigh.Location = new System.Drawing.Point(87, 357);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 360);
            // 
            // cboTDltjLen
            // 
            this.cboTDltjLen.Location = new System.Drawing.Point(87, 94);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(28, 227);
            // 
            // cboTDangle
            // 
            this.cboTDangle.Location = new System.Drawing.Point(87, 224);
            // 
            // cboTDtbThick
            // 
            this.cboTDtbThick.Location = new System.Drawing.Point(87, 198);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(28, 201);
            // 
            // cboTDtjWidth
            // 
            this.cboTDtjWidth.Location = new System.Drawing.Point(87, 172);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(28, 175);
            // 
            // cboTDltWidth
            // 
            this.cboTDltWidth.Location = new System.Drawing.Point(317, 90);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(234, 93);
            // 
            // cboTBtbSingle
            // 
            this.cboTBtbSingle.Location = new System.Drawing.Point(72, 72);
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(1, 76);
            // 
            // groupBox4
            // 
            this.groupBox4.Size = new System.Drawing.Size(141, 100);
            // 
            // cboPTBhighLen
            // 
            this.cboPTBhighLen.Location = new System.Drawing.Point(82, 73);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(23, 76);
            // 
            // label22
            // 
            this.label22.Text = "低端板长";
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
            this.cboTDltSideWidth.Location = new System.Drawing.Point(87, 120);
            this.cboTDltSideWidth.MaxValue = null;
            this.cboTDltSideWidth.MinValue = null;
            this.cboTDltSideWidth.Name = "cboTDltSideWidth";
            this.cboTDltSideWidth.NumberOnly = false;
            this.cboTDltSideWidth.Size = new System.Drawing.Size(118, 20);
            this.cboTDltSideWidth.TabIndex = 46;
            this.cboTDltSideWidth.Text = "1200";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(32, 123);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 45;
            this.label11.Text = "边梯宽度";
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
            this.cboTDltMiddleWidth.Location = new System.Drawing.Point(87, 146);
            this.cboTDltMiddleWidth.MaxValue = null;
            this.cboTDltMiddleWidth.MinValue = null;
            this.cboTDltMiddleWidth.Name = "cboTDltMiddleWidth";
            this.cboTDltMiddleWidth.NumberOnly = false;
            this.cboTDltMiddleWidth.Size = new System.Drawing.Size(118, 20);
            this.cboTDltMiddleWidth.TabIndex = 48;
            this.cboTDltMiddleWidth.Text = "1200";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(32, 149);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 12);
            this.label27.TabIndex = 47;
            this.label27.Text = "中梯宽度";
            // 
            // StStairTwoSeparateParellel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 541);
            this.Name = "StStairTwoSeparateParellel";
            this.Text = "板式双分平行梯";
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
        /// <summary>
        /// 板式楼梯类构造函数
        /// </summary>
        public StStairTwoSeparateParellel()
        {
            // InitializeComponent adds the side and middle width fields to groupBox1 and places
            // them before AutoConfigForm is called.
            InitializeComponent();
            base.AutoConfigForm();

            ChildType = "双分平行梯";
        }
        #region 当前梯构件中可转换项
        //边梯宽度
        public double TDltSideWidth
        {
            // Values are read with the arguments 200 and 20 passed to GetTextValue.
            get { return GetTextValue(cboTDltSideWidth, 200d, 20d); }
        }
        //中梯宽度
        public double TDltMiddleWidth
        {
            // Uses the same arguments as the side width. Both fields offer 750 to 2000 and default
            // to 1200.
            get { return GetTextValue(cboTDltMiddleWidth, 200d, 20d); }
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitData replaces the stair type list and selects its first entry before
            // LoadFormData is called.
            InitData();
            this.LoadFormData();

            // The level lists must be filled before Execute runs, since BaseLevel and TopLevelT
            // read the selected items' tags.
            base.LoadLevel(this.cmbTopLevel, this.cmbBaseLevel);

            // The command runs straight after the form data loads, using the values in the fields
            // at that moment.
            this.ExecuteCommand(delegate() { return this.Execute(); });
        }
        /// <summary>
        /// Returns Cancelled only when the line pick gives null. Every other path, including a
        /// rollback, returns Succeeded.
        /// </summary>
        public Result Execute()
        {
            //楼梯间与两跑宽度之和进行比较:2.13==>
            double sum2W = (TBtbSingle * TBwidth) + PTBlowerLen;
            // The length is held in a local copy so that the corrected value can be written to
            // both text fields.
            double dltjLen = TDltjLen;//楼梯间长度
            // Two flights of TBtbSingle treads at TBwidth each plus the lower landing must fit in
            // the stairwell; a shorter length is raised rather than rejected.
            if (sum2W > dltjLen)
            {
                MessageShow.Show("楼梯间长度不合要求,已默认修改,请查证!");
                // The corrected length leaves 100 for the middle landing, e.g. sum 3700 gives a
                // stairwell of 3800 and a middle landing of 100.
                dltjLen = sum2W + 100.0;
                // The corrected length is written back to the stairwell field before FamilySymbol
                // builds the type parameters.
                this.cboTDltjLen.Text = dltjLen.ToString();
                // The middle landing field takes whatever length remains after the two flights and
                // the lower landing.
                this.cboPTBmiddleLen.Text = (dltjLen - sum2W).ToString();
            }

            // A new GUID string gives each transaction a unique name.
            using (Transaction ts = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString()))
            {
                try
                {
                    // The transaction starts before the line pick, so cancelling the pick disposes
                    // of an open transaction and nothing loaded is kept.
                    ts.Start();
                    //点取楼梯边线
                    Line line = this.wrapper.UIApp.PickLine("请点取楼梯插入点...", "请点取楼梯插入方向。");
                    // Returning here leaves the using block, so the started transaction is
                    // disposed without Commit.
                    if (null == line) return Autodesk.Revit.UI.Result.Cancelled;

                    //装载族文件
                    this.CurrentFamily = this.wrapper.Doc.LoadFamilyExt(this.FamilyFilePath, BuiltInCategory.OST_GenericModel);
                    Level baseLevel = this.BaseLevel;
                    // FamilySymbol is read once, so the preview and the placement use the same
                    // type.
                    var symbol = FamilySymbol;
                    if (null != symbol)
                    {
                        // The preview is sized to the picture box, so it fills picPlanView.
                        var image = symbol.GetPreviewImage(new System.Drawing.Size(picPlanView.Width, picPlanView.Height));
                        if (null != image)
                        {
                            picPlanView.Image = image;
                        }
                    }
                    if (null != symbol && null != baseLevel)
                    {
                        // The instance is placed in the view of the base level matching the active
                        // view's type; with no such view nothing is placed but the transaction
                        // still commits.
                        Autodesk.Revit.DB.View activeView = baseLevel.GetView(this.wrapper.ActiveView.GetViewTypeT());
                        FamilyInstance stWindow = null;
                        if (null != activeView)
                        {
                            //创建楼梯族实例
                            stWindow = this.wrapper.DocCreater.NewFamilyInstance(line.NewZ(baseLevel.Elevation), symbol, activeView);
                        }
                        if (null != stWindow)
                        {//移动实例
                            // BaseOffset is converted to internal units before the move, because
                            // the form values are not in API units.
                            ElementTransformUtils.MoveElement(this.wrapper.Doc, stWindow.Id, new XYZ(0, 0, this.BaseOffset.ConvertToAPI()));
                        }
                    }
                    ts.Commit();
                }
                catch (Exception ex)
                {
                    // Rolling back undoes both the family load and any placement made in this
                    // transaction.
                    ts.RollBack();
                    MessageShow.Show(ex);
                }
            }
            // Succeeded is returned even after a rollback, since the exception is shown to the
            // user and not passed on.
            return Result.Succeeded;
        }

        //当前构件族Family
        public Family CurrentFamily { get; set; }

        //获取当前构件族类型FamilySymbol
        public FamilySymbol FamilySymbol
        {
            // Returns null until a family has been loaded, for example before Execute has run.
            get
            {
                // Each read rebuilds the parameter set from the current field values, so the type
                // returned follows the latest form input.
                return null == this.CurrentFamily ? null : this.CurrentFamily.GetFamilySymbol(this.GetSectionParas());
            }
        }

        //获取底部标高
        public Level BaseLevel
        {
            // Returns the Level stored as the tag of the selected item. GetTotalHigh treats a null
            // result as an unset level.
            get { return this.cmbBaseLevel.GetTagItemT<Level>(); }
        }

        //获取顶部标高
        public Level TopLevelT
        {
            get { return this.cmbTopLevel.GetTagItemT<Level>(); }
        }

        //获取各参数
        private Dictionary<string, double> SectionParas = new Dictionary<string, double>();
        /// <summary>
        /// Keys are family parameter names. Each key is added only once per call because at most
        /// one of the type branches below matches, so Add never meets a duplicate.
        /// </summary>
        private Dictionary<string, double> GetSectionParas()
        {
            // A new dictionary is built on every call, so keys from an earlier stair type do not
            // remain.
            SectionParas = new Dictionary<string, double>();
            SectionParas.Add("踏步宽度", this.TBwidth);
            SectionParas.Add("楼梯间长度", this.TDltjLen);
            SectionParas.Add("边梯宽度", this.TDltSideWidth);
            SectionParas.Add("中梯宽度", this.TDltMiddleWidth);
            SectionParas.Add("楼层平台板长", this.PTBlowerLen);
            SectionParas.Add("梯板厚度", this.TDtbThick);
            SectionParas.Add("梯井宽度", this.TDtjWidth);
            SectionParas.Add("楼层梯梁高", this.TLfloorHigh);
            SectionParas.Add("楼层梯梁宽", this.TLfloorWidth);
            SectionParas.Add("层间梯梁高", this.TLmiddleHigh);
            SectionParas.Add("层间梯梁宽", this.TLmiddleWidth);
            SectionParas.Add("楼梯高度", this.TDhigh);
            SectionParas.Add("单跑踏步数", this.TBtbSingle);

            // When the type is "AT" or any other value, no platform length key is added.
            string typeT = StairType;
            // Only the platform lengths for the selected stair type are added; other types add
            // none.
            if ("BT" == typeT)
            {
                SectionParas.Add("BT平台板长度", this.PTBlen);
            }
            if ("CT" == typeT)
            { 
                SectionParas.Add("CT平台板长度", this.PTBlen);
            }
            if ("DT" == typeT)
            {
                SectionParas.Add("DT低端平台板长度", this.PTBlenLower); 
                SectionParas.Add("DT高端平台板长度", this.PTBlenHigh);
            }
            return SectionParas;
        }

        /// <summary>
        /// 根据标高计算总高度
        /// </summary>
        /// <returns>返回值</returns>
        protected override double GetTotalHigh()
        {
            Level topLevel = TopLevelT;
            Level baseLevel = BaseLevel;
            // A result of 0 signals that one of the levels is missing.
            double total = 0;
            if (null != topLevel && null != baseLevel)
            {
                // Total height runs from base level plus base offset to top level plus top offset,
                // in form units; it stays 0 when either level is unset.
                total = topLevel.Elevation.ConvertFromAPI() + this.TopOffset - BaseLevel.Elevation.ConvertFromAPI() - this.BaseOffset;
            }
            return total;
        }

        private void InitData()
        {
            // Clearing first removes any entries the base form placed in the list, so index 0 is
            // the AT entry.
            this.cboStairType.Items.Clear();
            // The stair type list here is limited to the AT and BT types.
            this.cboStairType.Items.AddRange(new object[] { "AT型楼梯", "BT型楼梯" });
            this.cboStairType.SelectedIndex = 0;
        }    
        protected override void cboTDhigh_TextChanged(object sender, EventArgs e)
        {
            // The height is split over two flights, e.g. 3000 / 2 / 10 treads gives a riser of
            // 150.
            double hBtb = TDhigh / 2 / TBtbSingle;//每一个踏步高度
            // The riser height is rounded to one decimal, e.g. 3100 / 2 / 18 = 86.11 shows as
            // 86.1.
            this.cboTBhigh.Text = Math.Round(hBtb, 1).ToString();//楼梯间高度T/2==>"h0 _Btb"/*(2.11)*/
        }

    }
}
