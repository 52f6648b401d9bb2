/*
 * Places light-band generic model family instances on a Revit roof face from a modeless form. On
 * initialization the form sets up a two-column parameter grid, loads the family file into the
 * document, binds the family and type combo boxes, and then runs Execute right away. Choosing a
 * family fills the preview image and the type list, and choosing a type fills the grid with that
 * type's geometry parameters. Execute picks a point on a roof and builds a family type from the
 * grid values. Inside one transaction it then places either one instance at the point or several
 * along a face line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using Autodesk.Revit.Creation;

namespace ZENTANOR.Roof.LightBars
{
    public class LightBarSetUp : ModelessForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgMain;
        private System.Windows.Forms.GroupBox gbFamily;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cbType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblProfile;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox gbLocPara;
        private System.Windows.Forms.GroupBox gbDirection;
        private System.Windows.Forms.RadioButton rbYLine;
        private System.Windows.Forms.RadioButton rbXLine;
        private System.Windows.Forms.RadioButton rbUsePoint;
        private System.Windows.Forms.RadioButton rbUseCount;
        private ZENTANOR.DotNetDll.NumericTextBox ntbCount;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cbProfile;

        /// <summary>
        /// Set by the family handler and read by RefreshType and GetNewProfileSymbol, so a family
        /// must be selected before either runs.
        /// </summary>
        Family m_CurFamily = null;//族
        /// <summary>
        /// Set by the type handler; RefreshType compares it with the type that Execute passes in.
        /// </summary>
        FamilySymbol m_CurSymbol = null;//类型
        public LightBarSetUp()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgMain = new System.Windows.Forms.DataGridView();
            this.gbFamily = new System.Windows.Forms.GroupBox();
            this.cbType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblType = new System.Windows.Forms.Label();
            this.lblProfile = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbLocPara = new System.Windows.Forms.GroupBox();
            this.ntbCount = new ZENTANOR.DotNetDll.NumericTextBox();
            this.rbUseCount = new System.Windows.Forms.RadioButton();
            this.rbUsePoint = new System.Windows.Forms.RadioButton();
            this.gbDirection = new System.Windows.Forms.GroupBox();
            this.rbYLine = new System.Windows.Forms.RadioButton();
            this.rbXLine = new System.Windows.Forms.RadioButton();
            this.cbProfile = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.gbFamily.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbLocPara.SuspendLayout();
            this.gbDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgMain);
            this.groupBox1.Location = new System.Drawing.Point(187, 137);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5, 3, 5, 5);
            this.groupBox1.Size = new System.Drawing.Size(190, 123);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "几何参数";
            // 
            // dgMain
            // 
            this.dgMain.BackgroundColor = System.Drawing.Color.White;
            this.dgMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.Location = new System.Drawing.Point(5, 17);
            this.dgMain.Name = "dgMain";
            this.dgMain.RowTemplate.Height = 23;
            this.dgMain.Size = new System.Drawing.Size(180, 101);
            this.dgMain.TabIndex = 0;
            // 
            // gbFamily
            // 
            this.gbFamily.Controls.Add(this.cbType);
            this.gbFamily.Controls.Add(this.lblType);
            this.gbFamily.Controls.Add(this.cbProfile);
            this.gbFamily.Controls.Add(this.lblProfile);
            this.gbFamily.Location = new System.Drawing.Point(6, 7);
            this.gbFamily.Name = "gbFamily";
            this.gbFamily.Size = new System.Drawing.Size(175, 89);
            this.gbFamily.TabIndex = 10;
            this.gbFamily.TabStop = false;
            this.gbFamily.Text = "类型属性";
            // 
            // cbType
            // 
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(44, 54);
            this.cbType.MaxValue = null;
            this.cbType.MinValue = null;
            this.cbType.Name = "cbType";
            this.cbType.NumberOnly = false;
            this.cbType.Size = new System.Drawing.Size(121, 20);
            this.cbType.TabIndex = 3;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(9, 57);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(29, 12);
            this.lblType.TabIndex = 2;
            this.lblType.Text = "类型";
            // 
            // lblProfile
            // 
            this.lblProfile.AutoSize = true;
            this.lblProfile.Location = new System.Drawing.Point(9, 29);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(17, 12);
            this.lblProfile.TabIndex = 0;
            this.lblProfile.Text = "族";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Location = new System.Drawing.Point(187, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(190, 127);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "预览";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(3, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(184, 107);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // gbLocPara
            // 
            this.gbLocPara.Controls.Add(this.ntbCount);
            this.gbLocPara.Controls.Add(this.rbUseCount);
            this.gbLocPara.Controls.Add(this.rbUsePoint);
            this.gbLocPara.Location = new System.Drawing.Point(6, 172);
            this.gbLocPara.Name = "gbLocPara";
            this.gbLocPara.Size = new System.Drawing.Size(175, 88);
            this.gbLocPara.TabIndex = 11;
            this.gbLocPara.TabStop = false;
            this.gbLocPara.Text = "定位参数";
            // 
            // ntbCount
            // 
            this.ntbCount.EnableContextMenu = true;
            this.ntbCount.EnablePaste = true;
            this.ntbCount.isintegral = false;
            this.ntbCount.IsNegativeNumber = false;
            this.ntbCount.Isreadonly = true;
            this.ntbCount.Location = new System.Drawing.Point(71, 54);
            this.ntbCount.MaxValue = null;
            this.ntbCount.MinValue = null;
            this.ntbCount.Name = "ntbCount";
            this.ntbCount.PointNumber = -1;
            this.ntbCount.Size = new System.Drawing.Size(74, 21);
            this.ntbCount.TabIndex = 5;
            this.ntbCount.Value = null;
            // 
            // rbUseCount
            // 
            this.rbUseCount.AutoSize = true;
            this.rbUseCount.Location = new System.Drawing.Point(18, 55);
            this.rbUseCount.Name = "rbUseCount";
            this.rbUseCount.Size = new System.Drawing.Size(47, 16);
            this.rbUseCount.TabIndex = 3;
            this.rbUseCount.Text = "数量";
            this.rbUseCount.UseVisualStyleBackColor = true;
            // 
            // rbUsePoint
            // 
            this.rbUsePoint.AutoSize = true;
            this.rbUsePoint.Checked = true;
            this.rbUsePoint.Location = new System.Drawing.Point(18, 26);
            this.rbUsePoint.Name = "rbUsePoint";
            this.rbUsePoint.Size = new System.Drawing.Size(47, 16);
            this.rbUsePoint.TabIndex = 1;
            this.rbUsePoint.TabStop = true;
            this.rbUsePoint.Text = "单点";
            this.rbUsePoint.UseVisualStyleBackColor = true;
            // 
            // gbDirection
            // 
            this.gbDirection.Controls.Add(this.rbYLine);
            this.gbDirection.Controls.Add(this.rbXLine);
            this.gbDirection.Location = new System.Drawing.Point(6, 102);
            this.gbDirection.Name = "gbDirection";
            this.gbDirection.Size = new System.Drawing.Size(175, 63);
            this.gbDirection.TabIndex = 14;
            this.gbDirection.TabStop = false;
            this.gbDirection.Text = "方向";
            // 
            // rbYLine
            // 
            this.rbYLine.AutoSize = true;
            this.rbYLine.Location = new System.Drawing.Point(90, 27);
            this.rbYLine.Name = "rbYLine";
            this.rbYLine.Size = new System.Drawing.Size(71, 16);
            this.rbYLine.TabIndex = 1;
            this.rbYLine.Text = "Y 轴方向";
            this.rbYLine.UseVisualStyleBackColor = true;
            // 
            // rbXLine
            // 
            this.rbXLine.AutoSize = true;
            this.rbXLine.Checked = true;
            this.rbXLine.Location = new System.Drawing.Point(13, 27);
            this.rbXLine.Name = "rbXLine";
            this.rbXLine.Size = new System.Drawing.Size(71, 16);
            this.rbXLine.TabIndex = 0;
            this.rbXLine.TabStop = true;
            this.rbXLine.Text = "X 轴方向";
            this.rbXLine.UseVisualStyleBackColor = true;
            // 
            // cbProfile
            // 
            this.cbProfile.FormattingEnabled = true;
            this.cbProfile.Location = new System.Drawing.Point(44, 26);
            this.cbProfile.MaxValue = null;
            this.cbProfile.MinValue = null;
            this.cbProfile.Name = "cbProfile";
            this.cbProfile.NumberOnly = false;
            this.cbProfile.Size = new System.Drawing.Size(121, 20);
            this.cbProfile.TabIndex = 1;
            // 
            // LightBarSetUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 266);
            this.Controls.Add(this.gbDirection);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbFamily);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbLocPara);
            this.Name = "LightBarSetUp";
            this.Text = "采光带";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.gbFamily.ResumeLayout(false);
            this.gbFamily.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbLocPara.ResumeLayout(false);
            this.gbLocPara.PerformLayout();
            this.gbDirection.ResumeLayout(false);
            this.gbDirection.PerformLayout();
            this.ResumeLayout(false);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            // Default count for count mode; Execute reads it back with ToInt.
            ntbCount.Text = "5";
            this.cbProfile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            // Handlers are attached here, before LoadFamily binds data, so binding and selecting
            // items in LoadFamily fires them and fills the type list and grid.
            this.cbProfile.SelectedIndexChanged += new EventHandler(cbProfile_SelectedIndexChanged);
            this.cbType.SelectedIndexChanged += new EventHandler(cbType_SelectedIndexChanged);

            this.rbXLine.Checked = true;
            this.rbUsePoint.Checked = true;

            //行列
            string[] colNames = new string[] { "ParaName", "ParaValue" };
            string[] colShowName = new string[] { "参数名", "参数值" };
            int[] colWidth = new int[] { 85, 85 };
            dgMain.BackgroundColor = System.Drawing.Color.White;
            dgMain.RowHeadersVisible = false;
            dgMain.AllowUserToAddRows = false;
            dgMain.AllowUserToDeleteRows = false;
            dgMain.AllowUserToResizeRows = false;
            dgMain.AllowUserToResizeColumns = false;
            dgMain.AllowUserToOrderColumns = false;
            dgMain.MultiSelect = false;
            dgMain.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            // Both columns are unsortable text columns, and ParaName is read-only, so only values
            // can be edited. GetNewProfileSymbol reads cells 0 and 1 by index, so the column order
            // matters.
            for (int i = 0; i < colNames.Length; i++)
            {
                DataGridViewColumn column = null;
                DataGridViewTextBoxColumn txtCol = new DataGridViewTextBoxColumn();
                txtCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (colNames[i] == "ParaName")
                {
                    txtCol.ReadOnly = true;
                    txtCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                column = txtCol;
                column.Name = colNames[i];
                column.HeaderText = colShowName[i];
                column.Width = colWidth[i];
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgMain.Columns.Add(column);
            }
            // Order matters: saved form values are restored first, then families are bound, which
            // cascades to types and grid rows, and only then does Execute ask for a pick.
            this.LoadFormData();
            this.LoadFamily();
            ExecuteCommand(delegate { return Execute(); });
        }

        private void LoadFamily()
        {
            string fileName = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\常规模型\采光带.rfa");
            // Loading the family changes the document, so it runs in its own transaction. On
            // failure the transaction rolls back and the error is shown, but families already in
            // the document are still listed.
            Transaction tc = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString());
            tc.Start();
            try
            {
                this.wrapper.Doc.LoadFamilyExt(fileName, BuiltInCategory.OST_GenericModel);
                tc.Commit();
            }
            catch (Exception ex)
            {
                tc.RollBack();
                ex.Show();
            }
            List<Family> lstFamilys = this.wrapper.Doc.GetFamilys(FamilyHostType.GenericModel);
            this.cbProfile.DataBindT<Family>(lstFamilys);
            // Selection falls back from the saved form value, to the item whose value matches the
            // family name, to the first item.
            bool selected = this.LoadFormData("cbProfile");
            if (!selected)
            {
                selected = this.cbProfile.SelectItemByValue("采光带");
                if (!selected)
                    this.cbProfile.SelectedIndex = 0;
            }
        }

        //加载内部固定参数
        private void LoadGridData(FamilySymbol symbol)
        {
            SortedDictionary<string, double> dicPara = symbol.GetGeometryParameters();
            // Clearing first keeps rows from piling up when the type changes; rows follow the
            // sorted key order.
            this.dgMain.Rows.Clear();
            foreach (KeyValuePair<string, double> kv in dicPara)
            {
                int rowIndex = this.dgMain.Rows.Add();
                DataGridViewRow newRow = this.dgMain.Rows[rowIndex];
                newRow.Cells[0].Value = kv.Key;
                newRow.Cells[1].Value = kv.Value;
            }
        }
        /// <summary>
        /// 刷新Type
        /// </summary>
        private void RefreshType(FamilySymbol newSymbol)
        {
            // Skips rebinding when Execute passes back the type that is already current.
            if (newSymbol != null && m_CurSymbol.IsEqual(newSymbol))
                return;

            List<FamilySymbol> symbols = m_CurFamily.Symbols.ToList<FamilySymbol>();
            this.cbType.DataBindT<FamilySymbol>(symbols);
            if (newSymbol != null)
            {
                // Selecting by element id fires the type handler, which reloads the grid from the
                // new type.
                this.cbType.SelectItemBykey(newSymbol.Id.IntegerValue.ToString());
                return;
            }
            // A null argument means the family changed: restore the saved type, or fall back to
            // the first type.
            bool selected = this.LoadFormData("cbType");
            if (!selected)
                this.cbType.SelectedIndex = 0;
        }

        //获取更改了参数后的Symbol
        private FamilySymbol GetNewProfileSymbol()
        {
            Dictionary<string, double> paraDic = new Dictionary<string, double>();
            // Names come from unique dictionary keys, so Add sees no duplicates. Values are parsed
            // from cell text, so edited text feeds straight into the new type.
            foreach (DataGridViewRow row in this.dgMain.Rows)
            {
                paraDic.Add(row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString().ToDouble());
            }
            return m_CurFamily.GetFamilySymbol(paraDic);
        }

        //Family选择变化
        private void cbProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Items carry the Revit object in Tag; a selection that is not a KeyValueEntity is
                // ignored.
                KeyValueEntity kv = this.cbProfile.SelectedItem as KeyValueEntity;
                if (kv == null)
                    return;
                m_CurFamily = kv.Tag as Family;
                this.pictureBox1.Image = m_CurFamily.GetPreviewImage(this.pictureBox1.Size);
                // Rebinding types triggers the type handler, which refreshes the grid for the new
                // family.
                RefreshType(null);
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }
        //Symbol选择变化
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                KeyValueEntity kv = this.cbType.SelectedItem as KeyValueEntity;
                if (kv == null)
                    return;
                m_CurSymbol = kv.Tag as FamilySymbol;
                this.LoadGridData(m_CurSymbol);
            }
            catch (Exception ex)
            {
                ex.Show();
            }
        }

        public Result Execute()
        {
            // The filter limits the pick to roof elements; a null reference ends the command as
            // Cancelled.
            Reference reference = this.wrapper.UIApp.PickPointReference("请选择放置屋顶的面。", new SelectionFilter<RoofBase>());
            if (reference == null)
                return Result.Cancelled;

            Element element = this.wrapper.Doc.GetElement(reference);
            XYZ point = reference.GlobalPoint;
            Face face = null;
            List<Face> faces = element.GetFaces();
            // The face is the first one whose projection of the picked point lands back on that
            // same point.
            foreach (Face f in faces)
            {
                IntersectionResult result = f.Project(point);
                if (result != null && result.XYZPoint.IsEqual(point))
                {
                    face = f;
                    break;
                }
            }
            // Moving the current cell ends an edit in progress, so a value still being typed
            // reaches GetNewProfileSymbol.
            if (this.dgMain.CurrentCell != null && this.dgMain.CurrentCell.IsInEditMode)
                this.dgMain.CurrentCell = this.dgMain.Rows[0].Cells[0];
            // One transaction covers type creation and every placement, so an exception rolls all
            // of them back.
            Transaction tc = new Transaction(this.wrapper.Doc, Guid.NewGuid().ToString());
            tc.Start();
            try
            {
                FamilySymbol newSymbol = GetNewProfileSymbol();
                if (rbUsePoint.Checked)
                {
                    // Point mode hosts one instance on the roof at the picked point. For the Y
                    // direction it is rotated 90 degrees, converted to radians, about that point.
                    FamilyInstance instance = this.wrapper.DocCreater.NewFamilyInstance(point, newSymbol, element, StructuralType.NonStructural);
                    if (instance != null && rbYLine.Checked)
                    {
                        double angle = 90.0;
                        this.wrapper.Doc.RotateElement(instance, point, angle.ToRadian());
                    }
                }

                // Stays null in point mode, so the placement loop below runs only in count mode.
                List<XYZ> pnts = null;
                if (rbUseCount.Checked)
                {
                    int count = ntbCount.Text.ToInt();
                    Line line = null;
                    // X direction takes the face's U line and Y direction its V line.
                    if (rbXLine.Checked)
                    {
                        line = face.GetLine(UVDirection.U);
                    }
                    else
                    {
                        line = face.GetLine(UVDirection.V);
                    }
                    if (line == null)
                    {
                        // A null line rolls back, shows a message and still returns Succeeded.
                        tc.RollBack();
                        MessageShowBase.Infomation("些屋顶的面已存在采光带。");
                        return Result.Succeeded;
                    }
                    // With the default count of 5, one instance is placed at each point returned
                    // for count 5, each rotated like the single-point case.
                    pnts = line.GetCountPoints(count);
                }

                if (pnts != null)
                {
                    foreach (XYZ p in pnts)
                    {
                        FamilyInstance instance = this.wrapper.DocCreater.NewFamilyInstance(p, newSymbol, element, StructuralType.NonStructural);
                        if (instance != null && rbYLine.Checked)
                        {
                            double angle = 90.0;
                            this.wrapper.Doc.RotateElement(instance, p, angle.ToRadian());
                        }
                    }
                }
                tc.Commit();
                // Rebinds the type list so the newly derived type becomes the selected one.
                this.RefreshType(newSymbol);
            }
            catch (Exception ex)
            {
                tc.RollBack();
                ex.Show();
            }
            // Succeeded is returned even after an exception was rolled back and shown.
            return Result.Succeeded;
        }
    }
}
