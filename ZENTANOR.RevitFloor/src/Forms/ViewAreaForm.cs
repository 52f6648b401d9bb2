/*
 * A view-range dialog for the active plan view: it edits the top, cut-plane and bottom offsets,
 * clamps them to limits taken from level elevations, and writes them into the view's PlanViewRange
 * in one transaction. For floor plans that have a next level, the cut-plane limits also come from
 * the windows and doors lying between the two levels. On load the values come from LoadFormData
 * or, failing that, from SetDefaultValue, and SetMessage then clamps them and rewrites the range
 * labels. The same check runs when focus leaves any box, after defaults are restored, and before
 * OK applies the range. The boxes hold display values, while the TxtTop/TxtCut/TxtDown getters
 * return them passed through ConvertToAPI, so every read-modify-write converts back with
 * ConvertFromAPI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitFloor.Forms
{
    public class ViewAreaForm : ModelessForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 取消按钮
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// 顶 偏移量
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// 主要范围
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// 恢复默认值按钮
        /// </summary>
        private System.Windows.Forms.Button btnDefaultValue;
        /// <summary>
        /// 确定按钮
        /// </summary>
        private System.Windows.Forms.Button btnOk;
        /// <summary>
        /// 底 偏移量
        /// </summary>
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// 剖切面偏移量
        /// </summary>
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// 底 偏移量
        /// </summary>
        private ZENTANOR.DotNetDll.NumericTextBox txtDown;
        /// <summary>
        /// 剖切面偏移量
        /// </summary>
        private ZENTANOR.DotNetDll.NumericTextBox txtCut;
        /// <summary>
        /// 顶偏移量
        /// </summary>
        private ZENTANOR.DotNetDll.NumericTextBox txtTop;
        /// <summary>
        /// These three labels show the allowed range for the box beside them, or a red "cannot be
        /// empty" message written by CheckNull.
        /// </summary>
        private Label lblDown;
        private Label lblCut;
        private Label lblTop;

        public ViewAreaForm()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        #region define property

        /// <summary>
        /// TextBox[txtTop]的值
        /// </summary>
        private double TxtTop
        {
            // The getter returns the parsed text through ConvertToAPI, but the setter below writes
            // its value unchanged, so callers must pass display values to the setter and convert
            // results from the getter back with ConvertFromAPI.
            get { return Convert.ToDouble(this.txtTop.Text).ConvertToAPI(); }
            set
            {
                this.txtTop.Text = value.ToString();
            }
        }
        /// <summary>
        /// TextBox[txtCut]的值
        /// </summary>
        private double TxtCut
        {
            get { return Convert.ToDouble(this.txtCut.Text).ConvertToAPI(); }
            set
            {
                this.txtCut.Text = value.ToString();
            }
        }
        /// <summary>
        /// TextBox[txtDown]的值
        /// </summary>
        private double TxtDown
        {
            get { return Convert.ToDouble(this.txtDown.Text).ConvertToAPI(); }
            set
            {
                this.txtDown.Text = value.ToString();
            }
        }


        #endregion

        #region 自定义事件

        /// <summary>
        /// 加载FormData
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, so InitData sees whatever the base form has set up,
            // including the data that LoadFormData reads.
            InitData();
        }

        /// <summary>
        /// 窗体关闭时呈现
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// 点击恢复默认值按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefaultValue_Click(object sender, EventArgs e)
        {
            SetDefaultValue();
            // Restored defaults are not final: SetMessage may still clamp them against the current
            // level and window limits.
            this.SetMessage();
        }

        /// <summary>
        /// 点击确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The form stays open when validation or the transaction fails, so the user can
            // correct the values.
            if (SetViewRange())
                this.Close();
        }

        /// <summary>
        /// 点击取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// TextBox[txtTop]的值发生改变时提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTop_TextChanged(object sender, EventArgs e)
        {
            // Despite its name, this handler is wired to the Leave event of all three boxes, so
            // the values are re-clamped each time focus leaves one of them.
            this.SetMessage();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            //加载配置表数据，如果为空，赋默认值
            if (!LoadFormData())
                SetDefaultValue();
            // Runs whether the values were loaded or defaulted, so both kinds are clamped and the
            // labels are filled in before the form is used.
            SetMessage();
        }

        #endregion

        #region WinForm

        /// <summary>
        /// 配置文件名称
        /// </summary>
        public override string ConfigName
        {
            get
            {
                // Structural plans get their own stored settings; every other view type, floor
                // plans included, shares the ceiling-plan name.
                Autodesk.Revit.DB.View view = wrapper.ActiveView;
                if (view.ViewType == ViewType.EngineeringPlan)
                    return "ZentanorEngineeringPlan";
                return "ZentanorCeilingPlan";
            }
        }



        /// <summary>
        /// 设置默认值
        /// </summary>
        private void SetDefaultValue()
        {
            //顶(>自然地坪10)
            double top = 1200.0;
            //剖切面
            double cutDown = 1000.0;
            //底(>自然地坪 - 层高)
            double down = -100.0;
            // In a structural plan the offsets lie at or below the level. For example, with the
            // level below 3600 lower, the values are top -400, cut -600 and bottom -3600.
            Autodesk.Revit.DB.View view = wrapper.ActiveView;
            if (view.ViewType == ViewType.EngineeringPlan)
            {
                top = -400;
                cutDown = -600;
                down = this.GetLayerHeight();
            }
            else
            {
                LevelInfos info = wrapper.Doc.GetLevelInfos();
                Level lGen = info.GenLevel;
                Level lAbove = info.NextLevel;
                double height = GetLayerHeight();
                // With no next level only the cut plane changes, to 900, and top 1200 and bottom
                // -100 stay. Floor plans that have a next level keep 1200/1000/-100.
                if (lAbove == null)
                {
                    cutDown = 900.0;
                }
                else
                {
                    // For a ceiling plan with a 3000 storey this gives top 2800, cut 0, bottom 0,
                    // which matches the ceiling-plan cap that SetMessage applies.
                    if (view.ViewType == ViewType.CeilingPlan)
                    {
                        top = height - 200.0;
                        cutDown = 0;
                        down = 0;
                    }
                }
            }
            TxtTop = top;
            TxtCut = cutDown;
            TxtDown = down;
        }

        /// <summary>
        /// 获取下一标高门窗的
        /// </summary>
        /// <param name="top">上一个标高</param>
        /// <param name="down">当前标高</param>
        /// <param name="IsWindowHeight">图元到上标高的距离是否是窗高</param>
        /// <returns></returns>
        private double GetMinWindowFloorHeight(Level top, Level down, bool IsWindowHeight)
        {
            // -1 marks "nothing found yet" for the lowest qualifying Z.
            double height = 0.0;
            double valueHeight = -1;
            List<FamilyInstance> lstWindow = wrapper.Doc.GetWindow();
            // Doors count only when the tops of openings are wanted (the maximum cut height), not
            // when insertion points are wanted (the minimum).
            if (IsWindowHeight) lstWindow.AddRange(wrapper.Doc.GetDoor());
            if (lstWindow != null && lstWindow.Count > 0)
            {
                foreach (var window in lstWindow)
                {
                    if (window.Location != null && window.Location is LocationPoint)
                    {
                        var pt = (window.Location as LocationPoint).Point;
                        #region 窗户的话，加上窗户高度
                        if (IsWindowHeight)
                        {
                            // The family height from the symbol is added to the insertion point,
                            // which moves the test point to the top of the opening.
                            double h = window.Symbol.GetParameterDouble(BuiltInParameter.FAMILY_HEIGHT_PARAM);
                            //通过坐标转换，加上窗户高度
                            pt = pt.AddZ(h);
                        }

                        #endregion
                        //条件
                        if (top.Elevation > pt.Z && pt.Z > down.Elevation)
                        {
                            // Keeps the lowest qualifying height seen so far.
                            if (valueHeight == -1)
                                valueHeight = pt.Z;
                            else
                                valueHeight = valueHeight > pt.Z ? pt.Z : valueHeight;
                        }
                    }
                }
            }

            // With no qualifying openings the bound falls back to 0 for the minimum and to the
            // storey height for the maximum. Otherwise it is measured from the lower level. For
            // example, a window inserted 900 above it with a height of 1500 gives 900 and 2400.
            if (valueHeight == -1)
            {
                if (IsWindowHeight) height = GetLayerHeight();
                else height = 0.0;
            }
            else
                height = (valueHeight - down.Elevation).ConvertFromAPI().Round();
            return height;
        }

        /// <summary>
        /// 设置视图范围
        /// </summary>
        /// <returns></returns>
        private bool SetViewRange()
        {
            // SetMessage validates and clamps first, so the range is built only from values that
            // passed the check.
            if (SetMessage())
            {
                // Setting the view range changes the document, so it needs an open transaction.
                Transaction trans = new Transaction(wrapper.Doc, "ZentanorSetViewRange");
                try
                {
                    trans.Start();
                    LevelInfos info = wrapper.Doc.GetLevelInfos();
                    Level lGen = info.GenLevel;
                    //取得视图
                    ViewPlan view = wrapper.Doc.ActiveView as ViewPlan;
                    //取得范围
                    PlanViewRange range = view.GetViewRange();
                    //设置标高
                    range.SetLevelId(PlanViewPlane.TopClipPlane, lGen.Id);
                    // All planes are tied to the level returned as GenLevel, which makes each
                    // offset relative to that level.
                    range.SetLevelId(PlanViewPlane.BottomClipPlane, lGen.Id);
                    range.SetLevelId(PlanViewPlane.ViewDepthPlane, lGen.Id);
                    //设置偏移量
                    range.SetOffset(PlanViewPlane.CutPlane, this.TxtCut);
                    range.SetOffset(PlanViewPlane.TopClipPlane, this.TxtTop);
                    range.SetOffset(PlanViewPlane.BottomClipPlane, this.TxtDown);
                    // A ceiling plan's view depth follows the top offset, while every other plan's
                    // view depth follows the bottom offset.
                    if (view.ViewType == ViewType.CeilingPlan)
                        range.SetOffset(PlanViewPlane.ViewDepthPlane, this.TxtTop);
                    else
                        range.SetOffset(PlanViewPlane.ViewDepthPlane, this.TxtDown);
                    view.SetViewRange(range);
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Any failure here, including an active view that is not a ViewPlan, is rolled
                    // back and shown to the user, and the form then stays open.
                    if (trans.HasStarted()) trans.RollBack();
                    ex.Show();
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 计算层高
        /// </summary>
        private double GetLayerHeight()
        {
            double layerHeight = 0.0;
            #region 计算层高
            LevelInfos info = wrapper.Doc.GetLevelInfos();
            Level genLevel = info.GenLevel;
            Level lAbove = info.NextLevel;
            //计算层高得到值
            if (wrapper.ActiveView.ViewType == ViewType.EngineeringPlan)
            {
                // Structural plans measure down to PreLevel and negate the result, so a 3600 drop
                // yields -3600. Without PreLevel the value is -3000.
                var lAbovetmp = info.PreLevel;
                if (lAbovetmp != null)
                    layerHeight = -(genLevel.Elevation - lAbovetmp.Elevation).ConvertFromAPI().Round();
                else
                    layerHeight = -3000.0;
            }
            else
            {
                if (lAbove == null)
                {
                    // On the top level the storey height below is used instead. Without a
                    // previous level, a 3000 storey is assumed, as for structural plans.
                    lAbove = info.PreLevel;
                    if (lAbove != null)
                        layerHeight = (genLevel.Elevation - lAbove.Elevation).ConvertFromAPI();
                    else
                        layerHeight = 3000.0;
                }
                else
                {
                    // The normal case is the rise from the current level up to NextLevel. All
                    // branches are rounded once more on return.
                    layerHeight = (lAbove.Elevation - genLevel.Elevation).ConvertFromAPI();
                }
            }
            #endregion
            return layerHeight.Round();
        }

        /// <summary>
        /// 设置窗体message
        /// </summary>
        private bool SetMessage()
        {
            // The checks short-circuit, so only the first empty box, in top, cut, bottom order, is
            // flagged and focused, and the method returns false.
            if (CheckNull(this.txtTop, this.lblTop) && CheckNull(this.txtCut, this.lblCut) &&
                CheckNull(this.txtDown, this.lblDown))
            {
                #region 取得标高
                LevelInfos info = wrapper.Doc.GetLevelInfos();
                Level genLevel = info.GenLevel;
                Level lAbove = info.NextLevel;
                #endregion
                if (wrapper.ActiveView.ViewType == ViewType.EngineeringPlan)
                {
                    #region 结构平面
                    // In a structural plan, each pair of lines clamps one value into a range
                    // inside [layerHeight, 0]: cut to [layerHeight, 0], top to [cut, 0], bottom to
                    // [layerHeight, cut]. The first line of each pair reads through the getter in
                    // converted units and writes back in display units. For example, with
                    // layerHeight -3000, a cut of 200 becomes 0, and a top of -700 under a cut of
                    // -600 becomes -600.
                    Double layerHeight = GetLayerHeight();
                    //剖切面ok
                    TxtCut = TxtCut > 0 ? 0 : TxtCut.ConvertFromAPI().Round();
                    TxtCut = TxtCut < layerHeight.ConvertToAPI() ? layerHeight : TxtCut.ConvertFromAPI().Round();
                    //顶
                    TxtTop = TxtTop > 0 ? 0 : TxtTop.ConvertFromAPI().Round();
                    // Top is compared with the already clamped cut, so the cut must always be
                    // settled before top and bottom.
                    TxtTop = TxtTop < TxtCut ? TxtCut.ConvertFromAPI().Round() : TxtTop.ConvertFromAPI().Round();
                    //底
                    TxtDown = TxtDown > TxtCut ? TxtCut.ConvertFromAPI().Round() : TxtDown.ConvertFromAPI().Round();
                    // The bottom's lower limit is applied last, so it wins if the cut has been
                    // pushed down to layerHeight.
                    TxtDown = TxtDown < layerHeight.ConvertToAPI() ? layerHeight : TxtDown.ConvertFromAPI().Round();
                    lblTop.Text = string.Format("({0}≤可取值≤{1})", TxtCut.ConvertFromAPI().Round(), 0.00);
                    lblCut.Text = string.Format("({0}≤可取值≤{1})", layerHeight, 0.00);
                    lblDown.Text = string.Format("({0}≤可取值≤{1})", layerHeight, TxtCut.ConvertFromAPI().Round());
                    #endregion
                }
                else
                {
                    #region 楼板
                    // For floor and ceiling plans, layerHeight is the top limit, and the cut plane
                    // limit depends on the case.
                    double layerHeight = GetLayerHeight();
                    bool isTopFloor = false;
                    if (lAbove == null)
                    {
                        isTopFloor = true;
                        lAbove = genLevel;
                        genLevel = info.PreLevel;
                    }
                    //对于天花板平面，剖切面最大值为层高 - 200
                    if (wrapper.ActiveView.ViewType == ViewType.CeilingPlan)
                    {
                        layerHeight = layerHeight - 200;
                    }
                    // On the top floor or in a ceiling plan the cut must lie within [0,
                    // layerHeight]. For example, 2800 for a 3000 storey in a ceiling plan.
                    if (isTopFloor || wrapper.ActiveView.ViewType == ViewType.CeilingPlan)
                    {
                        if (TxtCut.ConvertFromAPI() < 0)
                            TxtCut = 0;
                        if (TxtCut.ConvertFromAPI() > layerHeight)
                            TxtCut = layerHeight;
                        //显示文字
                        lblCut.Text = string.Format("({0}≤可取值≤{1})", 0.0, layerHeight);
                    }
                    else
                    {
                        //剖切面须根据区域中窗户的位置计算取值范围
                        #region 计算自然楼层的最小(必须在窗高之上和)
                        double minValue = GetMinWindowFloorHeight(lAbove, genLevel, false);
                        //获取疏时的高度，最大值
                        double maxValue = GetMinWindowFloorHeight(lAbove, genLevel, true);
                        #endregion
                        // The lower bound is applied last, so it wins if the window-based bounds
                        // cross.
                        if (TxtCut.ConvertFromAPI() > maxValue) TxtCut = maxValue;
                        if (TxtCut.ConvertFromAPI() < minValue) TxtCut = minValue;
                        //显示文字
                        lblCut.Text = string.Format("({0}≤可取值≤{1})", minValue, maxValue);
                    }
                    //顶
                    if (TxtTop.ConvertFromAPI() > layerHeight)
                        TxtTop = layerHeight;
                    // Top is capped by layerHeight but never allowed below the cut plane.
                    if (TxtTop.ConvertFromAPI() < TxtCut.ConvertFromAPI())
                        TxtTop = TxtCut.ConvertFromAPI().Round();
                    //底
                    if (TxtDown.ConvertFromAPI() > TxtCut.ConvertFromAPI())
                        TxtDown = TxtCut.ConvertFromAPI().Round();
                    //显示文字
                    lblTop.Text = string.Format("({0}≤可取值≤{1})", TxtCut.ConvertFromAPI().Round(), layerHeight);
                    // Bottom has only an upper bound here, the cut plane, so its label shows just
                    // that one limit.
                    lblDown.Text = string.Format("可取值≤{0}", TxtCut.ConvertFromAPI().Round());
                    #endregion
                }
                // Resets any red error colour left by an earlier failed CheckNull.
                this.lblDown.ForeColor = System.Drawing.Color.Black;
                lblCut.ForeColor = System.Drawing.Color.Black;
                lblTop.ForeColor = System.Drawing.Color.Black;
                return true;
            }
            return false;
        }

        #region 检查控件是否为空

        /// <summary>
        /// 检查控件是否为空
        /// </summary>
        /// <param name="con">控件</param>
        /// <param name="lbl">显示label</param>
        /// <returns></returns>
        private bool CheckNull(Control con, Control lbl)
        {
            // A lone "-" counts as empty because it cannot be parsed as a number. The message uses
            // the box's Tag, which holds its caption.
            if (string.IsNullOrEmpty(con.Text.Trim()) || con.Text.Trim().Equals("-"))
            {
                con.Focus();
                lbl.Text = con.Tag + "不能为空!";
                lbl.ForeColor = System.Drawing.Color.Red;
                return false;
            }
            return true;
        }
        #endregion

        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// 清理所有正在使用的资源。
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDown = new System.Windows.Forms.Label();
            this.lblCut = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.txtDown = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtCut = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTop = new ZENTANOR.DotNetDll.NumericTextBox();
            this.btnDefaultValue = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(321, 113);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "顶 偏移量(&O)：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblDown);
            this.groupBox1.Controls.Add(this.lblCut);
            this.groupBox1.Controls.Add(this.lblTop);
            this.groupBox1.Controls.Add(this.txtDown);
            this.groupBox1.Controls.Add(this.txtCut);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtTop);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(390, 101);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "主要范围";
            // 
            // lblDown
            // 
            this.lblDown.AutoSize = true;
            this.lblDown.Location = new System.Drawing.Point(237, 74);
            this.lblDown.Name = "lblDown";
            this.lblDown.Size = new System.Drawing.Size(125, 12);
            this.lblDown.TabIndex = 8;
            this.lblDown.Text = "(4500≤可取值≤3000)";
            // 
            // lblCut
            // 
            this.lblCut.AutoSize = true;
            this.lblCut.Location = new System.Drawing.Point(237, 48);
            this.lblCut.Name = "lblCut";
            this.lblCut.Size = new System.Drawing.Size(125, 12);
            this.lblCut.TabIndex = 5;
            this.lblCut.Text = "(4500≤可取值≤3000)";
            // 
            // lblTop
            // 
            this.lblTop.AutoSize = true;
            this.lblTop.Location = new System.Drawing.Point(237, 22);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(125, 12);
            this.lblTop.TabIndex = 2;
            this.lblTop.Text = "(4500≤可取值≤3000)";
            // 
            // txtDown
            // 
            this.txtDown.EnableContextMenu = true;
            this.txtDown.EnablePaste = true;
            this.txtDown.isintegral = false;
            this.txtDown.IsNegativeNumber = false;
            this.txtDown.Isreadonly = true;
            this.txtDown.Location = new System.Drawing.Point(127, 71);
            this.txtDown.MaxLength = 6;
            this.txtDown.MaxValue = null;
            this.txtDown.MinValue = null;
            this.txtDown.Name = "txtDown";
            this.txtDown.PointNumber = -1;
            this.txtDown.Size = new System.Drawing.Size(104, 21);
            this.txtDown.TabIndex = 7;
            this.txtDown.Tag = "底 偏移量";
            this.txtDown.Value = null;
            this.txtDown.Leave += new System.EventHandler(this.txtTop_TextChanged);
            // 
            // txtCut
            // 
            this.txtCut.EnableContextMenu = true;
            this.txtCut.EnablePaste = true;
            this.txtCut.isintegral = false;
            this.txtCut.IsNegativeNumber = false;
            this.txtCut.Isreadonly = true;
            this.txtCut.Location = new System.Drawing.Point(127, 45);
            this.txtCut.MaxLength = 6;
            this.txtCut.MaxValue = null;
            this.txtCut.MinValue = null;
            this.txtCut.Name = "txtCut";
            this.txtCut.PointNumber = -1;
            this.txtCut.Size = new System.Drawing.Size(104, 21);
            this.txtCut.TabIndex = 4;
            this.txtCut.Tag = "剖切面 偏移量";
            this.txtCut.Value = null;
            this.txtCut.Leave += new System.EventHandler(this.txtTop_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(32, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "底 偏移量(&F)：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "剖切面 偏移量(&E)：";
            // 
            // txtTop
            // 
            this.txtTop.EnableContextMenu = true;
            this.txtTop.EnablePaste = true;
            this.txtTop.isintegral = false;
            this.txtTop.IsNegativeNumber = false;
            this.txtTop.Isreadonly = true;
            this.txtTop.Location = new System.Drawing.Point(127, 19);
            this.txtTop.MaxLength = 6;
            this.txtTop.MaxValue = null;
            this.txtTop.MinValue = null;
            this.txtTop.Name = "txtTop";
            this.txtTop.PointNumber = -1;
            this.txtTop.Size = new System.Drawing.Size(104, 21);
            this.txtTop.TabIndex = 1;
            this.txtTop.Tag = "顶 偏移量";
            this.txtTop.Value = null;
            this.txtTop.Leave += new System.EventHandler(this.txtTop_TextChanged);
            // 
            // btnDefaultValue
            // 
            this.btnDefaultValue.Location = new System.Drawing.Point(6, 113);
            this.btnDefaultValue.Name = "btnDefaultValue";
            this.btnDefaultValue.Size = new System.Drawing.Size(75, 23);
            this.btnDefaultValue.TabIndex = 1;
            this.btnDefaultValue.Text = "恢复默认值";
            this.btnDefaultValue.UseVisualStyleBackColor = true;
            this.btnDefaultValue.Click += new System.EventHandler(this.btnDefaultValue_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(240, 113);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ViewAreaForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 139);
            this.Controls.Add(this.btnDefaultValue);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ViewAreaForm";
            this.Text = "视图范围";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
