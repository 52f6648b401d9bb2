/*
 * Modeless form that replaces the corner between two straight walls with a chamfer wall or a
 * rounded arc wall. On load it shows the inputs for the checked mode and runs Execute. Execute
 * makes the user pick two walls, which must have line location curves of equal height and whose
 * unbounded lines must intersect. In one transaction, SetWallExtend leaves a trimmed copy of each
 * wall ending short of the intersection and returns that end point. A line or arc between the two
 * points becomes a new wall with wall1's type, structural flag, room bounding and base and top
 * constraints. Both picked walls are then deleted.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.RevitWall.Walls
{
    public class WallConnect : ModelessForm
    {
        private System.ComponentModel.IContainer components;
        public RadioButton rbArc;
        public RadioButton rbLine;
        private Label labelLine1;
        public ComboBoxEx cboLine1;
        private Label labelLine2;
        public ComboBoxEx cboLine2;
        private Label labelR;
        public ComboBoxEx cboR;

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
            this.rbArc = new System.Windows.Forms.RadioButton();
            this.rbLine = new System.Windows.Forms.RadioButton();
            this.labelLine1 = new System.Windows.Forms.Label();
            this.cboLine1 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.labelLine2 = new System.Windows.Forms.Label();
            this.cboLine2 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.labelR = new System.Windows.Forms.Label();
            this.cboR = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.SuspendLayout();
            // 
            // rbArc
            // 
            this.rbArc.AutoSize = true;
            this.rbArc.Location = new System.Drawing.Point(79, 11);
            this.rbArc.Name = "rbArc";
            this.rbArc.Size = new System.Drawing.Size(59, 16);
            this.rbArc.TabIndex = 3;
            this.rbArc.Text = "倒圆角";
            this.rbArc.UseVisualStyleBackColor = true;
            this.rbArc.CheckedChanged += new System.EventHandler(this.rbLine_CheckedChanged);
            // 
            // rbLine
            // 
            this.rbLine.AutoSize = true;
            this.rbLine.Checked = true;
            this.rbLine.Location = new System.Drawing.Point(14, 11);
            this.rbLine.Name = "rbLine";
            this.rbLine.Size = new System.Drawing.Size(59, 16);
            this.rbLine.TabIndex = 2;
            this.rbLine.TabStop = true;
            this.rbLine.Text = "倒切角";
            this.rbLine.UseVisualStyleBackColor = true;
            this.rbLine.CheckedChanged += new System.EventHandler(this.rbLine_CheckedChanged);
            // 
            // labelLine1
            // 
            this.labelLine1.AutoSize = true;
            this.labelLine1.Location = new System.Drawing.Point(12, 37);
            this.labelLine1.Name = "labelLine1";
            this.labelLine1.Size = new System.Drawing.Size(35, 12);
            this.labelLine1.TabIndex = 56;
            this.labelLine1.Text = "距离1";
            // 
            // cboLine1
            // 
            this.cboLine1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboLine1.FormattingEnabled = true;
            this.cboLine1.Location = new System.Drawing.Point(53, 33);
            this.cboLine1.MaxValue = null;
            this.cboLine1.MinValue = null;
            this.cboLine1.Name = "cboLine1";
            this.cboLine1.NumberOnly = false;
            this.cboLine1.Size = new System.Drawing.Size(92, 20);
            this.cboLine1.TabIndex = 55;
            this.cboLine1.Tag = "长度";
            this.cboLine1.Text = "1000";
            // 
            // labelLine2
            // 
            this.labelLine2.AutoSize = true;
            this.labelLine2.Location = new System.Drawing.Point(12, 63);
            this.labelLine2.Name = "labelLine2";
            this.labelLine2.Size = new System.Drawing.Size(35, 12);
            this.labelLine2.TabIndex = 58;
            this.labelLine2.Text = "距离2";
            // 
            // cboLine2
            // 
            this.cboLine2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboLine2.FormattingEnabled = true;
            this.cboLine2.Location = new System.Drawing.Point(53, 59);
            this.cboLine2.MaxValue = null;
            this.cboLine2.MinValue = null;
            this.cboLine2.Name = "cboLine2";
            this.cboLine2.NumberOnly = false;
            this.cboLine2.Size = new System.Drawing.Size(92, 20);
            this.cboLine2.TabIndex = 57;
            this.cboLine2.Tag = "长度";
            this.cboLine2.Text = "1000";
            // 
            // labelR
            // 
            this.labelR.AutoSize = true;
            this.labelR.Location = new System.Drawing.Point(18, 38);
            this.labelR.Name = "labelR";
            this.labelR.Size = new System.Drawing.Size(29, 12);
            this.labelR.TabIndex = 60;
            this.labelR.Text = "半径";
            this.labelR.Visible = false;
            // 
            // cboR
            // 
            this.cboR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboR.FormattingEnabled = true;
            this.cboR.Location = new System.Drawing.Point(53, 34);
            this.cboR.MaxValue = null;
            this.cboR.MinValue = null;
            this.cboR.Name = "cboR";
            this.cboR.NumberOnly = false;
            this.cboR.Size = new System.Drawing.Size(92, 20);
            this.cboR.TabIndex = 59;
            this.cboR.Tag = "长度";
            this.cboR.Text = "2000";
            this.cboR.Visible = false;
            // 
            // WallConnect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(157, 93);
            this.Controls.Add(this.labelR);
            this.Controls.Add(this.cboR);
            this.Controls.Add(this.labelLine2);
            this.Controls.Add(this.cboLine2);
            this.Controls.Add(this.labelLine1);
            this.Controls.Add(this.cboLine1);
            this.Controls.Add(this.rbArc);
            this.Controls.Add(this.rbLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WallConnect";
            this.Text = "墙角倒角";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Parses the text box. A parse exception or any value below 10 falls back to 1000, so
        /// "abc" and "5" both give 1000, while "800" gives 800.
        /// </summary>
        public double Distance1
        {
            get
            {
                double d = 1000;
                try
                {
                    d = cboLine1.Text.ToDouble();
                }
                catch
                {
                    d = 1000;
                }
                if (d < 10)
                {
                    d = 1000;
                }
                return d;
            }
        }

        public double Distance2
        {
            get
            {
                double d = 1000;
                try
                {
                    d = cboLine2.Text.ToDouble();
                }
                catch
                {
                    d = 1000;
                }
                if (d < 10)
                {
                    d = 1000;
                }
                return d;
            }
        }

        /// <summary>
        /// Same rule as the distances but with a 2000 fallback, e.g. "0" gives 2000.
        /// </summary>
        public double R
        {
            get
            {
                double d = 2000;
                try
                {
                    d = cboR.Text.ToDouble();
                }
                catch
                {
                    d = 2000;
                }
                if (d < 10)
                {
                    d = 2000;
                }
                return d;
            }
        }

        /// <summary>
        /// SetWallExtend copies a wall displaced by this vector, sets the copy's curve to the
        /// trimmed curve shifted by the same vector, then moves it back by -offset, so the copy
        /// ends up exactly on the trimmed curve.
        /// </summary>
        private XYZ offset = new XYZ(1000, 1000, 0);

        public WallConnect()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadFormData();
            // Syncs control visibility with the radio state set in InitializeComponent before the
            // picking starts.
            rbLine_CheckedChanged(null, null);
            ExecuteCommand(delegate
            {
                return this.Execute();
            });
        }

        public Result Execute()
        {
            Wall wall1 = wrapper.UIApp.PickElement(typeof(Wall), "请选择第一道墙.") as Wall;
            if (wall1 == null)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            Wall wall2 = wrapper.UIApp.PickElement(typeof(Wall), "请选择第二道墙.") as Wall;
            if (wall2 == null)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            Line wallline1 = wall1.LocationCurveH() as Line;
            Line wallline2 = wall2.LocationCurveH() as Line;
            if (null == wallline1 || null == wallline2)
            {
                MessageShow.Show("暂只支持直墙!");
                return Result.Cancelled;
            }
            // Height is compared through the length of each wall's vertical location curve.
            if (!wall1.LocationCurveV().Length.IsEqual(wall2.LocationCurveV().Length))
            {
                MessageShow.Show("墙不同高!");
                return Result.Cancelled;
            }

            // Clones are made unbound so that walls which do not yet meet still get an
            // intersection, without changing the walls' own curves.
            Curve line1 = wallline1.Clone();
            line1.MakeUnbound();
            Curve line2 = wallline2.Clone();
            line2.MakeUnbound();
            XYZ cross = line1.GetIntersection(line2);
            if (null == cross)
            {
                MessageShow.Show("墙没有交点");
                return Result.Cancelled;
            }
            Transaction tran = new Transaction(wrapper.Doc, "WallConnect");
            tran.Start();
            try
            {
                XYZ offset1 = SetWallExtend(wall1, cross, Distance1);
                XYZ offset2 = SetWallExtend(wall2, cross, Distance2);
                // The intersection takes the Z of the first trimmed point so the arc construction
                // below stays in that plane.
                cross = cross.NewZ(offset1.Z);
                Curve curve;
                if (rbLine.Checked)
                {
                    curve = offset1.CreateBound(offset2);
                }
                else
                {
                    // left is the corner opposite cross in the parallelogram spanned by the two
                    // trimmed points. For perpendicular walls with cross at (0,0), offset1 (R,0)
                    // and offset2 (0,R), left is (R,R). Stepping R toward cross gives about
                    // (0.29R,0.29R), which lies on the circle of radius R centred at left, so the
                    // arc is tangent to both walls.
                    XYZ left = offset1 + offset2 - cross;
                    curve = offset1.NewArc(offset2, left + (cross - left).Normalize() * R.ConvertToAPI());
                }
                bool isStructural = wall1.GetIsStructural();
                Wall newwall = wrapper.Doc.CreateWallVer(curve, wall1.GetLevel(), isStructural);
                newwall.WallType = wall1.WallType;
                newwall.SetParameter(BuiltInParameter.WALL_ATTR_ROOM_BOUNDING, wall1.GetParameterInteger(BuiltInParameter.WALL_ATTR_ROOM_BOUNDING));
                newwall.SetBaseLevel(wall1.GetBaseLevel());
                newwall.SetBaseOffset(wall1.GetBaseOffset());
                Level topLevel = wall1.GetTopLevel();
                // When wall1 has no top level its height is copied as a value; otherwise the top
                // constraint and offset are copied.
                if (topLevel == null)
                {
                    newwall.SetHeight(wall1.GetHeight());
                }
                else
                {
                    newwall.SetTopLevel(wall1.GetTopLevel());
                    newwall.SetTopOffset(wall1.GetTopOffset());
                }
                wall1.Delete();
                wall2.Delete();
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.RollBack();
                MessageShow.Show(ex);
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Picks the curve end nearer to cross and moves it onto cross, keeping the curve's start
        /// Z. It then shortens that end by the distance, or by R in arc mode. For example, a wall
        /// from (0,0) to (5000,0) with cross at (6000,0) and distance 1000 ends back at 5000. The
        /// copy built from this curve replaces the wall, and the returned end point is one end of
        /// the connecting curve.
        /// </summary>
        private XYZ SetWallExtend(Wall wall, XYZ cross, double distance)
        {
            LocationCurve lc = wall.Location as LocationCurve;
            Curve curve = lc.Curve;
            XYZ result;
            if (cross.DistanceTo(curve.StartPoint()) < cross.DistanceTo(curve.EndPoint()))
            {
                curve = curve.NewStartPoint(cross.NewZ(curve.StartPoint().Z));
                curve = curve.ExtendStartMm(rbLine.Checked ? -distance : -R);
                result = curve.StartPoint();
            }
            else
            {
                curve = curve.NewEndPoint(cross.NewZ(curve.StartPoint().Z));
                curve = curve.ExtendEndMm(rbLine.Checked ? -distance : -R);
                result = curve.EndPoint();
            }
            Element myNewElement = wall.Copy(offset);
            LocationCurve lc1 = myNewElement.Location as LocationCurve;
            lc1.Curve = curve.OffsetVector(offset);
            ElementTransformUtils.MoveElement(wrapper.Doc, myNewElement.Id, -offset);
            return result;
        }

        /// <summary>
        /// Shared by both radio buttons: chamfer mode shows the two distance inputs, while arc mode
        /// shows only the radius.
        /// </summary>
        private void rbLine_CheckedChanged(object sender, EventArgs e)
        {
            labelLine1.Visible = rbLine.Checked;
            labelLine2.Visible = rbLine.Checked;
            cboLine1.Visible = rbLine.Checked;
            cboLine2.Visible = rbLine.Checked;
            labelR.Visible = rbArc.Checked;
            cboR.Visible = rbArc.Checked;
        }
    }
}
