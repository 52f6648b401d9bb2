/*
 * Hosts a WinForms panel inside Revit where the user picks two door families and their sizes, then
 * places doors and accompanying generic-model elements on a wall between two picked grids. When
 * the control loads, Initial fills both family combo boxes from the document's door families, and
 * the Leave handler keeps the four size boxes numeric. Create opens a transaction, asks the user
 * for a wall face and two grids, and hands them to the private Create overload. That overload
 * resolves door types by size, loads three generic-model families, works out insertion points on
 * the trimmed wall line and creates the instances. RoundElement then, in a second commit, flips
 * the doors and rotates, moves or mirrors the generic models against the wall's orientation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.SimpleFactory.Properties;

namespace ZENTANOR.SimpleFactory
{
    /// <summary>
    /// The layout comes from InitializeComponent, and the control expects to sit two levels below a
    /// Form, which is the window ManipulateParentForm acts on.
    /// </summary>
    public class DoorForm : UserControl
    {
        private IContainer components = null;

        /// <summary>
        /// These are the actions ManipulateParentForm applies to the host form. Close and WaitClose
        /// both close it, with DialogResult Cancel and Retry respectively. Hide and UnHide only
        /// toggle its visibility.
        /// </summary>
        private enum ManipulateType
        {
            Close,
            Hide,
            UnHide,
            WaitClose
        }

        /// <summary>
        /// Every Revit call in this control goes through this wrapper for the document, the UI
        /// application and the creation objects. It is set before InitializeComponent runs.
        /// </summary>
        private ExternalDataWrapper wrapper;

        /// <summary>
        /// The designer's component container is released only when disposing is true, not from a
        /// finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboBigType = new System.Windows.Forms.ComboBox();
            this.txtSmallHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtBigHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtBigWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtSmallWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.cboSmallType = new System.Windows.Forms.ComboBox();
            this.picAll = new System.Windows.Forms.PictureBox();
            this.picBig = new System.Windows.Forms.PictureBox();
            this.picSmall = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnCreate = new System.Windows.Forms.Button();
            this.rdoSmall = new System.Windows.Forms.RadioButton();
            this.rdoBig = new System.Windows.Forms.RadioButton();
            this.rdoAll = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.picAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSmall)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboBigType
            // 
            this.cboBigType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBigType.FormattingEnabled = true;
            this.cboBigType.Location = new System.Drawing.Point(79, 20);
            this.cboBigType.Name = "cboBigType";
            this.cboBigType.Size = new System.Drawing.Size(121, 20);
            this.cboBigType.TabIndex = 0;
            // 
            // txtSmallHeight
            // 
            this.txtSmallHeight.EnableContextMenu = true;
            this.txtSmallHeight.EnablePaste = true;
            this.txtSmallHeight.isintegral = false;
            this.txtSmallHeight.IsNegativeNumber = false;
            this.txtSmallHeight.Isreadonly = true;
            this.txtSmallHeight.Location = new System.Drawing.Point(277, 51);
            this.txtSmallHeight.MaxValue = null;
            this.txtSmallHeight.MinValue = null;
            this.txtSmallHeight.Name = "txtSmallHeight";
            this.txtSmallHeight.PointNumber = -1;
            this.txtSmallHeight.Size = new System.Drawing.Size(121, 21);
            this.txtSmallHeight.TabIndex = 1;
            this.txtSmallHeight.Text = "2100";
            this.txtSmallHeight.Value = 2100;
            this.txtSmallHeight.Leave += new System.EventHandler(this.txtBigHeight_Leave);
            // 
            // txtBigHeight
            // 
            this.txtBigHeight.EnableContextMenu = true;
            this.txtBigHeight.EnablePaste = true;
            this.txtBigHeight.isintegral = false;
            this.txtBigHeight.IsNegativeNumber = false;
            this.txtBigHeight.Isreadonly = true;
            this.txtBigHeight.Location = new System.Drawing.Point(79, 51);
            this.txtBigHeight.MaxValue = null;
            this.txtBigHeight.MinValue = null;
            this.txtBigHeight.Name = "txtBigHeight";
            this.txtBigHeight.PointNumber = -1;
            this.txtBigHeight.Size = new System.Drawing.Size(121, 21);
            this.txtBigHeight.TabIndex = 2;
            this.txtBigHeight.Text = "4000";
            this.txtBigHeight.Value = 4000;
            this.txtBigHeight.Leave += new System.EventHandler(this.txtBigHeight_Leave);
            // 
            // txtBigWidth
            // 
            this.txtBigWidth.EnableContextMenu = true;
            this.txtBigWidth.EnablePaste = true;
            this.txtBigWidth.isintegral = false;
            this.txtBigWidth.IsNegativeNumber = false;
            this.txtBigWidth.Isreadonly = true;
            this.txtBigWidth.Location = new System.Drawing.Point(79, 78);
            this.txtBigWidth.MaxValue = null;
            this.txtBigWidth.MinValue = null;
            this.txtBigWidth.Name = "txtBigWidth";
            this.txtBigWidth.PointNumber = -1;
            this.txtBigWidth.Size = new System.Drawing.Size(121, 21);
            this.txtBigWidth.TabIndex = 3;
            this.txtBigWidth.Text = "4000";
            this.txtBigWidth.Value = 4000;
            this.txtBigWidth.Leave += new System.EventHandler(this.txtBigHeight_Leave);
            // 
            // txtSmallWidth
            // 
            this.txtSmallWidth.EnableContextMenu = true;
            this.txtSmallWidth.EnablePaste = true;
            this.txtSmallWidth.isintegral = false;
            this.txtSmallWidth.IsNegativeNumber = false;
            this.txtSmallWidth.Isreadonly = true;
            this.txtSmallWidth.Location = new System.Drawing.Point(277, 78);
            this.txtSmallWidth.MaxValue = null;
            this.txtSmallWidth.MinValue = null;
            this.txtSmallWidth.Name = "txtSmallWidth";
            this.txtSmallWidth.PointNumber = -1;
            this.txtSmallWidth.Size = new System.Drawing.Size(121, 21);
            this.txtSmallWidth.TabIndex = 4;
            this.txtSmallWidth.Text = "1000";
            this.txtSmallWidth.Value = 1000;
            this.txtSmallWidth.Leave += new System.EventHandler(this.txtBigHeight_Leave);
            // 
            // cboSmallType
            // 
            this.cboSmallType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSmallType.FormattingEnabled = true;
            this.cboSmallType.Location = new System.Drawing.Point(277, 20);
            this.cboSmallType.Name = "cboSmallType";
            this.cboSmallType.Size = new System.Drawing.Size(121, 20);
            this.cboSmallType.TabIndex = 5;
            // 
            // picAll
            // 
            this.picAll.Image = global::ZENTANOR.SimpleFactory.Properties.Resources.TwoDoor;
            this.picAll.Location = new System.Drawing.Point(10, 20);
            this.picAll.Name = "picAll";
            this.picAll.Size = new System.Drawing.Size(120, 84);
            this.picAll.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAll.TabIndex = 6;
            this.picAll.TabStop = false;
            this.picAll.Tag = "1";
            this.picAll.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // picBig
            // 
            this.picBig.Image = global::ZENTANOR.SimpleFactory.Properties.Resources.BigDoor;
            this.picBig.Location = new System.Drawing.Point(136, 20);
            this.picBig.Name = "picBig";
            this.picBig.Size = new System.Drawing.Size(120, 84);
            this.picBig.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBig.TabIndex = 7;
            this.picBig.TabStop = false;
            this.picBig.Tag = "2";
            this.picBig.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // picSmall
            // 
            this.picSmall.Image = global::ZENTANOR.SimpleFactory.Properties.Resources.SmallDoor;
            this.picSmall.Location = new System.Drawing.Point(262, 20);
            this.picSmall.Name = "picSmall";
            this.picSmall.Size = new System.Drawing.Size(120, 84);
            this.picSmall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSmall.TabIndex = 8;
            this.picSmall.TabStop = false;
            this.picSmall.Tag = "3";
            this.picSmall.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "物流门类型";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(206, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "疏散门类型";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(254, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "高";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(56, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "高";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(254, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "宽";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(56, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 14;
            this.label6.Text = "宽";
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(326, 277);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 23);
            this.btnCreate.TabIndex = 20;
            this.btnCreate.Text = "创建";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // rdoSmall
            // 
            this.rdoSmall.AutoSize = true;
            this.rdoSmall.Location = new System.Drawing.Point(283, 110);
            this.rdoSmall.Name = "rdoSmall";
            this.rdoSmall.Size = new System.Drawing.Size(83, 16);
            this.rdoSmall.TabIndex = 21;
            this.rdoSmall.TabStop = true;
            this.rdoSmall.Text = "单个疏散门";
            this.rdoSmall.UseVisualStyleBackColor = true;
            // 
            // rdoBig
            // 
            this.rdoBig.AutoSize = true;
            this.rdoBig.Location = new System.Drawing.Point(165, 110);
            this.rdoBig.Name = "rdoBig";
            this.rdoBig.Size = new System.Drawing.Size(59, 16);
            this.rdoBig.TabIndex = 22;
            this.rdoBig.TabStop = true;
            this.rdoBig.Text = "物流门";
            this.rdoBig.UseVisualStyleBackColor = true;
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Checked = true;
            this.rdoAll.Location = new System.Drawing.Point(17, 110);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(107, 16);
            this.rdoAll.TabIndex = 23;
            this.rdoAll.TabStop = true;
            this.rdoAll.Text = "疏散门和物流门";
            this.rdoAll.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cboBigType);
            this.groupBox1.Controls.Add(this.txtSmallHeight);
            this.groupBox1.Controls.Add(this.txtBigHeight);
            this.groupBox1.Controls.Add(this.txtBigWidth);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtSmallWidth);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cboSmallType);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(404, 123);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "类型参数";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.picAll);
            this.groupBox2.Controls.Add(this.picBig);
            this.groupBox2.Controls.Add(this.rdoAll);
            this.groupBox2.Controls.Add(this.picSmall);
            this.groupBox2.Controls.Add(this.rdoBig);
            this.groupBox2.Controls.Add(this.rdoSmall);
            this.groupBox2.Location = new System.Drawing.Point(3, 132);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(404, 139);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "创建方式";
            // 
            // DoorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCreate);
            this.Name = "DoorForm";
            this.Size = new System.Drawing.Size(410, 395);
            this.Load += new System.EventHandler(this.DoorForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSmall)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox cboBigType;
        /// <summary>
        /// All four size boxes share txtBigHeight_Leave as their Leave handler, so leaving any one
        /// of them revalidates all four.
        /// </summary>
        private ZENTANOR.DotNetDll.NumericTextBox txtSmallHeight;
        private ZENTANOR.DotNetDll.NumericTextBox txtBigHeight;
        private ZENTANOR.DotNetDll.NumericTextBox txtBigWidth;
        private ZENTANOR.DotNetDll.NumericTextBox txtSmallWidth;
        private System.Windows.Forms.ComboBox cboSmallType;
        /// <summary>
        /// The three pictures carry Tag "1", "2" and "3". pictureBox1_Click maps these to rdoAll,
        /// rdoBig and rdoSmall, so clicking a picture selects its radio button.
        /// </summary>
        private System.Windows.Forms.PictureBox picAll;
        private System.Windows.Forms.PictureBox picBig;
        private System.Windows.Forms.PictureBox picSmall;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.RadioButton rdoSmall;
        private System.Windows.Forms.RadioButton rdoBig;
        private System.Windows.Forms.RadioButton rdoAll;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;

        #endregion

        /// <summary>
        /// The wrapper is stored before the designer code runs. The combo boxes are filled later,
        /// in the Load handler, not here.
        /// </summary>
        public DoorForm(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
            InitializeComponent();
        }

        private void DoorForm_Load(object sender, EventArgs e)
        {
            Initial();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Runs the same validation as leaving a size box, so any unparsable size is back at
            // its default before the form closes.
            txtBigHeight_Leave(sender, e);
            // The button itself places nothing; it only closes the host form with
            // DialogResult.Retry.
            ManipulateParentForm(ManipulateType.WaitClose);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            PictureBox btn = sender as PictureBox;
            if (btn != null && btn.Tag != null)
            {
                // The string tag goes through Convert.ToInt32, and a value outside 1 to 3 falls to
                // the default case and changes nothing.
                int result = Convert.ToInt32(btn.Tag);
                switch (result)
                {
                    case 1:
                        this.rdoAll.Checked = true;
                        break;
                    case 2:
                        this.rdoBig.Checked = true;
                        break;
                    case 3:
                        this.rdoSmall.Checked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        private void txtBigHeight_Leave(object sender, EventArgs e)
        {
            string strHeight = this.txtBigHeight.Text;
            string strWidth = this.txtBigWidth.Text;
            string strSHeight = this.txtSmallHeight.Text;
            string strSWidth = this.txtSmallWidth.Text;
            double d = 0;
            if (string.IsNullOrEmpty(strHeight) || !double.TryParse(strHeight, out d))
            {
                this.txtBigHeight.Text = "4000";
            }
            if (string.IsNullOrEmpty(strWidth) || !double.TryParse(strWidth, out d))
            {
                this.txtBigWidth.Text = "4000";
            }
            if (string.IsNullOrEmpty(strSHeight) || !double.TryParse(strSHeight, out d))
            {
                this.txtSmallHeight.Text = "2100";
            }
            if (string.IsNullOrEmpty(strSWidth) || !double.TryParse(strSWidth, out d))
            {
                this.txtSmallWidth.Text = "1000";
            }
        }
        /// <summary>
        /// 创建
        /// </summary>
        public void Create()
        {
            List<FamilyInstance> flyInstances = null;
            Wall wall = null;
            // One Transaction object is used for two consecutive Start/Commit pairs. The first
            // covers the picks and creation, the second the orientation pass, so a failure inside
            // RoundElement rolls back only that second pass and leaves the created elements
            // committed.
            var tran = new Transaction(this.wrapper.Doc, "ZentanorCreateDoor");
            try
            {
                tran.Start();
                // Each pick is nested in the previous one, so a null reference at any step skips
                // creation.
                Reference referWall = this.wrapper.UIApp.PickFaceReference("请选择要插入的墙:", SelectionFilters.Wall);
                if (referWall != null)
                {
                    Reference referStart = this.wrapper.UIApp.PickReference("请选择起点轴网:", SelectionFilters.Grid, ObjectType.Element);
                    if (referStart != null)
                    {
                        Reference referEnd = this.wrapper.UIApp.PickReference("请选择终点轴网。", SelectionFilters.Grid,
                            ObjectType.Element);
                        if (referEnd != null)
                        {
                            // The wall comes from the picked face reference's element, while both
                            // grids are passed on as references and resolved inside the overload.
                            wall = this.wrapper.Doc.GetElement(referWall) as Wall;
                            flyInstances = this.Create(referStart, referEnd, wall);
                        }
                    }
                }
                tran.Commit();

                tran.Start();
                RoundElement(flyInstances, wall);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // An exception from the picks, the creation or RoundElement is shown to the user,
                // and the transaction step in progress is rolled back.
                MessageShow.Show(ex);
                tran.RollBack();
            }
        }
        /// <summary>
        /// Works through the created instances after their first commit. Hosted doors and windows
        /// are flipped to face wall.Orientation, and the other instances are touched only when the
        /// wall's location curve is a straight Line. Null entries, or a null wall, are skipped.
        /// </summary>
        private void RoundElement(List<FamilyInstance> symbolList, Wall wall)
        {
            foreach (var item in symbolList)
            {
                if (item != null && wall != null)
                {
                    if (item.IsDoorWindow())
                    {
                        ChangeDoorOrientation(wall, item);
                    }
                    else
                    {
                        LocationCurve wallCurve = wall.Location as LocationCurve;
                        if (wallCurve.Curve is Line)
                        {
                            if (item.Symbol.Family.Name.Equals("钢雨棚"))
                            {
                                // The plane's normal is wall.Orientation and its origin the
                                // midpoint of the wall's location curve.
                                var plane = wrapper.AppCreater.NewPlane(wall.Orientation, wallCurve.Curve.MiddlePoint());
                                // MirrorElement leaves a mirrored copy about the vertical plane
                                // along the wall through its midpoint. The original canopy is then deleted,
                                // so only the copy remains.
                                ElementTransformUtils.MirrorElement(wrapper.Doc, item.Id, plane);
                                wrapper.Doc.DeleteVer(item);
                            }
                            else
                            {
                                // The angle is chosen by comparing wall.Orientation axis by axis
                                // with IsEqual, so only walls facing along ±X or ±Y get a
                                // rotation. For families other than "踏步", (0,1) gives 180°, (-1,0)
                                // gives 270° and (1,0) gives 90°, leaving (0,-1) at 0°. "踏步" gives
                                // 180° for (0,-1), 90° for (-1,0) and 270° for (1,0).
                                double ang = 0;
                                if (!item.Symbol.Family.Name.Equals("踏步"))
                                {
                                    if (wall.Orientation.Y.IsEqual(1))
                                    {
                                        ang = 180.0.ToRadian();
                                    }
                                    else if (wall.Orientation.X.IsEqual(-1))
                                    {
                                        ang = 270.0.ToRadian();
                                    }
                                    else if (wall.Orientation.X.IsEqual(1))
                                    {
                                        ang = 90.0.ToRadian();
                                    }
                                }
                                else
                                {
                                    if (wall.Orientation.Y.IsEqual(-1))
                                    {
                                        ang = 180.0.ToRadian();
                                    }
                                    else if (wall.Orientation.X.IsEqual(-1))
                                    {
                                        ang = 90.0.ToRadian();
                                    }
                                    else if (wall.Orientation.X.IsEqual(1))
                                    {
                                        ang = 270.0.ToRadian();
                                    }
                                }
                                if (ang != 0)
                                {
                                    LocationPoint point = item.Location as LocationPoint;
                                    // The axis is a vertical line through the instance's location
                                    // point, 100 units tall; RotateElement uses only its position
                                    // and direction.
                                    var line = point.Point.CreateBound(point.Point.NewZ(point.Point.Z + 100));
                                    ElementTransformUtils.RotateElement(this.wrapper.Doc, item.Id, line, ang);
                                }
                                // Whether or not it was rotated, the instance is shifted by half
                                // the wall's width along Orientation, for example 100 mm for a 200
                                // mm wall.
                                ElementTransformUtils.MoveElement(wrapper.Doc, item.Id, wall.Orientation * (wall.Width / 2));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 创建物流门，疏散门，雨棚，坡道
        /// </summary>
        /// <param name="startGrid"></param>
        /// <param name="endGrid"></param>
        /// <param name="wall"></param>
        private List<FamilyInstance> Create(Reference startGrid, Reference endGrid, Wall wall)
        {
            // Returns the created instances in creation order. The list stays empty when, for
            // example, either combo box has no selection, a selected Id is not a Family, or no
            // generic-model family name contains "坡道".
            List<FamilyInstance> flyInstances = new List<FamilyInstance>();
            // GenLevel hosts the doors, while BaseLevel is used for the 坡道, 踏步 and 钢雨棚 instances.
            var lv = this.wrapper.Doc.GetLevelInfos();
            Level level = lv.GenLevel;
            Level baseLevel = lv.BaseLevel;
            var selectBigTypeValue = this.cboBigType.SelectedValue;
            var selectSmallTypeValue = this.cboSmallType.SelectedValue;
            if (selectBigTypeValue != null && selectSmallTypeValue != null)
            {
                // The combo values are the string Ids written by Initial, turned back into
                // ElementIds with the int constructor.
                ElementId idBigFamily = new ElementId(Convert.ToInt32(selectBigTypeValue));
                ElementId idSmallFamily = new ElementId(Convert.ToInt32(selectSmallTypeValue));
                var bigFamily = this.wrapper.Doc.GetElement(idBigFamily) as Family;
                var smallFamily = this.wrapper.Doc.GetElement(idSmallFamily) as Family;
                if (bigFamily != null && smallFamily != null)
                {
                    // Sizes are read from the text boxes and passed through ConvertToAPI, so all
                    // placement below works in document units. The figures in the examples below
                    // are typed values before that conversion.
                    double width = Convert.ToDouble(this.txtBigWidth.Text).ConvertToAPI();
                    double height = Convert.ToDouble(this.txtBigHeight.Text).ConvertToAPI();
                    double widthS = Convert.ToDouble(this.txtSmallWidth.Text).ConvertToAPI(); ;
                    double heightS = Convert.ToDouble(this.txtSmallHeight.Text).ConvertToAPI(); ;
                    // GetSymbolByFamily may edit or duplicate a type to match these sizes, so this
                    // step can already change the document.
                    FamilySymbol symbolBigDoor = GetSymbolByFamily(bigFamily, width, height);
                    FamilySymbol symbolSmallDoor = GetSymbolByFamily(smallFamily, widthS, heightS);
                    if (symbolBigDoor != null && symbolSmallDoor != null)
                    {
                        //加载坡道、踏步、雨棚族
                        LoadFamilySymbol();
                        var locationCurve = wall.Location as LocationCurve;
                        var curve = locationCurve.Curve;
                        var startLine = this.wrapper.Doc.GetElement(startGrid) as Grid;
                        Curve linStart = startLine.Curve;
                        var endLine = this.wrapper.Doc.GetElement(endGrid) as Grid;
                        Curve linEnd = endLine.Curve;
                        // The wall curve is flattened before it is intersected with the grid
                        // curves. When both grids cross it and the wall is straight, curve becomes
                        // the segment between the two crossing points, lifted back to the wall's
                        // start height, so all placement below is centred between the grids.
                        // Otherwise the whole wall curve is used.
                        Curve flatCurve = curve.NewZ();
                        if (flatCurve.IsIntersection(linStart) && flatCurve.IsIntersection(linEnd))
                        {
                            XYZ point1 = flatCurve.GetIntersection(linStart);
                            XYZ point2 = flatCurve.GetIntersection(linEnd);
                            if (curve.IsLine())
                            {
                                flatCurve = point1.CreateBound(point2);
                                curve = flatCurve.NewZ(curve.StartPoint().Z);
                            }
                        }

                        // The midpoint of that segment is the insertion point for the one-door
                        // modes and the canopy point in every mode.
                        XYZ tempPoint = curve.MiddlePoint();
                        // All generic-model types are collected once, and the same list feeds the
                        // 坡道 lookup, the 踏步 lookup and the 钢雨棚 lookup in SetYuPeng.
                        var listPodao = this.wrapper.Doc.GetElements<FamilySymbol>(BuiltInCategory.OST_GenericModel);
                        List<FamilySymbol> symbolGeneric = listPodao.FindAll(p => p.Family.Name.IndexOf("坡道") != -1);
                        if (symbolGeneric.Count > 0)
                        {
                            if (this.rdoAll.Checked)
                            {
                                // palceWidth is the span of both doors plus a 500 gap; with
                                // default sizes, 4000 + 1000 + 500 = 5500. The big door's centre
                                // starts 4000/2 + 250 = 2250 from tempPoint toward the segment
                                // start and the small door's 1000/2 + 250 = 750 toward its end.
                                // That leaves 500 between them but the pair off-centre, reaching
                                // 4250 on the start side and 1250 on the end side.
                                var palceWidth = width + widthS + 500.0.ConvertToAPI();
                                var tempVector = curve.StartPoint().Subtract(tempPoint).Normalize();
                                var tempVector1 = curve.EndPoint().Subtract(tempPoint).Normalize();
                                var pointBigDoor = tempPoint + tempVector * (width / 2 + 250.0.ConvertToAPI());
                                var pointSmallDoor = tempPoint + tempVector1 * (widthS / 2 + 250.0.ConvertToAPI());

                                var wallLength = curve.Length;
                                // tempLength is the margin each end would have if the pair were
                                // centred. tXYZ and tXYZ1 point from each segment end toward the
                                // big door and are equal only when the big door lies beyond one
                                // end, which selects the additive formula below.
                                var tempLength = (wallLength - palceWidth) / 2;
                                var tempLength1 = pointBigDoor.FindDistance2(curve.StartPoint());
                                var tempLength2 = pointBigDoor.FindDistance2(curve.EndPoint());
                                var tXYZ = pointBigDoor.Subtract(curve.StartPoint()).Normalize();
                                var tXYZ1 = pointBigDoor.Subtract(curve.EndPoint()).Normalize();
                                if (tempLength1 > tempLength2)
                                {
                                    //靠近右边墙
                                    double tem = 0;
                                    if (tXYZ.IsEqual2(tXYZ1))
                                    {
                                        tem = tempLength + tempLength2;
                                    }
                                    else
                                    {
                                        // This mirrors the else branch, measuring from the segment
                                        // end with tempLength2 and moving both doors along
                                        // tempVector toward the start.
                                        tem = Math.Abs(tempLength2 - width / 2 - tempLength);
                                    }
                                    pointBigDoor = pointBigDoor + tempVector * tem;
                                    pointSmallDoor = pointSmallDoor + tempVector * tem;
                                }
                                else
                                {
                                    //靠近左侧墙
                                    double tem2 = 0;
                                    if (tXYZ.IsEqual2(tXYZ1))
                                    {
                                        tem2 = tempLength + tempLength1;
                                    }
                                    else
                                    {
                                        // Example with an 11000 segment: tempLength = (11000 -
                                        // 5500) / 2 = 2750. Taking tempLength1 and tempLength2 as
                                        // the distances 3250 and 7750, this branch runs and tem2 =
                                        // |3250 - 2000 - 2750| = 1500. Both doors move 1500 toward
                                        // the end, so the pair then reaches 2750 on each side of
                                        // tempPoint.
                                        tem2 = Math.Abs(tempLength1 - width / 2 - tempLength);
                                    }

                                    pointBigDoor = pointBigDoor + tempVector1 * tem2;
                                    pointSmallDoor = pointSmallDoor + tempVector1 * tem2;
                                }
                                flyInstances.Add(CreateDoorOrWindow(symbolBigDoor, level, wall, pointBigDoor));
                                flyInstances.Add(CreateDoorOrWindow(symbolSmallDoor, level, wall, pointSmallDoor));

                                // The recomputed directions point each door away from the other,
                                // so the shifted points are the pair's outer edges. The line
                                // between them is palceWidth long (5500 in the example) and
                                // becomes the 坡道 length.
                                tempVector = pointBigDoor.Subtract(pointSmallDoor).Normalize();
                                tempVector1 = pointSmallDoor.Subtract(pointBigDoor).Normalize();
                                pointBigDoor += tempVector * (width / 2);
                                pointSmallDoor += tempVector1 * (widthS / 2);
                                Line line = pointBigDoor.CreateBound(pointSmallDoor);
                                var midPoint = line.MiddlePoint();
                                FamilySymbol symboldoor = symbolGeneric[0];
                                double length = line.Length;
                                // The 坡道 instance goes at the middle of the outer edges, and
                                // SetPodaoParameter then widens it by 500 on each side.
                                FamilyInstance podaoIns = CreatePodao(baseLevel, midPoint, symboldoor, length);
                                flyInstances.Add(podaoIns);

                                // The canopy spans the whole pair and is placed at tempPoint,
                                // which in the centred example is the pair's middle. Its height
                                // comes from the big door.
                                double height2 = palceWidth;
                                var yupeng = SetYuPeng(listPodao, height2, 2000.0, height, tempPoint, wall, baseLevel);
                                if (yupeng != null)
                                {
                                    flyInstances.Add(yupeng);
                                }
                            }
                            else
                            {
                                FamilyInstance podaoInstance = null;
                                if (this.rdoBig.Checked)
                                {
                                    flyInstances.Add(CreateDoorOrWindow(symbolBigDoor, level, wall, tempPoint));
                                    podaoInstance = CreatePodao(baseLevel, tempPoint, symbolGeneric[0], width);

                                    var yupeng = SetYuPeng(listPodao, width, 2000.0, height, tempPoint, wall, baseLevel);
                                    if (yupeng != null)
                                    {
                                        flyInstances.Add(yupeng);
                                    }
                                }
                                else if (this.rdoSmall.Checked)
                                {
                                    flyInstances.Add(CreateDoorOrWindow(symbolSmallDoor, level, wall, tempPoint));
                                    // In the small-door mode the lower element comes from the
                                    // family named exactly "踏步" rather than the first "坡道" match,
                                    // and the canopy projects 1500 instead of 2000.
                                    symbolGeneric = listPodao.FindAll(p => p.Family.Name.Equals("踏步"));
                                    podaoInstance = CreatePodao(baseLevel, tempPoint, symbolGeneric[0], widthS);

                                    var yupeng = SetYuPeng(listPodao, widthS, 1500.0, heightS, tempPoint, wall, baseLevel);
                                    if (yupeng != null)
                                    {
                                        flyInstances.Add(yupeng);
                                    }
                                }
                                if (podaoInstance != null)
                                {
                                    flyInstances.Add(podaoInstance);
                                }
                            }
                        }
                    }
                }
            }
            return flyInstances;
        }

        /// <summary>
        /// Places an unhosted generic-model instance at the given point on baseLevel and sizes it
        /// from the door width. A null result from NewFamilyInstance is returned unchanged.
        /// </summary>
        private FamilyInstance CreatePodao(Level baseLevel, XYZ tempPoint, FamilySymbol podaoSymbol,
            double doorWidth)
        {
            FamilyInstance podaoInstance = this.wrapper.DocCreater.NewFamilyInstance(tempPoint, podaoSymbol, baseLevel,
                StructuralType.NonStructural);
            if (podaoInstance != null)
            {
                SetPodaoParameter(podaoInstance, doorWidth);
            }
            return podaoInstance;
        }
        /// <summary>
        /// 设置雨棚参数
        /// </summary>
        /// <param name="listGenericModel">雨棚族</param>
        /// <param name="width">雨棚宽度</param>
        /// <param name="poLength">雨棚挑出距离</param>
        /// <param name="doorHeight">门洞口高度</param>
        /// <param name="point">雨棚放置定位点</param>
        /// <param name="wall">主体墙</param>
        /// <param name="level">标高</param>
        /// <returns></returns>
        private FamilyInstance SetYuPeng(List<FamilySymbol> listGenericModel, double width, double poLength, double doorHeight, XYZ point, Wall wall, Level level)
        {
            // The canopy sits 300 above the door opening and is 1000 wider than the given width.
            // In typed figures, a 4000-high, 4000-wide opening gives 4300 and 5000.
            FamilyInstance yupeng = null;
            double height = doorHeight + 300.0.ConvertToAPI();
            double length = poLength.ConvertToAPI();
            width = width + 1000.0.ConvertToAPI();
            if (listGenericModel != null && listGenericModel.Count > 0)
            {
                // Only the first type whose family is named exactly "钢雨棚" is used, hosted on the
                // wall at the given level. The list passed in holds every generic-model type, not
                // only canopies.
                var symbolSmallDoor = listGenericModel.FindAll(p => p.Family.Name.Equals("钢雨棚"));

                yupeng = this.wrapper.DocCreater.NewFamilyInstance(point, symbolSmallDoor[0], wall, level, StructuralType.NonStructural);
                yupeng.SetParameter("立面", height);
                yupeng.SetParameter("挑出", length);
                yupeng.SetParameter("宽", width);
                return yupeng;
            }
            return yupeng;
        }
        /// <summary>
        /// Every size is fixed except the width: 侧斜面长 500, 高度 200 and 进深 2000. 总宽度 and 宽度 both get
        /// the door width plus 2 × 500, so a 1000 door gives 2000 and the 5500 two-door span gives
        /// 6500.
        /// </summary>
        private static void SetPodaoParameter(FamilyInstance podaoInstance, double doorWidth)
        {
            if (podaoInstance != null)
            {
                double height1 = 500.0.ConvertToAPI();
                double width = doorWidth + height1 * 2;
                double height = 200.0.ConvertToAPI();
                double height2 = 2000.0.ConvertToAPI();
                podaoInstance.SetParameter("侧斜面长", height1);
                podaoInstance.SetParameter("高度", height);
                podaoInstance.SetParameter("进深", height2);
                podaoInstance.SetParameter("总宽度", width);
                podaoInstance.SetParameter("宽度", width);

            }
        }
        /// <summary>
        /// 显示内容
        /// </summary>
        private void Initial()
        {
            // Only families whose category name equals "门" remain, and the count check below
            // applies to what is left after this filter.
            var listFamilySymbol = this.wrapper.Doc.FilterElements<Family>();
            listFamilySymbol.RemoveAll(p => !p.FamilyCategory.Name.Equals("门"));
            if (listFamilySymbol != null && listFamilySymbol.Count > 0)
            {
                DataTable table = new DataTable();
                table.Columns.Add(new DataColumn("Id", typeof(string)));
                table.Columns.Add(new DataColumn("Name", typeof(string)));
                string sBig = null;
                string sSmall = null;
                // Every door family goes into both lists. The first name containing "提升门" becomes
                // the default for cboBigType, and the first containing "单开" or "单扇" the default
                // for cboSmallType. Without a match, that combo keeps the selection data binding
                // gives it.
                foreach (var item in listFamilySymbol)
                {
                    var dr = table.NewRow();
                    dr["Id"] = item.Id.ToString();
                    dr["Name"] = item.Name;
                    if (sBig == null && item.Name.IndexOf("提升门") != -1)
                    {
                        sBig = item.Id.ToString();
                    }
                    if (sSmall == null)
                    {
                        if (item.Name.IndexOf("单开") != -1 || item.Name.IndexOf("单扇") != -1)
                        {
                            sSmall = item.Id.ToString();
                        }
                    }
                    table.Rows.Add(dr);
                }
                // Each combo gets its own Copy of the table. Bound to the same table, the two
                // would share one currency position in the BindingContext, and changing one
                // selection would change the other.
                this.cboBigType.DataSource = table.Copy();
                this.cboBigType.DisplayMember = "Name";
                this.cboBigType.ValueMember = "Id";
                if (sBig != null)
                {
                    this.cboBigType.SelectedValue = sBig;
                }
                this.cboSmallType.DataSource = table.Copy();
                this.cboSmallType.DisplayMember = "Name";
                this.cboSmallType.ValueMember = "Id";
                if (sSmall != null)
                {
                    this.cboSmallType.SelectedValue = sSmall;
                }
            }
            else
            {
                // With no door family, the host form is closed with DialogResult.Cancel straight
                // from the Load handler.
                MessageShow.Show("项目中未载入门族,请载入后继续!");
                ManipulateParentForm(ManipulateType.Close);
            }
        }

        /// <summary>
        /// The grandparent control must be a Form; if Parent or its Parent is missing, or the
        /// grandparent is some other control, nothing happens.
        /// </summary>
        private void ManipulateParentForm(ManipulateType type)
        {
            Control control = this.Parent;
            if (control != null)
            {
                Control control2 = control.Parent;
                if (((control2 != null) && (control2 is Form)))
                {
                    Form parentForm = control2 as Form;
                    switch (type)
                    {
                        case ManipulateType.Close:
                            parentForm.Close();
                            parentForm.DialogResult = DialogResult.Cancel;
                            break;

                        case ManipulateType.Hide:
                            parentForm.Visible = false;
                            break;

                        case ManipulateType.UnHide:
                            parentForm.Visible = true;
                            break;

                        case ManipulateType.WaitClose:
                            parentForm.Close();
                            parentForm.DialogResult = DialogResult.Retry;
                            break;

                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Resolves a type in three steps. First comes a type whose WINDOW_HEIGHT and WINDOW_WIDTH
        /// already equal the sizes under IsEqual. Next, a type named from the sizes converted back
        /// with ConvertFromAPI, such as "1000 x 2100 mm", has both parameters overwritten. Last,
        /// the family's first type is duplicated under that name, and a null family returns null.
        /// </summary>
        private FamilySymbol GetSymbolByFamily(Family family, double width, double height)
        {
            FamilySymbol symbol = null;
            string typeName = String.Format("{0} x {1} mm", width.ConvertFromAPI(), height.ConvertFromAPI());
            if (family != null)
            {
                var listFamilySymbols = family.Symbols.ToList<FamilySymbol>();
                foreach (var item in listFamilySymbols)
                {
                    var parFrame = item.GetParameter(BuiltInParameter.WINDOW_HEIGHT);
                    if (parFrame.AsDouble().IsEqual(height))
                    {
                        parFrame = item.GetParameter(BuiltInParameter.WINDOW_WIDTH);
                        if (parFrame.AsDouble().IsEqual(width))
                        {
                            symbol = item;
                            break;
                        }
                    }
                }
                if (symbol == null)
                {
                    var listTem = listFamilySymbols.FindAll(p => p.Name.Equals(typeName));
                    if (listTem.Count > 0)
                    {
                        //修改参数，并创建
                        var p = listTem[0].GetParameter(BuiltInParameter.WINDOW_HEIGHT); p.Set(height);
                        p = listTem[0].GetParameter(BuiltInParameter.WINDOW_WIDTH); p.Set(width);
                        symbol = listTem[0]; //修改
                    }
                }
                if (symbol == null)
                {
                    //复制创建
                    symbol = listFamilySymbols[0].DuplicateT(typeName);
                    var p = symbol.GetParameter(BuiltInParameter.WINDOW_HEIGHT); p.Set(height);
                    p = symbol.GetParameter(BuiltInParameter.WINDOW_WIDTH); p.Set(width);
                }
            }
            return symbol;
        }
        /// <summary>
        /// 创建门窗
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="nowLevel"></param>
        /// <param name="host"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private FamilyInstance CreateDoorOrWindow(FamilySymbol symbol, Level nowLevel, Element host, XYZ point)
        {
            // The door is hosted on the given element at the point and level. RoundElement later
            // corrects its facing.
            FamilyInstance instance = this.wrapper.DocCreater.NewFamilyInstance(point, symbol, host, nowLevel,
                StructuralType.NonStructural);
            return instance;
        }
        //旋转门至墙体
        private void ChangeDoorOrientation(Element host, FamilyInstance door)
        {
            // Any facing that IsEqual does not match with the wall's Orientation triggers exactly
            // one flipFacing, turning the door to the opposite side of the wall.
            Wall wall = host as Wall;
            XYZ orientation = wall.Orientation;
            if (!door.FacingOrientation.IsEqual(orientation))
            {
                door.flipFacing();
            }
        }
        /// <summary>
        /// 载入族
        /// </summary>
        private void LoadFamilySymbol()
        {
            // The three generic-model families are loaded from fixed paths under the application's
            // run folder on every creation. Create and SetYuPeng then look up generic-model types
            // by the family names 坡道, 踏步 and 钢雨棚.
            string strDoorPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\常规模型\坡道.rfa");
            this.wrapper.Doc.LoadFamilyExt(strDoorPath, BuiltInCategory.OST_GenericModel);
            strDoorPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\常规模型\踏步.rfa");
            this.wrapper.Doc.LoadFamilyExt(strDoorPath, BuiltInCategory.OST_GenericModel);
            strDoorPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\常规模型\钢雨棚.rfa");
            this.wrapper.Doc.LoadFamilyExt(strDoorPath, BuiltInCategory.OST_GenericModel);
        }
    }
}
