/*
 * Collects eight wall dimensions from its boxes, loads an upright retaining wall family from the
 * application's run folder when the form loads, and then places one instance of a matching type
 * along a picked line. OnLoad calls LoadFamily, which loads the family in its own transaction and
 * stores it in m_CurFamily, then hands Execute to ExecuteCommand. Execute opens a second
 * transaction, gets a line from PickLine and calls GetNewProfileSymbol to turn the box values into
 * a family type. It then regenerates and creates the instance. The system and manual radio buttons
 * choose whether the type is requested by its values alone or also by the name typed in the code
 * box.
 */
namespace ZENTANOR.RevitWall.RetainingWalls
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using Color = System.Drawing.Color;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.DotNetDll.WinForms;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBaseDll.WinForms;
    using ZENTANOR.RevitWall.Properties;

    /// <summary>
    /// Dialog that sets retaining wall sizes in millimetres and places one wall along a picked
    /// line.
    /// </summary>
    public class ZhiLiSetup : ModelessForm
    {
        private IContainer components = null;
        private PictureBox picPlanView;
        private Label labelLwidth;
        private Label Lwidth;
        /// <summary>
        /// The dimension boxes are public, and GetNewProfileSymbol reads their Text as numbers.
        /// Their starting text comes from InitializeComponent, such as 2000 for H and 400 for hj.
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
        public ComboBoxEx cbob;
        private Label label7;
        private Label label8;
        public ComboBoxEx cbobj;
        private Label label9;
        private Label label10;
        public ComboBoxEx cboBd;
        private Label label12;
        public ComboBoxEx cbom1;
        private Label label14;
        public ComboBoxEx cbon;
        private GroupBox gbCode;
        public ComboBoxEx cboCode;
        public RadioButton rbCodeHand;
        public RadioButton rbCodeSystem;
        /// <summary>
        /// Set only in OnLoad, and null when LoadFamily failed; GetNewProfileSymbol checks it
        /// before reading any box.
        /// </summary>
        private Family m_CurFamily;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out one row per dimension: a label, a box at x 200 and an mm label, each row 26
        /// pixels below the last (y 5, 31, 57 and so on). The m1 and n rows have no mm label and
        /// default to 0.15. The code group at the bottom holds the system and manual radio buttons,
        /// with system checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.picPlanView = new PictureBox();
            this.labelLwidth = new Label();
            this.Lwidth = new Label();
            this.cboH = new ComboBoxEx();
            this.label1 = new Label();
            this.label2 = new Label();
            this.cbohj = new ComboBoxEx();
            this.label3 = new Label();
            this.label4 = new Label();
            this.cbohn = new ComboBoxEx();
            this.label5 = new Label();
            this.label6 = new Label();
            this.cbob = new ComboBoxEx();
            this.label7 = new Label();
            this.label8 = new Label();
            this.cbobj = new ComboBoxEx();
            this.label9 = new Label();
            this.label10 = new Label();
            this.cboBd = new ComboBoxEx();
            this.label12 = new Label();
            this.cbom1 = new ComboBoxEx();
            this.label14 = new Label();
            this.cbon = new ComboBoxEx();
            this.gbCode = new GroupBox();
            this.cboCode = new ComboBoxEx();
            this.rbCodeHand = new RadioButton();
            this.rbCodeSystem = new RadioButton();
            ((ISupportInitialize)this.picPlanView).BeginInit();
            this.gbCode.SuspendLayout();
            base.SuspendLayout();
            this.picPlanView.BackColor = Color.White;
            this.picPlanView.BorderStyle = BorderStyle.FixedSingle;
            this.picPlanView.Image = Resources.zl;
            this.picPlanView.Location = new Point(0, 2);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new Size(0xa4, 300);
            this.picPlanView.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 0x48;
            this.picPlanView.TabStop = false;
            this.labelLwidth.AutoSize = true;
            this.labelLwidth.BackColor = Color.Transparent;
            this.labelLwidth.Location = new Point(0xf8, 9);
            this.labelLwidth.Name = "labelLwidth";
            this.labelLwidth.Size = new Size(0x11, 12);
            this.labelLwidth.TabIndex = 0x4b;
            this.labelLwidth.Text = "mm";
            this.Lwidth.AutoSize = true;
            this.Lwidth.Location = new Point(0xb9, 9);
            this.Lwidth.Name = "Lwidth";
            this.Lwidth.Size = new Size(11, 12);
            this.Lwidth.TabIndex = 0x4a;
            this.Lwidth.Text = "H";
            this.cboH.FormattingEnabled = true;
            this.cboH.Location = new Point(200, 5);
            this.cboH.MaxValue = null;
            this.cboH.MinValue = null;
            this.cboH.Name = "cboH";
            this.cboH.NumberOnly = false;
            this.cboH.Size = new Size(0x2f, 20);
            this.cboH.TabIndex = 0x49;
            this.cboH.Tag = "长度";
            this.cboH.Text = "2000";
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(0xf8, 0x23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x11, 12);
            this.label1.TabIndex = 0x4e;
            this.label1.Text = "mm";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0xb3, 0x23);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x11, 12);
            this.label2.TabIndex = 0x4d;
            this.label2.Text = "hj";
            this.cbohj.FormattingEnabled = true;
            this.cbohj.Location = new Point(200, 0x1f);
            this.cbohj.MaxValue = null;
            this.cbohj.MinValue = null;
            this.cbohj.Name = "cbohj";
            this.cbohj.NumberOnly = false;
            this.cbohj.Size = new Size(0x2f, 20);
            this.cbohj.TabIndex = 0x4c;
            this.cbohj.Tag = "长度";
            this.cbohj.Text = "400";
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(0xf8, 0x3d);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x11, 12);
            this.label3.TabIndex = 0x51;
            this.label3.Text = "mm";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0xb3, 0x3d);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x11, 12);
            this.label4.TabIndex = 80;
            this.label4.Text = "hn";
            this.cbohn.FormattingEnabled = true;
            this.cbohn.Location = new Point(200, 0x39);
            this.cbohn.MaxValue = null;
            this.cbohn.MinValue = null;
            this.cbohn.Name = "cbohn";
            this.cbohn.NumberOnly = false;
            this.cbohn.Size = new Size(0x2f, 20);
            this.cbohn.TabIndex = 0x4f;
            this.cbohn.Tag = "长度";
            this.cbohn.Text = "170";
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(0xf8, 0x57);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x11, 12);
            this.label5.TabIndex = 0x54;
            this.label5.Text = "mm";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0xb9, 0x57);
            this.label6.Name = "label6";
            this.label6.Size = new Size(11, 12);
            this.label6.TabIndex = 0x53;
            this.label6.Text = "b";
            this.cbob.FormattingEnabled = true;
            this.cbob.Location = new Point(200, 0x53);
            this.cbob.MaxValue = null;
            this.cbob.MinValue = null;
            this.cbob.Name = "cbob";
            this.cbob.NumberOnly = false;
            this.cbob.Size = new Size(0x2f, 20);
            this.cbob.TabIndex = 0x52;
            this.cbob.Tag = "长度";
            this.cbob.Text = "500";
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Location = new Point(0xf8, 0x71);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x11, 12);
            this.label7.TabIndex = 0x57;
            this.label7.Text = "mm";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(0xb3, 0x71);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x11, 12);
            this.label8.TabIndex = 0x56;
            this.label8.Text = "bj";
            this.cbobj.FormattingEnabled = true;
            this.cbobj.Location = new Point(200, 0x6d);
            this.cbobj.MaxValue = null;
            this.cbobj.MinValue = null;
            this.cbobj.Name = "cbobj";
            this.cbobj.NumberOnly = false;
            this.cbobj.Size = new Size(0x2f, 20);
            this.cbobj.TabIndex = 0x55;
            this.cbobj.Tag = "长度";
            this.cbobj.Text = "250";
            this.label9.AutoSize = true;
            this.label9.BackColor = Color.Transparent;
            this.label9.Location = new Point(0xf8, 0x8b);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x11, 12);
            this.label9.TabIndex = 90;
            this.label9.Text = "mm";
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0xb3, 0x8b);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x11, 12);
            this.label10.TabIndex = 0x59;
            this.label10.Text = "Bd";
            this.cboBd.FormattingEnabled = true;
            this.cboBd.Location = new Point(200, 0x87);
            this.cboBd.MaxValue = null;
            this.cboBd.MinValue = null;
            this.cboBd.Name = "cboBd";
            this.cboBd.NumberOnly = false;
            this.cboBd.Size = new Size(0x2f, 20);
            this.cboBd.TabIndex = 0x58;
            this.cboBd.Tag = "长度";
            this.cboBd.Text = "1140";
            this.label12.AutoSize = true;
            this.label12.Location = new Point(0xb3, 0xa5);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x11, 12);
            this.label12.TabIndex = 0x5c;
            this.label12.Text = "m1";
            this.cbom1.FormattingEnabled = true;
            this.cbom1.Location = new Point(200, 0xa1);
            this.cbom1.MaxValue = null;
            this.cbom1.MinValue = null;
            this.cbom1.Name = "cbom1";
            this.cbom1.NumberOnly = false;
            this.cbom1.Size = new Size(0x2f, 20);
            this.cbom1.TabIndex = 0x5b;
            this.cbom1.Tag = "长度";
            this.cbom1.Text = "0.15";
            this.label14.AutoSize = true;
            this.label14.Location = new Point(0xb9, 0xc3);
            this.label14.Name = "label14";
            this.label14.Size = new Size(11, 12);
            this.label14.TabIndex = 0x5f;
            this.label14.Text = "n";
            this.cbon.FormattingEnabled = true;
            this.cbon.Location = new Point(200, 0xbf);
            this.cbon.MaxValue = null;
            this.cbon.MinValue = null;
            this.cbon.Name = "cbon";
            this.cbon.NumberOnly = false;
            this.cbon.Size = new Size(0x2f, 20);
            this.cbon.TabIndex = 0x5e;
            this.cbon.Tag = "长度";
            this.cbon.Text = "0.15";
            this.gbCode.AccessibleName = " ";
            this.gbCode.Controls.Add(this.cboCode);
            this.gbCode.Controls.Add(this.rbCodeHand);
            this.gbCode.Controls.Add(this.rbCodeSystem);
            this.gbCode.Location = new Point(170, 0xe9);
            this.gbCode.Name = "gbCode";
            this.gbCode.Size = new Size(0x74, 0x45);
            this.gbCode.TabIndex = 0x60;
            this.gbCode.TabStop = false;
            this.gbCode.Text = "编号";
            this.cboCode.DropDownStyle = ComboBoxStyle.Simple;
            this.cboCode.FormattingEnabled = true;
            this.cboCode.Location = new Point(11, 0x2a);
            this.cboCode.MaxValue = null;
            this.cboCode.MinValue = null;
            this.cboCode.Name = "cboCode";
            this.cboCode.NumberOnly = false;
            this.cboCode.Size = new Size(100, 20);
            this.cboCode.TabIndex = 3;
            this.cboCode.Tag = "长度";
            this.rbCodeHand.AutoSize = true;
            this.rbCodeHand.Location = new Point(0x40, 20);
            this.rbCodeHand.Name = "rbCodeHand";
            this.rbCodeHand.Size = new Size(0x2f, 0x10);
            this.rbCodeHand.TabIndex = 2;
            this.rbCodeHand.Text = "手动";
            this.rbCodeHand.UseVisualStyleBackColor = true;
            this.rbCodeSystem.AutoSize = true;
            this.rbCodeSystem.Checked = true;
            this.rbCodeSystem.Location = new Point(11, 20);
            this.rbCodeSystem.Name = "rbCodeSystem";
            this.rbCodeSystem.Size = new Size(0x2f, 0x10);
            this.rbCodeSystem.TabIndex = 0;
            this.rbCodeSystem.TabStop = true;
            this.rbCodeSystem.Text = "系统";
            this.rbCodeSystem.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x123, 0x138);
            base.Controls.Add(this.gbCode);
            base.Controls.Add(this.label14);
            base.Controls.Add(this.cbon);
            base.Controls.Add(this.label12);
            base.Controls.Add(this.cbom1);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.label10);
            base.Controls.Add(this.cboBd);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.cbobj);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.cbob);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.cbohn);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.cbohj);
            base.Controls.Add(this.labelLwidth);
            base.Controls.Add(this.Lwidth);
            base.Controls.Add(this.cboH);
            base.Controls.Add(this.picPlanView);
            base.Name = "ZhiLiSetup";
            this.Text = "直立式挡土墙";
            ((ISupportInitialize)this.picPlanView).EndInit();
            this.gbCode.ResumeLayout(false);
            this.gbCode.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public ZhiLiSetup()
        {
            this.InitializeComponent();
            base.AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitData is empty, so the box contents here are the designer defaults or whatever
            // LoadFormData sets.
            this.InitData();
            base.LoadFormData();
            // If loading throws, LoadFamily shows the error and returns null, which leads to the
            // message below.
            this.m_CurFamily = this.LoadFamily(Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\挡土墙\挡土墙-直立式.rfa"));
            if (this.m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
            }
            // The pick-and-place step runs through ExecuteCommand, not directly, so it starts only
            // after the form has loaded; it still runs when the family failed to load, and
            // GetNewProfileSymbol then reports that and returns null.
            base.ExecuteCommand(() => this.Execute());
        }

        public Result Execute()
        {
            Transaction trans = new Transaction(base.wrapper.Doc, Guid.NewGuid().ToString());
            trans.Start();
            try
            {
                // The transaction is opened before the pick; every early exit must roll it back,
                // or it stays open on the document.
                Line line = base.wrapper.UIApp.PickLine();
                if (line == null)
                {
                    trans.RollBack();
                    return Result.Cancelled;
                }
                FamilySymbol symbol = this.GetNewProfileSymbol();
                if (symbol == null)
                {
                    trans.RollBack();
                    return Result.Failed;
                }
                // Regenerate before placing so the type's new parameter values are applied before
                // an instance uses them.
                base.wrapper.Doc.Regenerate();
                // The instance is placed along the picked line in the active view, using the type
                // just obtained.
                base.wrapper.DocCreater.NewFamilyInstance(line, symbol, base.wrapper.UIDoc.ActiveView);
                trans.Commit();
            }
            catch (Exception exception)
            {
                // Undoes everything done inside this transaction, whether the exception came from
                // the pick, the type lookup or the placement.
                trans.RollBack();
                MessageShow.Show(exception);
            }
            // Also reached after a caught exception, so a failed placement still returns Succeeded
            // once the message is shown.
            return Result.Succeeded;
        }

        /// <summary>
        /// Does nothing; OnLoad calls it just before LoadFormData.
        /// </summary>
        private void InitData()
        {
        }

        /// <summary>
        /// Loading needs its own transaction because it runs from OnLoad, before Execute opens one;
        /// on failure it returns null.
        /// </summary>
        private Family LoadFamily(string strFamily)
        {
            Family family = null;
            Transaction trans = new Transaction(base.wrapper.Doc, Guid.NewGuid().ToString());
            trans.Start();
            try
            {
                // Loaded in the structural foundation category and committed here, before Execute
                // places anything.
                family = FamilyExtend.LoadFamilyExt(base.wrapper.Doc, strFamily, BuiltInCategory.OST_StructuralFoundation);
                trans.Commit();
            }
            catch (Exception exception)
            {
                trans.RollBack();
                MessageShow.Show(exception);
            }
            // Reached on both the success and failure paths, after the commit or the rollback has
            // ended the transaction.
            trans.Dispose();
            return family;
        }

        /// <summary>
        /// Builds one value per dimension from the eight boxes, keyed by the family's parameter
        /// names, then asks the family for a matching type. With the defaults, the set is H 2000,
        /// hj 400, hn 170, b 500, bj 250, Bd 1140, m1 0.15 and n 0.15.
        /// </summary>
        private FamilySymbol GetNewProfileSymbol()
        {
            Dictionary<string, double> parameterNames = new Dictionary<string, double>();
            FamilySymbol symbol = null;
            if (this.m_CurFamily == null)
            {
                MessageShow.Show("载入族失败!");
                return null;
            }
            // Keys must match the family's parameter names exactly, including case ("hj" and "Bd"
            // differ only by case from other letters).
            parameterNames["H"] = this.cboH.Text.ToString().ToDouble();
            parameterNames["hj"] = this.cbohj.Text.ToString().ToDouble();
            parameterNames["hn"] = this.cbohn.Text.ToString().ToDouble();
            parameterNames["b"] = this.cbob.Text.ToString().ToDouble();
            parameterNames["bj"] = this.cbobj.Text.ToString().ToDouble();
            parameterNames["Bd"] = this.cboBd.Text.ToString().ToDouble();
            parameterNames["m1"] = this.cbom1.Text.ToString().ToDouble();
            parameterNames["n"] = this.cbon.Text.ToString().ToDouble();
            if (this.rbCodeSystem.Checked)
            {
                // System naming passes only the numeric values, so the type is found or named from
                // the dimensions alone.
                symbol = this.m_CurFamily.GetFamilySymbol(parameterNames);
            }
            else
            {
                // Manual naming needs the values as objects together with the typed name; the keys
                // stay the same as in the numeric set.
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                // Each double is boxed into the object dictionary under its original key.
                foreach (string key in parameterNames.Keys)
                {
                    parameters.Add(key, parameterNames[key]);
                }
                symbol = this.m_CurFamily.GetFamilySymbol(this.cboCode.Text.ToString(), parameters);
            }
            // Writes the found or created type name back into the code box, so system naming shows
            // the user the name it chose.
            this.cboCode.Text = symbol.Name;
            return symbol;
        }
    }
}
