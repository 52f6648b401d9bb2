/*
 * Places a retaining-wall family instance along a line the user picks in Revit, sized from seven
 * values typed into the form. On load, the form loads its family file from the application run
 * path under the structural foundation category, then runs Execute through ExecuteCommand. Execute
 * opens one transaction, asks for a line, gets a matching family type from GetNewProfileSymbol,
 * and places the instance in the active view. The loaded family is kept in m_CurFamily and shared
 * by these steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitWall.RetainingWalls
{
    public class XuanBiSSetup : ModelessForm
    {
        /// <summary>
        /// Set once in OnLoad. It stays null when loading fails, and then GetNewProfileSymbol shows
        /// a message and returns null.
        /// </summary>
        private Family m_CurFamily;

        private System.ComponentModel.IContainer components = null;
        private PictureBox picPlanView;
        private Label labelLwidth;
        private Label Lwidth;
        public ComboBoxEx cboH;
        private Label label3;
        private Label label4;
        public ComboBoxEx cbohn;
        private Label label5;
        private Label label6;
        public ComboBoxEx cbob1;
        private Label label7;
        private Label label8;
        public ComboBoxEx cbob2;
        private Label label9;
        private Label label10;
        public ComboBoxEx cbob3;
        private Label label14;
        public ComboBoxEx cbon;
        private GroupBox gbCode;
        public ComboBoxEx cboCode;
        public RadioButton rbCodeHand;
        public RadioButton rbCodeSystem;
        private Label label1;
        private Label label2;
        public ComboBoxEx cboS;

        public XuanBiSSetup()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            LoadFormData();

            // The family is loaded before ExecuteCommand runs, so Execute can resolve a type from
            // it. A load failure only shows a message, and Execute still runs.
            m_CurFamily = LoadFamily(Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\挡土墙\挡土墙-悬臂式2.rfa"));
            if (m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
            }

            ExecuteCommand(() => {
                return Execute();
            });
        }

        public Result Execute()
        {
            // The pick, the type lookup and the placement share this transaction, so a cancel or
            // an exception rolls back any changes made by GetNewProfileSymbol.
            Transaction transaction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            transaction.Start();

            try
            {
                Line line = wrapper.UIApp.PickLine();
                if (line == null)
                {
                    transaction.RollBack();
                    return Result.Cancelled;
                }

                var symbol = GetNewProfileSymbol();
                // A missing type rolls back but still reports Succeeded, not Cancelled.
                if (symbol == null)
                {
                    transaction.RollBack();
                    return Result.Succeeded;
                }

                // Regenerating after the type is resolved lets any parameter changes take effect
                // before the instance is placed on the line.
                wrapper.Doc.Regenerate();

                wrapper.DocCreater.NewFamilyInstance(line, symbol, wrapper.UIDoc.ActiveView);

                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.RollBack();

                MessageShow.Show(ex);
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// 载入族
        /// </summary>
        /// <param name="strFamily"></param>
        private Family LoadFamily(string strFamily)
        {
            Family family = null;

            // Loading runs in its own transaction, committed apart from any placement. After an
            // exception it returns null.
            Transaction transaction = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            transaction.Start();

            try
            {
                family = wrapper.Doc.LoadFamilyExt(strFamily, BuiltInCategory.OST_StructuralFoundation);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.RollBack();
                MessageShow.Show(ex);
            }

            transaction.Dispose();

            return family;
        }

        /// <summary>
        /// 载入族类型，存在的话，就不载入了
        /// </summary>
        private FamilySymbol GetNewProfileSymbol()
        {
            Dictionary<string, double> dictParams = new Dictionary<string, double>();

            FamilySymbol symbol = null;

            if (m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
                return null;
            }

            dictParams["H"] = cboH.Text.ToString().ToDouble(); //墙顶-墙底高度
            dictParams["S"] = cboS.Text.ToString().ToDouble();
            dictParams["hn"] = cbohn.Text.ToString().ToDouble();

            dictParams["b1"] = cbob1.Text.ToString().ToDouble();   //墙顶面板厚度
            dictParams["b2"] = cbob2.Text.ToString().ToDouble();  //墙底板厚度
            dictParams["b3"] = cbob3.Text.ToString().ToDouble(); //墙趾板长

            dictParams["n"] = cbon.Text.ToString().ToDouble();

            // In system mode only the values are passed. In manual mode they are copied into an
            // object dictionary and passed with the name typed in cboCode.
            if (this.rbCodeSystem.Checked) //自动编号
            {
                symbol = m_CurFamily.GetFamilySymbol(dictParams);
            }
            else
            {
                Dictionary<string, object> dictParams2 = new Dictionary<string, object>();
                foreach (KeyValuePair<string, double> kvp in dictParams)
                {
                    dictParams2.Add(kvp.Key, kvp.Value);
                }
                symbol = m_CurFamily.GetFamilySymbol(cboCode.Text.ToString(), dictParams2);
            }

            // The resolved type's name is written back into the code box, so the user sees the
            // name used in either mode.
            cboCode.Text = symbol.Name;

            return symbol;
        }

        #region 组件设计器生成的代码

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

        /// <summary>
        /// Designer layout. rbCodeSystem starts checked, so automatic naming is the default.
        /// </summary>
        private void InitializeComponent()
        {
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.labelLwidth = new System.Windows.Forms.Label();
            this.Lwidth = new System.Windows.Forms.Label();
            this.cboH = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbohn = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbob1 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbob2 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cbob3 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.cbon = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.gbCode = new System.Windows.Forms.GroupBox();
            this.cboCode = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.rbCodeHand = new System.Windows.Forms.RadioButton();
            this.rbCodeSystem = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboS = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.gbCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.White;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Image = global::ZENTANOR.RevitWall.Properties.Resources.xb2;
            this.picPlanView.Location = new System.Drawing.Point(0, 2);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(164, 312);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 72;
            this.picPlanView.TabStop = false;
            // 
            // labelLwidth
            // 
            this.labelLwidth.AutoSize = true;
            this.labelLwidth.BackColor = System.Drawing.Color.Transparent;
            this.labelLwidth.Location = new System.Drawing.Point(255, 31);
            this.labelLwidth.Name = "labelLwidth";
            this.labelLwidth.Size = new System.Drawing.Size(17, 12);
            this.labelLwidth.TabIndex = 75;
            this.labelLwidth.Text = "mm";
            // 
            // Lwidth
            // 
            this.Lwidth.AutoSize = true;
            this.Lwidth.Location = new System.Drawing.Point(184, 30);
            this.Lwidth.Name = "Lwidth";
            this.Lwidth.Size = new System.Drawing.Size(11, 12);
            this.Lwidth.TabIndex = 74;
            this.Lwidth.Text = "H";
            // 
            // cboH
            // 
            this.cboH.FormattingEnabled = true;
            this.cboH.Location = new System.Drawing.Point(207, 27);
            this.cboH.MaxValue = null;
            this.cboH.MinValue = null;
            this.cboH.Name = "cboH";
            this.cboH.NumberOnly = false;
            this.cboH.Size = new System.Drawing.Size(47, 20);
            this.cboH.TabIndex = 73;
            this.cboH.Tag = "长度";
            this.cboH.Text = "4000";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(255, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 81;
            this.label3.Text = "mm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(178, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 80;
            this.label4.Text = "hn";
            // 
            // cbohn
            // 
            this.cbohn.FormattingEnabled = true;
            this.cbohn.Location = new System.Drawing.Point(207, 54);
            this.cbohn.MaxValue = null;
            this.cbohn.MinValue = null;
            this.cbohn.Name = "cbohn";
            this.cbohn.NumberOnly = false;
            this.cbohn.Size = new System.Drawing.Size(47, 20);
            this.cbohn.TabIndex = 79;
            this.cbohn.Tag = "长度";
            this.cbohn.Text = "430";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(255, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 84;
            this.label5.Text = "mm";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(178, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 83;
            this.label6.Text = "b1";
            // 
            // cbob1
            // 
            this.cbob1.FormattingEnabled = true;
            this.cbob1.Location = new System.Drawing.Point(207, 80);
            this.cbob1.MaxValue = null;
            this.cbob1.MinValue = null;
            this.cbob1.Name = "cbob1";
            this.cbob1.NumberOnly = false;
            this.cbob1.Size = new System.Drawing.Size(47, 20);
            this.cbob1.TabIndex = 82;
            this.cbob1.Tag = "长度";
            this.cbob1.Text = "530";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(255, 110);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 87;
            this.label7.Text = "mm";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(178, 109);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 86;
            this.label8.Text = "b2";
            // 
            // cbob2
            // 
            this.cbob2.FormattingEnabled = true;
            this.cbob2.Location = new System.Drawing.Point(207, 106);
            this.cbob2.MaxValue = null;
            this.cbob2.MinValue = null;
            this.cbob2.Name = "cbob2";
            this.cbob2.NumberOnly = false;
            this.cbob2.Size = new System.Drawing.Size(47, 20);
            this.cbob2.TabIndex = 85;
            this.cbob2.Tag = "长度";
            this.cbob2.Text = "390";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(255, 136);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 90;
            this.label9.Text = "mm";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(178, 135);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 89;
            this.label10.Text = "b3";
            // 
            // cbob3
            // 
            this.cbob3.FormattingEnabled = true;
            this.cbob3.Location = new System.Drawing.Point(207, 132);
            this.cbob3.MaxValue = null;
            this.cbob3.MinValue = null;
            this.cbob3.Name = "cbob3";
            this.cbob3.NumberOnly = false;
            this.cbob3.Size = new System.Drawing.Size(47, 20);
            this.cbob3.TabIndex = 88;
            this.cbob3.Tag = "长度";
            this.cbob3.Text = "1210";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(184, 188);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 95;
            this.label14.Text = "n";
            // 
            // cbon
            // 
            this.cbon.FormattingEnabled = true;
            this.cbon.Location = new System.Drawing.Point(207, 185);
            this.cbon.MaxValue = null;
            this.cbon.MinValue = null;
            this.cbon.Name = "cbon";
            this.cbon.NumberOnly = false;
            this.cbon.Size = new System.Drawing.Size(47, 20);
            this.cbon.TabIndex = 94;
            this.cbon.Tag = "长度";
            this.cbon.Text = "0.20";
            // 
            // gbCode
            // 
            this.gbCode.AccessibleName = " ";
            this.gbCode.Controls.Add(this.cboCode);
            this.gbCode.Controls.Add(this.rbCodeHand);
            this.gbCode.Controls.Add(this.rbCodeSystem);
            this.gbCode.Location = new System.Drawing.Point(170, 245);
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(255, 162);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 102;
            this.label1.Text = "mm";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(184, 161);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 101;
            this.label2.Text = "S";
            // 
            // cboS
            // 
            this.cboS.FormattingEnabled = true;
            this.cboS.Location = new System.Drawing.Point(207, 158);
            this.cboS.MaxValue = null;
            this.cboS.MinValue = null;
            this.cboS.Name = "cboS";
            this.cboS.NumberOnly = false;
            this.cboS.Size = new System.Drawing.Size(47, 20);
            this.cboS.TabIndex = 100;
            this.cboS.Tag = "长度";
            this.cboS.Text = "400";
            // 
            // XuanBiSSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 319);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboS);
            this.Controls.Add(this.gbCode);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.cbon);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cbob3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbob2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbob1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbohn);
            this.Controls.Add(this.labelLwidth);
            this.Controls.Add(this.Lwidth);
            this.Controls.Add(this.cboH);
            this.Controls.Add(this.picPlanView);
            this.Name = "XuanBiSSetup";
            this.Text = "悬臂式（二）挡土墙";
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.gbCode.ResumeLayout(false);
            this.gbCode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
