/*
 * A modeless dialog that collects the dimensions of a retaining-wall profile and places one
 * instance of it in Revit along a line the user picks. OnLoad loads the family template into
 * m_CurFamily in its own transaction, then runs Execute through ExecuteCommand. Execute opens a
 * second transaction, picks the line, and asks GetNewProfileSymbol for a type built from the
 * combo-box texts. It then places the instance. m_CurFamily is the only state shared between
 * loading and placing, so LoadFamily must have run before GetNewProfileSymbol is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.RevitWall.RetainingWalls
{
    public class WeightSetup : ModelessForm
    {
        #region 用户控件
        private System.ComponentModel.IContainer components;
        private PictureBox picPlanView;
        private Label labelLwidth;
        private Label Lwidth;
        /// <summary>
        /// The value boxes are public and carry default texts from InitializeComponent (H 4000, h1
        /// 1600, hj 500 and so on). A run with no edits therefore still sends a full set of values
        /// to GetNewProfileSymbol.
        /// </summary>
        public ComboBoxEx cboH;
        private Label label1;
        private Label label2;
        public ComboBoxEx cbohj;
        private Label label3;
        private Label label4;
        public ComboBoxEx cbohn;
        private Label label5;
        private Label label6;
        public ComboBoxEx cbobt;
        private Label label7;
        private Label label8;
        public ComboBoxEx cbobj;
        private Label label9;
        private Label label10;
        public ComboBoxEx cboBd;
        private Label label12;
        public ComboBoxEx cbom2;
        private Label label14;
        public ComboBoxEx cbon;
        private GroupBox gbCode;
        public ComboBoxEx cboCode;
        public RadioButton rbCodeHand;
        public RadioButton rbCodeSystem;
        private Label label11;
        private Label label13;
        public ComboBoxEx cboh1;
        #endregion

        /// <summary>
        /// Assigned once in OnLoad and left null if loading failed. GetNewProfileSymbol checks it
        /// on every run, so a failed load ends each later placement with a message instead of an
        /// exception.
        /// </summary>
        private Family m_CurFamily;

        #region 窗体设计代码
        /// <summary>
        /// Only the designer container is released here, and only on an explicit dispose. The base
        /// call runs in every case.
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
            /// rbCodeSystem starts checked, so types are named from their dimensions until the user
            /// picks manual naming. The Load event is wired to WeightSetup_Load, which the base
            /// OnLoad call raises.
            /// </summary>
            private void InitializeComponent()
            {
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
                this.cbobt = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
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
                this.label11 = new System.Windows.Forms.Label();
                this.label13 = new System.Windows.Forms.Label();
                this.cboh1 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
                this.picPlanView = new System.Windows.Forms.PictureBox();
                this.gbCode.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
                this.SuspendLayout();
                // 
                // labelLwidth
                // 
                this.labelLwidth.AutoSize = true;
                this.labelLwidth.BackColor = System.Drawing.Color.Transparent;
                this.labelLwidth.Location = new System.Drawing.Point(256, 9);
                this.labelLwidth.Name = "labelLwidth";
                this.labelLwidth.Size = new System.Drawing.Size(17, 12);
                this.labelLwidth.TabIndex = 75;
                this.labelLwidth.Text = "mm";
                // 
                // Lwidth
                // 
                this.Lwidth.AutoSize = true;
                this.Lwidth.Location = new System.Drawing.Point(191, 8);
                this.Lwidth.Name = "Lwidth";
                this.Lwidth.Size = new System.Drawing.Size(11, 12);
                this.Lwidth.TabIndex = 74;
                this.Lwidth.Text = "H";
                // 
                // cboH
                // 
                this.cboH.FormattingEnabled = true;
                this.cboH.Location = new System.Drawing.Point(208, 5);
                this.cboH.MaxValue = null;
                this.cboH.MinValue = null;
                this.cboH.Name = "cboH";
                this.cboH.NumberOnly = false;
                this.cboH.Size = new System.Drawing.Size(47, 20);
                this.cboH.TabIndex = 73;
                this.cboH.Tag = "长度";
                this.cboH.Text = "4000";
                // 
                // label1
                // 
                this.label1.AutoSize = true;
                this.label1.BackColor = System.Drawing.Color.Transparent;
                this.label1.Location = new System.Drawing.Point(256, 61);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(17, 12);
                this.label1.TabIndex = 78;
                this.label1.Text = "mm";
                // 
                // label2
                // 
                this.label2.AutoSize = true;
                this.label2.Location = new System.Drawing.Point(185, 60);
                this.label2.Name = "label2";
                this.label2.Size = new System.Drawing.Size(17, 12);
                this.label2.TabIndex = 77;
                this.label2.Text = "hj";
                // 
                // cbohj
                // 
                this.cbohj.FormattingEnabled = true;
                this.cbohj.Location = new System.Drawing.Point(208, 57);
                this.cbohj.MaxValue = null;
                this.cbohj.MinValue = null;
                this.cbohj.Name = "cbohj";
                this.cbohj.NumberOnly = false;
                this.cbohj.Size = new System.Drawing.Size(47, 20);
                this.cbohj.TabIndex = 76;
                this.cbohj.Tag = "长度";
                this.cbohj.Text = "500";
                // 
                // label3
                // 
                this.label3.AutoSize = true;
                this.label3.BackColor = System.Drawing.Color.Transparent;
                this.label3.Location = new System.Drawing.Point(256, 87);
                this.label3.Name = "label3";
                this.label3.Size = new System.Drawing.Size(17, 12);
                this.label3.TabIndex = 81;
                this.label3.Text = "mm";
                // 
                // label4
                // 
                this.label4.AutoSize = true;
                this.label4.Location = new System.Drawing.Point(185, 86);
                this.label4.Name = "label4";
                this.label4.Size = new System.Drawing.Size(17, 12);
                this.label4.TabIndex = 80;
                this.label4.Text = "hn";
                // 
                // cbohn
                // 
                this.cbohn.FormattingEnabled = true;
                this.cbohn.Location = new System.Drawing.Point(208, 83);
                this.cbohn.MaxValue = null;
                this.cbohn.MinValue = null;
                this.cbohn.Name = "cbohn";
                this.cbohn.NumberOnly = false;
                this.cbohn.Size = new System.Drawing.Size(47, 20);
                this.cbohn.TabIndex = 79;
                this.cbohn.Tag = "长度";
                this.cbohn.Text = "210";
                // 
                // label5
                // 
                this.label5.AutoSize = true;
                this.label5.BackColor = System.Drawing.Color.Transparent;
                this.label5.Location = new System.Drawing.Point(256, 113);
                this.label5.Name = "label5";
                this.label5.Size = new System.Drawing.Size(17, 12);
                this.label5.TabIndex = 84;
                this.label5.Text = "mm";
                // 
                // label6
                // 
                this.label6.AutoSize = true;
                this.label6.Location = new System.Drawing.Point(185, 111);
                this.label6.Name = "label6";
                this.label6.Size = new System.Drawing.Size(17, 12);
                this.label6.TabIndex = 83;
                this.label6.Text = "bt";
                // 
                // cbobt
                // 
                this.cbobt.FormattingEnabled = true;
                this.cbobt.Location = new System.Drawing.Point(208, 109);
                this.cbobt.MaxValue = null;
                this.cbobt.MinValue = null;
                this.cbobt.Name = "cbobt";
                this.cbobt.NumberOnly = false;
                this.cbobt.Size = new System.Drawing.Size(47, 20);
                this.cbobt.TabIndex = 82;
                this.cbobt.Tag = "长度";
                this.cbobt.Text = "400";
                // 
                // label7
                // 
                this.label7.AutoSize = true;
                this.label7.BackColor = System.Drawing.Color.Transparent;
                this.label7.Location = new System.Drawing.Point(256, 139);
                this.label7.Name = "label7";
                this.label7.Size = new System.Drawing.Size(17, 12);
                this.label7.TabIndex = 87;
                this.label7.Text = "mm";
                // 
                // label8
                // 
                this.label8.AutoSize = true;
                this.label8.Location = new System.Drawing.Point(185, 138);
                this.label8.Name = "label8";
                this.label8.Size = new System.Drawing.Size(17, 12);
                this.label8.TabIndex = 86;
                this.label8.Text = "bj";
                // 
                // cbobj
                // 
                this.cbobj.FormattingEnabled = true;
                this.cbobj.Location = new System.Drawing.Point(208, 135);
                this.cbobj.MaxValue = null;
                this.cbobj.MinValue = null;
                this.cbobj.Name = "cbobj";
                this.cbobj.NumberOnly = false;
                this.cbobj.Size = new System.Drawing.Size(47, 20);
                this.cbobj.TabIndex = 85;
                this.cbobj.Tag = "长度";
                this.cbobj.Text = "310";
                // 
                // label9
                // 
                this.label9.AutoSize = true;
                this.label9.BackColor = System.Drawing.Color.Transparent;
                this.label9.Location = new System.Drawing.Point(256, 165);
                this.label9.Name = "label9";
                this.label9.Size = new System.Drawing.Size(17, 12);
                this.label9.TabIndex = 90;
                this.label9.Text = "mm";
                // 
                // label10
                // 
                this.label10.AutoSize = true;
                this.label10.Location = new System.Drawing.Point(185, 164);
                this.label10.Name = "label10";
                this.label10.Size = new System.Drawing.Size(17, 12);
                this.label10.TabIndex = 89;
                this.label10.Text = "Bd";
                // 
                // cboBd
                // 
                this.cboBd.FormattingEnabled = true;
                this.cboBd.Location = new System.Drawing.Point(208, 161);
                this.cboBd.MaxValue = null;
                this.cboBd.MinValue = null;
                this.cboBd.Name = "cboBd";
                this.cboBd.NumberOnly = false;
                this.cboBd.Size = new System.Drawing.Size(47, 20);
                this.cboBd.TabIndex = 88;
                this.cboBd.Tag = "长度";
                this.cboBd.Text = "1410";
                // 
                // label12
                // 
                this.label12.AutoSize = true;
                this.label12.Location = new System.Drawing.Point(185, 190);
                this.label12.Name = "label12";
                this.label12.Size = new System.Drawing.Size(17, 12);
                this.label12.TabIndex = 92;
                this.label12.Text = "m2";
                // 
                // cbom2
                // 
                this.cbom2.FormattingEnabled = true;
                this.cbom2.Location = new System.Drawing.Point(208, 187);
                this.cbom2.MaxValue = null;
                this.cbom2.MinValue = null;
                this.cbom2.Name = "cbom2";
                this.cbom2.NumberOnly = false;
                this.cbom2.Size = new System.Drawing.Size(47, 20);
                this.cbom2.TabIndex = 91;
                this.cbom2.Tag = "长度";
                this.cbom2.Text = "0.38";
                // 
                // label14
                // 
                this.label14.AutoSize = true;
                this.label14.Location = new System.Drawing.Point(191, 220);
                this.label14.Name = "label14";
                this.label14.Size = new System.Drawing.Size(11, 12);
                this.label14.TabIndex = 95;
                this.label14.Text = "n";
                // 
                // cbon
                // 
                this.cbon.FormattingEnabled = true;
                this.cbon.Location = new System.Drawing.Point(208, 213);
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
                // label11
                // 
                this.label11.AutoSize = true;
                this.label11.BackColor = System.Drawing.Color.Transparent;
                this.label11.Location = new System.Drawing.Point(256, 35);
                this.label11.Name = "label11";
                this.label11.Size = new System.Drawing.Size(17, 12);
                this.label11.TabIndex = 99;
                this.label11.Text = "mm";
                // 
                // label13
                // 
                this.label13.AutoSize = true;
                this.label13.Location = new System.Drawing.Point(185, 31);
                this.label13.Name = "label13";
                this.label13.Size = new System.Drawing.Size(17, 12);
                this.label13.TabIndex = 98;
                this.label13.Text = "h1";
                // 
                // cboh1
                // 
                this.cboh1.FormattingEnabled = true;
                this.cboh1.Location = new System.Drawing.Point(208, 31);
                this.cboh1.MaxValue = null;
                this.cboh1.MinValue = null;
                this.cboh1.Name = "cboh1";
                this.cboh1.NumberOnly = false;
                this.cboh1.Size = new System.Drawing.Size(47, 20);
                this.cboh1.TabIndex = 97;
                this.cboh1.Tag = "长度";
                this.cboh1.Text = "1600";
                // 
                // picPlanView
                // 
                this.picPlanView.BackColor = System.Drawing.Color.White;
                this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.picPlanView.Image = global::ZENTANOR.RevitWall.Properties.Resources.hz;
                this.picPlanView.Location = new System.Drawing.Point(0, 2);
                this.picPlanView.Name = "picPlanView";
                this.picPlanView.Size = new System.Drawing.Size(164, 312);
                this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
                this.picPlanView.TabIndex = 72;
                this.picPlanView.TabStop = false;
                // 
                // WeightSetup
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(286, 319);
                this.Controls.Add(this.label11);
                this.Controls.Add(this.label13);
                this.Controls.Add(this.cboh1);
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
                this.Controls.Add(this.cbobt);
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
                this.Name = "WeightSetup";
                this.Text = "衡重式挡土墙";
                this.Load += new System.EventHandler(this.WeightSetup_Load);
                this.gbCode.ResumeLayout(false);
                this.gbCode.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

            }

            #endregion

            public WeightSetup()
            {
                // The controls are built before anything else runs, so the boxes and radio buttons
                // exist by the time OnLoad reads them.
                this.InitializeComponent();

                this.AutoConfigForm();
            }

            protected override void OnLoad(EventArgs e)
            {
                // The base call raises the Load event, so WeightSetup_Load runs before the form
                // data and the family are loaded.
                base.OnLoad(e);

                this.InitData();

                this.LoadFormData();

                // The template is loaded in its own transaction before the placing transaction
                // starts, so a load failure is reported once and placing can still be tried.
                string strPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\挡土墙\挡土墙-衡重式.rfa");
                this.m_CurFamily = this.LoadFamily(strPath);
                if (this.m_CurFamily == null)
                {
                    MessageShow.Show("载入族失败!");
                }

                // Placing runs straight after loading, so the dialog asks for a line as soon as it
                // opens.
                this.ExecuteCommand(() =>
                {
                    return this.Execute();
                });
            }

            /// <summary>
            /// Cancelled is returned only when no line is picked. A missing type and an exception
            /// both end as Succeeded, with the transaction rolled back and the message already
            /// shown.
            /// </summary>
            public Result Execute()
            {
                // A unique GUID name is used for this transaction.
                Transaction ts = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString());
                ts.Start();

                try
                {
                    Line line = this.wrapper.UIApp.PickLine();
                    if (line == null)
                    {
                        // Picking nothing rolls back the still-empty transaction and reports
                        // Cancelled, so no undo entry is left.
                        ts.RollBack();
                        return Result.Cancelled;
                    }

                    FamilySymbol symbol = this.GetNewProfileSymbol();
                    if (symbol == null)
                    {
                        // No type means the family failed to load and the message is already
                        // shown. The run ends as Succeeded, without a second error.
                        ts.RollBack();
                        return Result.Succeeded;
                    }
                    // Regenerate after the type is created or changed, so the new dimension values
                    // take effect before an instance is placed from it.
                    this.wrapper.Doc.Regenerate();

                    // The instance is created on the picked line in the active view, using the
                    // type that was just regenerated.
                    this.wrapper.DocCreater.NewFamilyInstance(line, symbol, this.wrapper.UIDoc.ActiveView);

                    // Commit is reached only after placement succeeds. If NewFamilyInstance
                    // throws, the catch rolls back everything, including any type
                    // GetNewProfileSymbol made in this transaction.
                    ts.Commit();
                }
                catch (Exception ex)
                {
                    ts.RollBack();
                    ex.Show();
                }

                return Result.Succeeded;
            }

            private void InitData()
            {

            }

            /// <summary>
            /// Returns null when loading throws. The error is shown and the load transaction is
            /// rolled back.
            /// </summary>
            private Family LoadFamily(string strFamily)
            {
                Family family = null;
                Transaction ts = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString());
                ts.Start();
                try
                {
                    // The template is loaded under the structural foundation category, and the
                    // returned Family is what later runs build types from.
                    family = this.wrapper.Doc.LoadFamilyExt(strFamily, BuiltInCategory.OST_StructuralFoundation);
                    ts.Commit();
                }
                catch (Exception ex)
                {
                    ts.RollBack();
                    ex.Show();
                }
                // The catch does not rethrow, so the transaction is disposed after either a commit
                // or a rollback.
                ts.Dispose();
                return family;
            }

            private FamilySymbol GetNewProfileSymbol()
            {
                // This maps template parameter names to numbers. Both GetFamilySymbol overloads
                // receive the same set of nine keys.
                Dictionary<string, double> dicArm = new Dictionary<string, double>();
                FamilySymbol symbol = null;

                if (m_CurFamily == null)
                {
                    MessageShow.Show("载入族失败!");
                    return null;
                }

                // Each box's text becomes a family parameter value under a fixed name. The keys
                // must match the template's parameter names; "b" is read from the bt box.
                dicArm["H"] = this.cboH.Text.ToString().ToDouble();
                dicArm["h1"] = this.cboh1.Text.ToString().ToDouble();
                dicArm["hj"] = this.cbohj.Text.ToString().ToDouble();
                dicArm["hn"] = this.cbohn.Text.ToString().ToDouble();
                dicArm["b"] = this.cbobt.Text.ToString().ToDouble();
                dicArm["bj"] = this.cbobj.Text.ToString().ToDouble();
                dicArm["Bd"] = this.cboBd.Text.ToString().ToDouble();
                dicArm["m2"] = this.cbom2.Text.ToString().ToDouble();
                dicArm["n"] = this.cbon.Text.ToString().ToDouble();

                // With system naming, the type comes from the dimensions alone. With manual
                // naming, the name typed in the code box is passed with the same values.
                if (this.rbCodeSystem.Checked)
                {
                    // Only dimension values are passed here, so the type and its name come from
                    // the numbers alone. Two runs with identical boxes get the same name in the
                    // code box.
                    symbol = this.m_CurFamily.GetFamilySymbol(dicArm);
                }
                else
                {
                    // The named overload takes object values, so the doubles are copied across
                    // unchanged.
                    var dicParam = new Dictionary<string, object>();
                    foreach (var item in dicArm)
                    {
                        dicParam.Add(item.Key, item.Value);
                    }
                    // The text typed in cboCode is passed as the type name. An empty box is passed
                    // through unchanged.
                    symbol = this.m_CurFamily.GetFamilySymbol(this.cboCode.Text.ToString(), dicParam);
                }

                // Shows the chosen type's name in the code box, so after a system-named placement
                // the next run starts from it. If GetFamilySymbol returns null, this line throws a
                // null reference.
                this.cboCode.Text = symbol.Name;

                return symbol;
            }

            private void WeightSetup_Load(object sender, EventArgs e)
            {

            }
        }
    }
