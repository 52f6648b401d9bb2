/*
 * Places a slope symbol in the active Revit view from a small modeless form: an arrow detail
 * component along a chosen direction, plus an optional "i=…%" text note. On load the form fills
 * its size and font lists and immediately runs Execute in the mode held by the static flag b,
 * which checkBox1 switches. In face mode the user picks a sloped planar face, and the slope angle
 * and direction come from intersecting that face's plane with a horizontal plane. In the other
 * mode the user picks a line. GetArrowSymbol and Execute share one Transaction field, and Execute
 * leaves line, view and angle in fields for CreateFont to read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Creation;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
 

using BaseLine = Autodesk.Revit.DB.Line;
using Plane = Autodesk.Revit.DB.Plane;

namespace ZENTANOR.RevitSign.Signs
{
    public class GradeDeno : ModelessForm
    {
        /// <summary>
        /// Line the arrow instance is placed on; either branch of Execute sets it, and CreateFont
        /// reads it for the text position and orientation.
        /// </summary>
        BaseLine line;
        Autodesk.Revit.DB.View view;
        /// <summary>
        /// Temporary detail curve built in face mode only to produce the placement line; Execute
        /// deletes it after placing the arrow.
        /// </summary>
        DetailCurve c;
        FamilyInstance fi;
        /// <summary>
        /// One transaction reused by GetArrowSymbol and Execute; each checks HasStarted before
        /// calling Start.
        /// </summary>
        Transaction trans;
        /// <summary>
        /// Preset sizes are strings so they compare directly with the combo box text in ArrowSize
        /// and GetArrowSymbol.
        /// </summary>
        object[] arrowSizeArray = new object[] { "10", "25", "50", "100", "150", "200", "250", "300", "350", "400", "450", "500", "550", "600" };
        //箭头大小数组

        public string FontType
        {
            get
            {
                string ft = drpFontTypes.Text;
                // An empty dropdown falls back to the library's default font name, so text
                // creation always gets a font family name.
                if (string.IsNullOrEmpty(ft))
                {
                    ft = RevitUtils.GetZENTANORFontName();
                }
                return ft;
            }
        }

        public double ArrowSize
        {
            get
            {
                double arrowSize = cmbArrowSize.Text.ToString().ToDouble();
                string tempArrowSize = cmbArrowSize.Text.Trim();
                // A typed size missing from the list is appended so it can be picked again; the
                // value returned is the one parsed above.
                if (!string.IsNullOrEmpty(tempArrowSize) && !cmbArrowSize.Items.Contains(tempArrowSize))
                {
                    cmbArrowSize.Items.Add(tempArrowSize);
                }
                return arrowSize;
            }
        }

        public FamilySymbol ArrowSymbol
        {
            get
            {
                return GetArrowSymbol();
            }
        }

        /// <summary>
        /// 字高
        /// </summary>
        public double LetterHeight
        {
            get
            {
                double letterHeight = txtFontHeight.Text.ToDouble();
                // A height that parses to 0 becomes 3, and the box is rewritten with one decimal,
                // so an empty box shows "3.0" afterwards.
                if (letterHeight == 0) letterHeight = 3;
                txtFontHeight.Text = letterHeight.ToString("F1");
                return letterHeight;
            }
        }

        public List<string> upList = new List<string>();
        public List<string> underList = new List<string>();
        public GradeDeno()
        {
            InitializeComponent();
            AutoConfigForm();
        }
         /// <summary>
         /// Mode flag shared by every instance of the form. False means pick a face and compute the
         /// slope; true means pick a line and use the typed percentage. Its default of false
         /// matches checkBox1 starting checked.
         /// </summary>
         static bool b;
        /// <summary>
        /// 向Form窗体载入时调用，还未显示
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Initial has to run before Execute, because ArrowSymbol reads the arrow size text
            // that Initial sets to the first preset.
            Initial();
           
            LoadFormData();
            ExecuteCommand(() => Execute(b));
        }
        /// <summary>
        /// Angle in radians between the picked face's normal and the vertical, i.e. the slope
        /// angle; only face mode sets it, and CreateFont turns it into a percentage.
        /// </summary>
        double angle;
        /// <summary>
        /// 初始化数据
        /// </summary>
        void Initial()
        {
            this.cmbArrowSize.Items.Clear();
            this.cmbArrowSize.Items.AddRange(this.arrowSizeArray);
            this.cmbArrowSize.SelectedIndex = 0;
            this.drpFontTypes.Items.Clear();
            this.drpFontTypes.ValueMember = "Name";
            this.drpFontTypes.DataSource = PubMethod.GetFontFamilys();
            this.drpFontTypes.SelectedValue = RevitUtils.GetZENTANORFontName();
            // The percentage box starts disabled because face mode computes the value itself.
            Txtper.Enabled =false;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
 
        /// <summary>
        /// 获取箭头族类型
        /// </summary>
        public Autodesk.Revit.DB.FamilySymbol GetArrowSymbol()
        {
            FamilySymbol symbol = null;
            string tempArrowSize = this.cmbArrowSize.Text.Trim();
            // With no size text no symbol is looked up and null is returned, so Execute places no
            // arrow.
            if (!string.IsNullOrEmpty(tempArrowSize))
            {
                string FamilyTypeName = null;//族类型名称
                string sourceName = System.IO.Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\标高符号\");
                string subpath = null;
                string symbolName = null;
                string sizeName = string.Empty;
                subpath = "箭头";
                symbolName = "arrow100";
                // For example, size "25" looks for type "arrow25" in the arrow family; if the
                // family is not yet in the document it is loaded with its "arrow100" type.
                FamilyTypeName = "arrow" + this.cmbArrowSize.Text.Trim();
                sizeName = "l";
                if (trans == null)
                {
                    trans = new Transaction(wrapper.Doc, "ZentanorGradeDeno");
                }
                if (!trans.HasStarted()) trans.Start();
                try
                {
                    symbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_DetailComponents, subpath, FamilyTypeName);
                    if (symbol == null)
                    {
                        symbol = wrapper.Doc.LoadFamilySymbolExt(sourceName + subpath + ".rfa", symbolName);
                    }

                    //复制一个族类型
                    if (symbol.Name != FamilyTypeName)
                    {
                        // When the found or loaded type is not the requested one, it is duplicated
                        // under the requested name and its "l" parameter is set to the arrow size
                        // converted to internal units.
                        FamilySymbol tempSymbol = symbol.DuplicateT<Autodesk.Revit.DB.FamilySymbol>(FamilyTypeName);
                        tempSymbol.SetParameter(sizeName, this.ArrowSize.ConvertToAPI());
                        // The transaction is committed here, before Execute starts its own
                        // placement work on the same object.
                        trans.Commit();
                        return tempSymbol;
                    }
                    else
                    {
                        trans.Commit();
                    }
                }
                catch
                {
                    // Any failure in lookup, loading or duplication discards the partial changes,
                    // and the method returns no symbol.
                    trans.RollBack();
                    return null;
                }
            }

            return symbol;
        }
 
       public  Result Execute( bool isExecute )
       {
           view = wrapper.Doc.ActiveView;
           // The symbol is resolved first because GetArrowSymbol commits trans; the transaction is
           // then started again for placement.
           FamilySymbol symb = ArrowSymbol;
            if (trans == null)
            {
                trans = new Transaction(wrapper.Doc, "ZentanorGradeDeno");
            }
            if (!trans.HasStarted()) trans.Start();
            try
            {
                // The branch is chosen by the static flag b, not by the isExecute argument.
                if (b)
                {
               
                    SketchPlane viewsp = wrapper.Doc.ActiveView.SketchPlane;
                    // A view without a sketch plane gets one through its origin, normal to its
                    // view direction, before the line pick.
                    if (viewsp == null)
                    {
                        Plane skP = ExternalDataWrapper.Current.AppCreater.NewPlane(view.ViewDirection, view.Origin);
                        SketchPlane skPlane = ExternalDataWrapper.Current.DocCreater.NewSketchPlaneVer(skP);
                        view.SketchPlane = skPlane;
                    }
                    line = wrapper.UIApp.PickLine();

                    if (line == null)
                    {
                        trans.RollBack();
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }

                }
                else
                {
                    Reference r = null;
                    r = wrapper.UIApp.PickFaceReference("请选择标记坡度符号的构件：", null);
                    if (r == null)
                    {
                        trans.RollBack();
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }
                    XYZ p = r.GlobalPoint;

                    Autodesk.Revit.DB.Face face = wrapper.UIDoc.Document.GetElement(r).GetGeometryObjectFromReference(r) as Autodesk.Revit.DB.Face;
                    // Horizontal faces have no slope to mark; the user is told and the command
                    // ends as Succeeded with nothing created.
                    if (face.IsHorizontalFace() || face == null)
                    {
                        MessageShow.Show("请选择带坡度的面");
                        trans.RollBack();
                        return Autodesk.Revit.UI.Result.Succeeded;
                    }
                    PlanarFace pf = face as PlanarFace;
                    Plane p1 = pf.GetPlane(null);
                    // p2 is the horizontal plane through the picked point dropped to z = 0, so the
                    // angle between the normals is the face's slope angle.
                    Plane p2 = wrapper.AppCreater.NewPlane(XYZ.BasisZ, p.NewZ(0d));
                    angle = p1.Normal.GetAngle(p2.Normal);
                    // l1 is where the sloped face meets the horizontal plane; dd and dd1 are unit
                    // directions from the lines GetVUnboundLine builds from it through p.
                    BaseLine l1 = p1.Intersect(p2).LineToBound();
                    XYZ dd = l1.GetVUnboundLine(p).LineToBound().UnitVector();
                    XYZ dd1 = l1.GetVUnboundLine(p).LineToBound().GetVUnboundLine(p).LineToBound().UnitVector();
                    SketchPlane viewsp = wrapper.Doc.ActiveView.SketchPlane;
                    XYZ ptExtend;
                    // Without a sketch plane the end point 10 internal units along dd is rotated
                    // by the slope angle about dd1; otherwise it is used as is.
                    if (viewsp == null)
                    {
                        Plane skP = ExternalDataWrapper.Current.AppCreater.NewPlane(view.ViewDirection, view.Origin);
                        SketchPlane skPlane1 = ExternalDataWrapper.Current.DocCreater.NewSketchPlaneVer(skP);
                        viewsp = skPlane1;

                        ptExtend = (p + dd * 10).PointRotate(angle, p, dd1);

                    }
                    else
                    {
                        ptExtend = p + dd * 10;
                    }
                    // The segment is shifted by Offset(-2) before becoming a detail curve.
                    BaseLine detailLine = PubMethodR.CreateBound(p, ptExtend).Offset(-2);
                    if (detailLine == null)
                    {
                        trans.RollBack();
                        return Autodesk.Revit.UI.Result.Cancelled;
                    }

                    c = wrapper.DocCreater.NewDetailCurve(view, detailLine);
                    LocationCurve locCurve = c.Location as LocationCurve;
                    // The placement line is rebuilt from the detail curve's location, running from
                    // its end to its start.
                    line = PubMethodR.CreateBound(locCurve.GetCurve().EndPoint(), locCurve.GetCurve().StartPoint());

                }
                if (symb != null)
                {
                    fi = wrapper.DocCreater.NewFamilyInstance(line, symb, view);

                }

                // The helper detail curve is removed once the arrow instance exists; only the
                // instance and the text remain.
                wrapper.Doc.DeleteVer(c);

                // The text note is created in the same transaction, so a failure in CreateFont
                // rolls back the arrow too.
                if (chkAngle.Checked)
                {
                    CreateFont();
                }
                trans.Commit();
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            catch
            {
                // RollBack only runs while the transaction is still open, so an earlier commit or
                // rollback is not repeated.
                if (trans.HasStarted()) trans.RollBack();
                return Autodesk.Revit.UI.Result.Failed;
            }
        }
        /// <summary>
        /// 创建文字
        /// </summary>
        public void CreateFont()
        {
            if ( checkBox1.Checked )
            {
                // Face mode writes the slope into the box as a percentage, e.g. tan(angle) of
                // 0.0312 rounds to 0.03 and becomes 3, giving "i=3%".
                Txtper.Text = ( ( Math.Round( Math.Tan( angle ),2 ) )*100 ).ToString();
            }
            string strState = FontType;
            System.Drawing.Font letterHeightPt = new System.Drawing.Font(strState, (float)Convert.ToDouble(LetterHeight), GraphicsUnit.Millimeter);
            System.Drawing.Font letterMultlineHightPt = new System.Drawing.Font(strState, (float)(Convert.ToDouble(LetterHeight) * 0.7), GraphicsUnit.Millimeter);//修改成多行文字的字体
            // Height is measured with the full-size font and width with the 0.7-scaled font,
            // matching the 0.7 width factor of the text type below. Each value is converted from
            // its measured unit to millimetres, then to internal units.
            double textHeight = ComMethod.GetMaxHeight(letterHeightPt, chkAngle.Text + Txtper.Text + label1.Text);//获取第一行文字的高度
            textHeight = UnitConverter.InchToMM(textHeight).ConvertToAPI();
            double maxWidth = ComMethod.GetMaxWidth(letterMultlineHightPt, chkAngle.Text + Txtper.Text + label1.Text);
            maxWidth = UnitConverter.PointToMM(maxWidth).ConvertToAPI();
            TextAlignFlags flags = TextAlignFlags.TEF_ALIGN_CENTER;
            TextNoteType txt = wrapper.Doc.GetTextNodeType(strState, LetterHeight, 0.7);
            txt.SetParameter(BuiltInParameter.LINE_COLOR, 0);
            // dir is perpendicular to the line within the view plane; the note sits above the
            // line's midpoint by four thirds of the text height and runs along the line.
            XYZ dir = (view.ViewDirection.CrossProduct(line.UnitVector()).Normalize());
            XYZ midpoint = line.MiddlePoint().OffsetPoint(dir, textHeight + textHeight / 3);    //单独注记
            TextNote noteText = wrapper.DocCreater.NewTextNote(view, midpoint, line.UnitVector(), dir, maxWidth, flags, chkAngle.Text + Txtper.Text + label1.Text);
            if (noteText != null)
            {
                noteText.TextNoteType = txt;
                noteText.SetParameter(BuiltInParameter.TEXT_WIDTH, 128);//设置修改文字宽度
             
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means face mode with a computed percentage that the user cannot edit.
            // Unchecked means line mode with a typed percentage. AnewExecute is called after the
            // flag changes.
            if (checkBox1.Checked)
            {
                b = false;
                Txtper.Enabled = false;
            }
            else { b = true; Txtper.Enabled = true; }
            AnewExecute();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labArrowSize;
        private NumericComBox cmbArrowSize;
        private NumericTextBox txtFontHeight;
        private System.Windows.Forms.Label label6;
        private ComboBoxEx drpFontTypes;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkAngle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox1;
        private NumericTextBox Txtper;
        private System.Windows.Forms.Label label2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Txtper and txtFontHeight start at 3, and checkBox1 and chkAngle start checked, so the
        /// first run uses face mode and creates the text.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Txtper = new NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.chkAngle = new System.Windows.Forms.CheckBox();
            this.cmbArrowSize = new NumericComBox();
            this.txtFontHeight = new NumericTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.labArrowSize = new System.Windows.Forms.Label();
            this.drpFontTypes = new ComboBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.Txtper);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.chkAngle);
            this.groupBox1.Controls.Add(this.cmbArrowSize);
            this.groupBox1.Controls.Add(this.txtFontHeight);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.labArrowSize);
            this.groupBox1.Controls.Add(this.drpFontTypes);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Location = new System.Drawing.Point(4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(262, 103);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "标注参数";
            // 
            // Txtper
            // 
            this.Txtper.EnableContextMenu = true;
            this.Txtper.EnablePaste = true;
            this.Txtper.isintegral = false;
            this.Txtper.IsNegativeNumber = false;
            this.Txtper.Isreadonly = true;
            this.Txtper.Location = new System.Drawing.Point(61, 73);
            this.Txtper.MaxValue = null;
            this.Txtper.MinValue = null;
            this.Txtper.Name = "Txtper";
            this.Txtper.PointNumber = -1;
            this.Txtper.Size = new System.Drawing.Size(46, 21);
            this.Txtper.TabIndex = 33;
            this.Txtper.Text = "3";
            this.Txtper.Value = 3d;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(121, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 32;
            this.label1.Text = "%";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(151, 76);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 8;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // chkAngle
            // 
            this.chkAngle.AutoSize = true;
            this.chkAngle.Checked = true;
            this.chkAngle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAngle.Location = new System.Drawing.Point(19, 75);
            this.chkAngle.Name = "chkAngle";
            this.chkAngle.Size = new System.Drawing.Size(36, 16);
            this.chkAngle.TabIndex = 7;
            this.chkAngle.Text = "i=";
            this.chkAngle.UseVisualStyleBackColor = true;
            // 
            // cmbArrowSize
            // 
            this.cmbArrowSize.AllowCacheHistoryData = false;
            this.cmbArrowSize.AllowFireSelectedIndexChanged = true;
            this.cmbArrowSize.FormattingEnabled = true;
            this.cmbArrowSize.HistoryDataCacheName = null;
            this.cmbArrowSize.Location = new System.Drawing.Point(61, 17);
            this.cmbArrowSize.MaxValue = null;
            this.cmbArrowSize.MinValue = null;
            this.cmbArrowSize.Name = "cmbArrowSize";
            this.cmbArrowSize.NumberOnly = true;
            this.cmbArrowSize.Size = new System.Drawing.Size(78, 20);
            this.cmbArrowSize.TabIndex = 4;
            this.cmbArrowSize.Value = null;
            // 
            // txtFontHeight
            // 
            this.txtFontHeight.EnableContextMenu = true;
            this.txtFontHeight.EnablePaste = true;
            this.txtFontHeight.isintegral = false;
            this.txtFontHeight.IsNegativeNumber = false;
            this.txtFontHeight.Isreadonly = true;
            this.txtFontHeight.Location = new System.Drawing.Point(176, 18);
            this.txtFontHeight.MaxValue = null;
            this.txtFontHeight.MinValue = null;
            this.txtFontHeight.Name = "txtFontHeight";
            this.txtFontHeight.PointNumber = -1;
            this.txtFontHeight.Size = new System.Drawing.Size(46, 21);
            this.txtFontHeight.TabIndex = 31;
            this.txtFontHeight.Text = "3";
            this.txtFontHeight.Value = 3d;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(227, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 30;
            this.label6.Text = "(mm)";
            // 
            // labArrowSize
            // 
            this.labArrowSize.AutoSize = true;
            this.labArrowSize.Location = new System.Drawing.Point(2, 20);
            this.labArrowSize.Name = "labArrowSize";
            this.labArrowSize.Size = new System.Drawing.Size(53, 12);
            this.labArrowSize.TabIndex = 1;
            this.labArrowSize.Text = "箭头大小";
            // 
            // drpFontTypes
            // 
            this.drpFontTypes.AllowCacheHistoryData = false;
            this.drpFontTypes.AllowFireSelectedIndexChanged = true;
            this.drpFontTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFontTypes.FormattingEnabled = true;
            this.drpFontTypes.HistoryDataCacheName = null;
            this.drpFontTypes.Location = new System.Drawing.Point(176, 44);
            this.drpFontTypes.MaxValue = null;
            this.drpFontTypes.MinValue = null;
            this.drpFontTypes.Name = "drpFontTypes";
            this.drpFontTypes.NumberOnly = false;
            this.drpFontTypes.Size = new System.Drawing.Size(80, 20);
            this.drpFontTypes.TabIndex = 29;
            this.drpFontTypes.Value = null;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(145, 46);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 28;
            this.label7.Text = "字体";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(145, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 27;
            this.label8.Text = "字高";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(174, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 34;
            this.label2.Text = "读取坡度构建";
            // 
            // GradeDeno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 120);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "GradeDeno";
            this.Text = "坡度符号";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
