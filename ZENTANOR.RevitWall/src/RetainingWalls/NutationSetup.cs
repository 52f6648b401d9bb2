/*
 * Shows a modeless form for a slanted retaining wall (the form title) and, once loaded, places one
 * wall instance on a line the user picks. OnLoad first loads the family file into the document in
 * its own transaction, keeps it in m_CurFamily, and then runs Execute at once. Execute asks
 * GetNewProfileSymbol for a family type built from the eight dimension boxes, then places it on
 * the picked line inside a second transaction. In the type-code group, the system option lets the
 * family choose the type; the manual option looks the type up by the typed code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitWall.Properties;
using Result = Autodesk.Revit.UI.Result;


namespace ZENTANOR.RevitWall.RetainingWalls
{
    public class NutationSetup : ModelessForm
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips the
        /// components.Dispose call.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set once in OnLoad. It is null when loading failed, and GetNewProfileSymbol checks for
        /// that before reading any box.
        /// </summary>
        Family m_CurFamily = null;

        #region Form 窗体代码，与业务无关
        private System.Windows.Forms.PictureBox picPlanView;
        private System.Windows.Forms.Label labelLwidth;
        private System.Windows.Forms.Label Lwidth;
        public ComboBoxEx cboH;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public ComboBoxEx cbohj;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public ComboBoxEx cbohn;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public ComboBoxEx cbob;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        public ComboBoxEx cbobj;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        public ComboBoxEx cboBd;
        private System.Windows.Forms.Label label12;
        public ComboBoxEx cbom2;
        private System.Windows.Forms.Label label14;
        public ComboBoxEx cbon;
        private System.Windows.Forms.GroupBox gbCode;
        public ComboBoxEx cboCode;
        public System.Windows.Forms.RadioButton rbCodeHand;
        public System.Windows.Forms.RadioButton rbCodeSystem;



        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.labelLwidth = new System.Windows.Forms.Label();
            this.Lwidth = new System.Windows.Forms.Label();
            this.cboH = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbohj = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbohn = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbob = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbobj = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cboBd = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label12 = new System.Windows.Forms.Label();
            this.cbom2 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.cbon = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.gbCode = new System.Windows.Forms.GroupBox();
            this.cboCode = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.rbCodeHand = new System.Windows.Forms.RadioButton();
            this.rbCodeSystem = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.gbCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.White;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Image = global::ZENTANOR.RevitWall.Properties.Resources.fx;
            this.picPlanView.Location = new System.Drawing.Point(0, 2);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(164, 300);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 72;
            this.picPlanView.TabStop = false;
            // 
            // labelLwidth
            // 
            this.labelLwidth.AutoSize = true;
            this.labelLwidth.BackColor = System.Drawing.Color.Transparent;
            this.labelLwidth.Location = new System.Drawing.Point(248, 9);
            this.labelLwidth.Name = "labelLwidth";
            this.labelLwidth.Size = new System.Drawing.Size(17, 12);
            this.labelLwidth.TabIndex = 75;
            this.labelLwidth.Text = "mm";
            // 
            // Lwidth
            // 
            this.Lwidth.AutoSize = true;
            this.Lwidth.Location = new System.Drawing.Point(185, 9);
            this.Lwidth.Name = "Lwidth";
            this.Lwidth.Size = new System.Drawing.Size(11, 12);
            this.Lwidth.TabIndex = 74;
            this.Lwidth.Text = "H";
            // 
            // cboH
            // 
            this.cboH.FormattingEnabled = true;
            this.cboH.Location = new System.Drawing.Point(200, 5);
            this.cboH.MaxValue = null;
            this.cboH.MinValue = null;
            this.cboH.Name = "cboH";
            this.cboH.NumberOnly = false;
            this.cboH.Size = new System.Drawing.Size(47, 20);
            this.cboH.TabIndex = 73;
            this.cboH.Tag = "长度";
            this.cboH.Text = "2000";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(248, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 78;
            this.label1.Text = "mm";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(179, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 77;
            this.label2.Text = "hj";
            // 
            // cbohj
            // 
            this.cbohj.FormattingEnabled = true;
            this.cbohj.Location = new System.Drawing.Point(200, 31);
            this.cbohj.MaxValue = null;
            this.cbohj.MinValue = null;
            this.cbohj.Name = "cbohj";
            this.cbohj.NumberOnly = false;
            this.cbohj.Size = new System.Drawing.Size(47, 20);
            this.cbohj.TabIndex = 76;
            this.cbohj.Tag = "长度";
            this.cbohj.Text = "400";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(248, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 81;
            this.label3.Text = "mm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(179, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 80;
            this.label4.Text = "hn";
            // 
            // cbohn
            // 
            this.cbohn.FormattingEnabled = true;
            this.cbohn.Location = new System.Drawing.Point(200, 57);
            this.cbohn.MaxValue = null;
            this.cbohn.MinValue = null;
            this.cbohn.Name = "cbohn";
            this.cbohn.NumberOnly = false;
            this.cbohn.Size = new System.Drawing.Size(47, 20);
            this.cbohn.TabIndex = 79;
            this.cbohn.Tag = "长度";
            this.cbohn.Text = "170";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(248, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 84;
            this.label5.Text = "mm";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(185, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(11, 12);
            this.label6.TabIndex = 83;
            this.label6.Text = "b";
            // 
            // cbob
            // 
            this.cbob.FormattingEnabled = true;
            this.cbob.Location = new System.Drawing.Point(200, 83);
            this.cbob.MaxValue = null;
            this.cbob.MinValue = null;
            this.cbob.Name = "cbob";
            this.cbob.NumberOnly = false;
            this.cbob.Size = new System.Drawing.Size(47, 20);
            this.cbob.TabIndex = 82;
            this.cbob.Tag = "长度";
            this.cbob.Text = "500";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(248, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 87;
            this.label7.Text = "mm";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(179, 113);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 86;
            this.label8.Text = "bj";
            // 
            // cbobj
            // 
            this.cbobj.FormattingEnabled = true;
            this.cbobj.Location = new System.Drawing.Point(200, 109);
            this.cbobj.MaxValue = null;
            this.cbobj.MinValue = null;
            this.cbobj.Name = "cbobj";
            this.cbobj.NumberOnly = false;
            this.cbobj.Size = new System.Drawing.Size(47, 20);
            this.cbobj.TabIndex = 85;
            this.cbobj.Tag = "长度";
            this.cbobj.Text = "250";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(248, 139);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 90;
            this.label9.Text = "mm";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(179, 139);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 89;
            this.label10.Text = "Bd";
            // 
            // cboBd
            // 
            this.cboBd.FormattingEnabled = true;
            this.cboBd.Location = new System.Drawing.Point(200, 135);
            this.cboBd.MaxValue = null;
            this.cboBd.MinValue = null;
            this.cboBd.Name = "cboBd";
            this.cboBd.NumberOnly = false;
            this.cboBd.Size = new System.Drawing.Size(47, 20);
            this.cboBd.TabIndex = 88;
            this.cboBd.Tag = "长度";
            this.cboBd.Text = "1140";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(179, 165);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 92;
            this.label12.Text = "m2";
            // 
            // cbom2
            // 
            this.cbom2.FormattingEnabled = true;
            this.cbom2.Location = new System.Drawing.Point(200, 161);
            this.cbom2.MaxValue = null;
            this.cbom2.MinValue = null;
            this.cbom2.Name = "cbom2";
            this.cbom2.NumberOnly = false;
            this.cbom2.Size = new System.Drawing.Size(47, 20);
            this.cbom2.TabIndex = 91;
            this.cbom2.Tag = "长度";
            this.cbom2.Text = "0.15";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(185, 195);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 95;
            this.label14.Text = "n";
            // 
            // cbon
            // 
            this.cbon.FormattingEnabled = true;
            this.cbon.Location = new System.Drawing.Point(200, 187);
            this.cbon.MaxValue = null;
            this.cbon.MinValue = null;
            this.cbon.Name = "cbon";
            this.cbon.NumberOnly = false;
            this.cbon.Size = new System.Drawing.Size(47, 20);
            this.cbon.TabIndex = 94;
            this.cbon.Tag = "长度";
            this.cbon.Text = "0.15";
            // 
            // gbCode
            // 
            this.gbCode.AccessibleName = " ";
            this.gbCode.Controls.Add(this.cboCode);
            this.gbCode.Controls.Add(this.rbCodeHand);
            this.gbCode.Controls.Add(this.rbCodeSystem);
            this.gbCode.Location = new System.Drawing.Point(170, 233);
            this.gbCode.Name = "gbCode";
            this.gbCode.Size = new System.Drawing.Size(116, 69);
            this.gbCode.TabIndex = 96;
            this.gbCode.TabStop = false;
            this.gbCode.Text = "编号";
            // 
            // cboCode
            // 
            this.cboCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboCode.FormattingEnabled = true;
            this.cboCode.Location = new System.Drawing.Point(11, 42);
            this.cboCode.MaxValue = null;
            this.cboCode.MinValue = null;
            this.cboCode.Name = "cboCode";
            this.cboCode.NumberOnly = false;
            this.cboCode.Size = new System.Drawing.Size(100, 20);
            this.cboCode.TabIndex = 3;
            this.cboCode.Tag = "长度";
            // 
            // rbCodeHand
            // 
            this.rbCodeHand.AutoSize = true;
            this.rbCodeHand.Location = new System.Drawing.Point(64, 20);
            this.rbCodeHand.Name = "rbCodeHand";
            this.rbCodeHand.Size = new System.Drawing.Size(47, 16);
            this.rbCodeHand.TabIndex = 2;
            this.rbCodeHand.Text = "手动";
            this.rbCodeHand.UseVisualStyleBackColor = true;
            // 
            // rbCodeSystem
            // 
            this.rbCodeSystem.AutoSize = true;
            this.rbCodeSystem.Checked = true;
            this.rbCodeSystem.Location = new System.Drawing.Point(11, 20);
            this.rbCodeSystem.Name = "rbCodeSystem";
            this.rbCodeSystem.Size = new System.Drawing.Size(47, 16);
            this.rbCodeSystem.TabIndex = 0;
            this.rbCodeSystem.TabStop = true;
            this.rbCodeSystem.Text = "系统";
            this.rbCodeSystem.UseVisualStyleBackColor = true;
            // 
            // NutationSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 312);
            this.Controls.Add(this.gbCode);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.cbon);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cbom2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cboBd);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbobj);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbob);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbohn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbohj);
            this.Controls.Add(this.labelLwidth);
            this.Controls.Add(this.Lwidth);
            this.Controls.Add(this.cboH);
            this.Controls.Add(this.picPlanView);
            this.Name = "NutationSetup";
            this.Text = "俯斜式挡土墙";
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.gbCode.ResumeLayout(false);
            this.gbCode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
     

        #region 窗体初始化方法

        public NutationSetup()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it configures controls that must already
            // exist.
            AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
           
            // InitData is empty, so LoadFormData is the first call here that fills the boxes.
            InitData();
            LoadFormData();
            // The family file path is relative to the application's run folder. The family must be
            // loaded before Execute, which needs m_CurFamily.
            m_CurFamily = LoadFamily(Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, @"ZentanorFamily\挡土墙\挡土墙-俯斜式.rfa"));
            if (m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
            }

            // Execute runs as soon as the form loads, so line picking starts without any further
            // click.
            ExecuteCommand(() =>
            {
                return Execute();
            });
        }
        #endregion

        #endregion

        #region 业务
        public Result Execute()
        {
            Transaction tran = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            // All placements happen in this one transaction, so every exit path below must either
            // roll it back or commit it.
            tran.Start();
            try
            {
                #region 各种验证，以及获取参数

                var curLine = wrapper.UIApp.PickLine();
                if (curLine == null)
                {
                    // Picking nothing rolls back and reports Cancelled.
                    tran.RollBack();
                    return Autodesk.Revit.UI.Result.Cancelled;
                }
                var type = GetNewProfileSymbol();
                if (type == null)
                {
                    // A missing type also rolls back, but this path returns Succeeded.
                    tran.RollBack();
                    return Autodesk.Revit.UI.Result.Succeeded;
                }

                // Regenerates the document first, so the chosen type's parameter values are
                // current before instances are created from it.
                wrapper.Doc.Regenerate();
                //放置在线上
                wrapper.DocCreater.NewFamilyInstance(curLine, type, wrapper.UIDoc.ActiveView);

                // Places a second instance of the same type on the same line, this time on the
                // active view's level as a structural footing.
                wrapper.DocCreater.NewFamilyInstance(curLine, type, wrapper.UIDoc.ActiveView.GenLevel, StructuralType.Footing);
                #endregion

                if (tran!=null)
                {
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                // Any error rolls back both placements and is shown to the user. The method still
                // returns Succeeded.
                tran.RollBack();
                MessageShow.Show(ex);
            }

            return Result.Succeeded;
        }

        #endregion

        #region 公共代码
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitData()
        {
            
        }
        /// <summary>
        /// 加载族
        /// </summary>
        /// <param name="strFamily">传进来的族全部地址</param>
        private Family LoadFamily(string strFamily)
        {
            Family curFamily = null;
            Transaction tran = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());

            tran.Start();

            try
            {
                // Loads the family into the structural foundation category. An error here rolls
                // back and leaves curFamily null.
                curFamily = wrapper.Doc.LoadFamilyExt(strFamily, BuiltInCategory.OST_StructuralFoundation);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.RollBack();
                MessageShow.Show(ex);
            }
            // Disposed on both the commit path and the error path.
            tran.Dispose();
            return curFamily;
        }


        FamilySymbol GetNewProfileSymbol()
        {
            var dictPara = new Dictionary<string,double>();
            FamilySymbol symbol = null;
            if (m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
                return null;
            }
            #region 各种验证

            // Values go in exactly as typed. H, hj, hn, b, bj and Bd carry mm labels on the form,
            // and m2 and n (default 0.15) carry none. The dictionary keys are the names the family
            // lookup receives.
            dictPara["H"] = cboH.Text.ToString().ToDouble();
            dictPara["hj"] = cbohj.Text.ToString().ToDouble();
            dictPara["hn"] = cbohn.Text.ToString().ToDouble();
            dictPara["b"] = cbob.Text.ToString().ToDouble();
            dictPara["bj"] = cbobj.Text.ToString().ToDouble();
            dictPara["Bd"] = cboBd.Text.ToString().ToDouble();
            dictPara["m2"] = cbom2.Text.ToString().ToDouble();
            dictPara["n"] = cbon.Text.ToString().ToDouble();
            #endregion

            #region 获取 type

            if (rbCodeSystem.Checked)
            {
                // With the system option checked, only the dimension values are passed, so the
                // lookup picks or creates the type by itself.
                symbol = m_CurFamily.GetFamilySymbol(dictPara);
            }
            else
            {
                // 获取 type
                Dictionary<string, Object> dictObj = new Dictionary<string, object>();

                foreach (KeyValuePair<string, double> kvp in dictPara)
                {
                    dictObj.Add(kvp.Key, kvp.Value);
                }
                // With the manual option checked, the typed code names the type, and the same
                // values are passed as objects.
                symbol = m_CurFamily.GetFamilySymbol(cboCode.Text.ToString(), dictObj);
            }

            // Writes the resolved type name back into the box, so after a system lookup the user
            // sees which type was used.
            cboCode.Text = symbol.Name;
            #endregion

            return symbol;
        }
        #endregion
    }
}
