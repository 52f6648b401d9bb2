/*
 * Collects roof, gutter, purlin and skylight settings for a rectangular building whose size, slope
 * and heights come from FactoryData, and then builds those elements in the Revit document through
 * the ISimpleFactory members. The Load handler fills the pickers from the document's types and
 * sets defaults. The check box handlers show or hide the matching groups. Create reads the bay and
 * span figures from m_FactoryData and uses the picker choices that CheckFormData validates. It
 * builds a footprint roof centred on the origin, then a gutter on its lowest horizontal edges,
 * then purlin rows on both slopes, then skylights at each bay. The radio buttons set gutterName,
 * which leaves the control only through UpdateFactoryData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.SimpleFactory {
    public class RoofForm : UserControl,ISimpleFactory {
        /// <summary>
        /// Source of the bay count and length, span count and length, slope angle, BeamSum and
        /// level names; all lengths are in mm. It is replaced whenever UpdateFactoryData is called.
        /// </summary>
        FactoryData m_FactoryData;
        /// <summary>
        /// Written only by the radio button handler and read only by UpdateFactoryData; Create does
        /// not use it.
        /// </summary>
        string gutterName = string.Empty;
        /// <summary>
        /// Gives access to the document (Doc) and the creation objects (DocCreater, AppCreater)
        /// that every query and every new element go through.
        /// </summary>
        ExternalDataWrapper wrapper;
        
        /// <summary>
        /// Only stores the inputs and builds the controls; the pickers stay empty until the Load
        /// event wired in InitializeComponent runs.
        /// </summary>
        public RoofForm(ExternalDataWrapper wrapper,FactoryData factData) {
            this.wrapper = wrapper;
            this.m_FactoryData = factData;
            InitializeComponent();
        }
        /// <summary>
        /// Runs when the control is first loaded; Create and CheckFormData read the pickers it
        /// fills.
        /// </summary>
        private void RoofForm_Load(object sender, EventArgs e) {
            txtThickness.ReadOnly = true;
            chkSub.Checked = false;
            // rbIn's CheckedChanged is wired in InitializeComponent, so this sets gutterName to
            // "内天沟" before the user chooses.
            rbIn.Checked = true;
            checkBox1.Checked = true;
            //屋顶和天沟内容
            lblSubType.Visible = false;
            cbSubType.Visible = false;
            rbIn.Visible = true;
            rbOut.Visible = true;
            // The heights 75/110 show a whole group, and 45 collapses it to its header. With
            // chkSub off and checkBox1 on, this gives 45 and 110, the same values the two check
            // box handlers use.
            gbRoofSub.Height = chkSub.Checked ? 75 : 45;
            gbGutter.Height = checkBox1.Checked ? 110 : 45;
            //屋顶
            if (m_FactoryData.FLevel != null) {
                foreach (string strLevelName in m_FactoryData.FLevel.AllLevelName) {
                    cbRoofLevel.Items.Add(strLevelName);
                }
                // This preselects that level name. If it is missing, nothing is selected and
                // Create returns false before changing the model.
                cbRoofLevel.SelectedItem = "梁底标高";
            }
            // The handler is attached before SelectedIndex is set, so txtThickness is filled for
            // the first roof type. SelectedIndex = 0 throws if the document has no roof type; the
            // same holds for the gutter and purlin lists.
            cbRoofType.SelectedIndexChanged += new EventHandler(cbRoofType_SelectedIndexChanged);
            List<RoofType> roofTypes= wrapper.Doc.FilterElements<RoofType>();
            foreach (RoofType roofType in roofTypes) {
                // Each item wraps the element so that its Tag holds the RoofType; the thickness
                // handler and Create cast it back through KeyValueEntity.
                cbRoofType.Items.Add(roofType.CreateKeyValueItem());
            }
            cbRoofType.SelectedIndex = 0;
            //天沟
            List<GutterType> gutterTypes = wrapper.Doc.FilterElements<GutterType>();
            foreach (GutterType gutterType in gutterTypes) {
                cbGutterType.Items.Add(gutterType.CreateKeyValueItem());
            }
            cbGutterType.SelectedIndex = 0;
            // This handler, and the one for chkSub, are attached only after the initial Checked
            // values and group heights are set, so they do not fire during load.
            checkBox1.CheckedChanged+=new EventHandler(checkBox1CheckedChangedXXG);
            //檩条
            List<FamilySymbol> beamTypes = wrapper.Doc.GetElements<FamilySymbol>(BuiltInCategory.OST_StructuralFraming);
            foreach (FamilySymbol beamType in beamTypes) {
                cbLtType.Items.Add(beamType.CreateKeyValueItem());
            }
            cbLtType.SelectedIndex = 0;
            txtSpace.Text = "1500";
            //采光带
            List<FamilySymbol> beams = wrapper.Doc.GetElements<FamilySymbol>(BuiltInCategory.OST_GenericModel);
            foreach (FamilySymbol beam in beams) {
                // Only roof-hosted generic models are offered as skylights. DeleteExist uses the
                // same filter, so it removes every roof-hosted generic model.
                FamilyHostType eHostType = beam.Family.GetHostType();
                if (eHostType == FamilyHostType.Roof) {
                    cbSubType.Items.Add(beam.CreateKeyValueItem());
                }
            }
            cbSubType.SelectItemByValue("采光带");
            // Read by Create as the roof level offset (see the comment there), although it sits in
            // the roof group rather than the skylight group.
            txtOffset.Text = "1500";
            chkSub.CheckedChanged+=new EventHandler(chkSubCheckedChangedXXG);
        }
        /// <summary>
        /// Shows the skylight type picker only while skylights are ticked; CheckFormData checks the
        /// picker under the same condition.
        /// </summary>
        private void chkSubCheckedChangedXXG(Object sender,EventArgs e) {
            lblSubType.Visible = chkSub.Checked;
            cbSubType.Visible = chkSub.Checked;
            gbRoofSub.Height = chkSub.Checked ? 75 : 45;
        }
        /// <summary>
        /// Hides the type picker and both radio buttons when the gutter is unticked; gutterName
        /// keeps its last value either way.
        /// </summary>
        private void checkBox1CheckedChangedXXG(Object sender, EventArgs e) {
            lblGutterType.Visible = checkBox1.Checked;
            cbGutterType.Visible = checkBox1.Checked;
            rbIn.Visible = checkBox1.Checked;
            rbOut.Visible = checkBox1.Checked;
            gbGutter.Height = checkBox1.Checked ? 110 : 45;
        }
        /// <summary>
        /// The thickness box is read-only and only displays a value; Create never reads it. The
        /// null check skips events raised while nothing is selected.
        /// </summary>
        private void cbRoofType_SelectedIndexChanged(object sender, EventArgs e) {
            if (cbRoofType.SelectedItem != null) {
                RoofType roofType = (cbRoofType.SelectedItem as KeyValueEntity).Tag as RoofType;
                txtThickness.Text = roofType.GetRoofThickMm().ToString();
            }
        }
        #region ISimpleFactory 成员
        /// <summary>
        /// The chosen gutter name is written into the passed data, and that object then replaces
        /// the held FactoryData.
        /// </summary>
        public void UpdateFactoryData(FactoryData data) {
            data.GutterTypeName = gutterName;
            m_FactoryData = data;
        }
        /// <summary>
        /// Stops at the first missing choice, in the order roof, gutter, purlin, skylight, and
        /// shows one message for it. The level picker and the numeric text boxes are not checked
        /// here, so Create still returns false when no level is chosen.
        /// </summary>
        public bool CheckFormData() {
            if (cbRoofType.SelectedItem == null) {
                MessageBox.Show("请选择屋顶类型！");
                return false;
            }
            // Gutter and skylight types are required only when their check boxes are ticked.
            if (checkBox1.Checked && cbGutterType.SelectedItem == null) {
                MessageBox.Show("请选择天沟类型！");
                return false;
            }
            if (cbLtType.SelectedItem == null) {
                MessageBox.Show("请选择檩条类型！");
                return false;
            }
            if (chkSub.Checked && cbSubType.SelectedItem == null) {
                MessageBox.Show("请选择采光带类型！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Roofs, gutters and roof-hosted generic models are deleted together in one transaction.
        /// On an exception everything is rolled back and shown, and the method still returns true.
        /// </summary>
        public bool DeleteExist() {
            Transaction ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            ts.Start();
            try {
                // All three kinds are gathered into one set so that a single Deletes call removes
                // them. The roof query is not limited to roofs made by Create.
                ElementSet elementSet = new ElementSet();
                //屋顶
                List<RoofBase> roofs = wrapper.Doc.GetRoof();
                foreach (RoofBase roof in roofs) {
                    elementSet.Insert(roof);
                }
                //天沟
                List<Gutter> gutters = wrapper.Doc.FilterElements<Gutter>();
                foreach (Gutter gutter in gutters) {
                    elementSet.Insert(gutter);
                }
                //采光带
                List<FamilyInstance> subBeams = wrapper.Doc.GetElements<FamilyInstance>(BuiltInCategory.OST_GenericModel);
                foreach (FamilyInstance subBeam in subBeams) {
                    // The host type is read from the instance's family, the same test Load applies
                    // to the skylight types.
                    FamilyHostType eHostType = subBeam.Symbol.Family.GetHostType();
                    if (eHostType == FamilyHostType.Roof) {
                        elementSet.Insert(subBeam);
                    }
                }
                wrapper.Doc.Deletes(elementSet);
                ts.Commit();
            }catch(Exception ex){
                ts.RollBack();
                ex.Show();
            }
            return true;
        }
        /// <summary>
        /// Each stage runs in its own transaction, so a failed stage does not undo earlier ones.
        /// The gutter and skylight stages run only when roof was assigned.
        /// </summary>
        public bool Create() {
            //1.得到基础参数
            double angle = m_FactoryData.SlopeAngle;//得到屋面角度
            // Bay count and length also drive the skylight loops; all of these values are in mm
            // until ConvertToAPI is applied.
            int kaijianCount = m_FactoryData.KaiJianCount;//开间数量
            double kaijianLen = m_FactoryData.KaiJianLen;//开间长度 单位：mm
            // Full length along X (bays × bay length) and full width along Y (spans × span
            // length). Example: 6 × 6000 gives 36000.
            double houdu = m_FactoryData.KaiJianCount * m_FactoryData.KaiJianLen;//横向长度 单位：mm
            double kuandu = m_FactoryData.JinShenCount * m_FactoryData.JinShenLen;//纵向长度 单位：mm
            Level level = cbRoofLevel.SelectedItem == null ? null : wrapper.Doc.GetLevel(cbRoofLevel.SelectedItem.ToString());
            if (level == null) return false;
            // Half sizes, because the footprint, the purlins and the skylights are all placed
            // symmetrically about the origin.
            double dX = houdu/2;
            double dY = kuandu/2;

            //2.生成屋顶
            CurveArray curveArray = GetRoofBorder(houdu, kuandu);
            RoofType roofType = (cbRoofType.SelectedItem as KeyValueEntity).Tag as RoofType;
            // The roof level offset in mm, converted to API units when set. Load fills it with
            // 1500.
            double dOffset = txtOffset.Text.ToDouble();//标高偏移
            FootPrintRoof roof = null;
            Transaction ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            ts.Start();
            try {
                ModelCurveArray modelCurveArray = new ModelCurveArray();
                // The out array receives the sketch lines of the new roof; slopes are set on these
                // lines, not on curveArray.
                roof = wrapper.DocCreater.NewFootPrintRoof(curveArray, level, roofType, out modelCurveArray);
                foreach (ModelCurve curve in modelCurveArray) {
                    // Only the sketch lines that IsHorizontal accepts are made slope-defining. The
                    // others keep no slope.
                    if (curve.GeometryCurve.GetLine().IsHorizontal()) {
                        roof.set_DefinesSlope(curve, true);
                        // Math.Tan reads angle as radians, so the value passed is rise per unit
                        // run. Example: 0.1 rad gives about 0.1003.
                        roof.set_SlopeAngle(curve, Math.Tan(angle));
                        //屋顶坡度
                    }
                }
                roof.SetParameter(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM, dOffset.ConvertToAPI());
                ts.Commit();
            }catch(Exception ex) {
                ts.RollBack();
                // Clearing roof here is what makes the gutter and skylight stages skip after a
                // failed roof.
                roof = null;
                ex.Show();
            }
            //3.生成天沟
            if (checkBox1.Checked && roof != null) {
                ReferenceArray gutterEdges = new ReferenceArray();
                // Edges of the finished roof geometry; only edges whose curve IsHorizontal3D
                // accepts are tested further.
                List<Edge> edges = roof.GetEdges();
                List<double> zValues = new List<double>();
                List<Edge> horEdges = new List<Edge>();
                Transaction tsx = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                tsx.Start();
                // This gutter is only a probe. AddSegment throws for edges that Revit will not
                // accept, so the try/catch keeps just the horizontal edges that can carry a
                // gutter. The probe is then deleted and the whole transaction is rolled back, so
                // nothing from this step stays in the model.
                Gutter probeGutter = wrapper.DocCreater.NewGutter(null, new ReferenceArray());
                foreach (Edge edge in edges) {
                        bool bHoriz = edge.AsCurve().IsHorizontal3D();
                        if (bHoriz) {
                            try {
                                probeGutter.AddSegment(edge.Reference);
                                horEdges.Add(edge);
                                zValues.Add(edge.AsCurve().StartPoint().Z);
                            } catch {
                            
                            }
                        }
                }
                wrapper.Doc.DeleteVer(probeGutter);
                tsx.RollBack();
                // Ascending order, so zValues[0] is the lowest accepted edge height.
                zValues.Sort();
                // If no edge was accepted, the array stays empty. NewGutter is still called with
                // it, and any exception it throws is rolled back.
                if (zValues.Count > 0) {
                    double zmin = zValues[0];
                    foreach (Edge horEdge in horEdges) {
                        // IsEqual compares against the lowest height, so every accepted edge at
                        // that height joins the same gutter, not just the first one.
                        if (horEdge.AsCurve().StartPoint().Z.IsEqual(zmin)) {
                            gutterEdges.Append(horEdge.Reference);
                        }
                    }
                }
                GutterType gutterType = (cbGutterType.SelectedItem as KeyValueEntity).Tag as GutterType;
                // Reuses ts; the roof transaction has already been committed or rolled back.
                ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                try {
                    ts.Start();
                    wrapper.DocCreater.NewGutter(gutterType, gutterEdges);
                    ts.Commit();
                }catch{
                    ts.RollBack();
                }
            }
            //4.檩条
            FamilySymbol beamType = (cbLtType.SelectedItem as KeyValueEntity).Tag as FamilySymbol;
            // Beam height is read from "H", then from "h", and falls back to 200 mm. dZ places the
            // purlin axis above BeamSum by that height.
            double dBeamHeight = beamType.GetParameterDoubleMm("H");
            if (dBeamHeight == 0) dBeamHeight = beamType.GetParameterDoubleMm("h");
            if (dBeamHeight == 0) dBeamHeight = 200;
            // BeamSum and beam height are both in mm and are added before conversion, so dZ is in
            // API units. Example: 8000 + 200 gives 8200 mm.
            double dZ = (m_FactoryData.BeamSum+dBeamHeight).ConvertToAPI();
            double dStart = 150;//起点偏移值
            double dEnd = 200;//终点偏移值
            // Spacing in mm from the text box. Start and end offsets (150 + 200 = 350) are kept
            // clear of the row count below.
            double dSpace = txtSpace.Text.ToDouble();//间距
            // Purlin rows per slope, from the half width. Example: width 24000 gives dY 12000, and
            // (12000 - 350) / 1500 = 7.77, truncated to 7. The loops then place 8 rows, at offsets
            // 150, 1650, … 10650.
            int beamCount = (int)((dY - (dStart + dEnd)) / dSpace);//梁的数量
            ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
            ts.Start();
            try {
                // A line along X through the origin at Z 0, spanning the full length houdu. Each
                // purlin row is derived from it with Offset and NewZ.
                XYZ xyz1 = new XYZ(dX.ConvertToAPI(), 0, 0);
                XYZ xyz2 = new XYZ(-dX.ConvertToAPI(), 0, 0);
                Line lnXn = PubMethodR.CreateBound(xyz1, xyz2);

                BeamTypeEnum xyy = BeamTypeEnum.Small;
                xyy = BeamTypeEnum.LtSmall;

                double dBeamOffset = dStart;
                for (int i = 0; i < beamCount+1; i++) {
                    double dMiddle = dY - dBeamOffset;
                    // The height added grows as the row moves from the edge towards the middle.
                    // Example: dMiddle = 12000 - 150 = 11850 mm, multiplied by Math.Tan(angle),
                    // in mm before conversion.
                    double dAngle = Math.Tan(angle) * dMiddle;
                    Line lngOffsetZ = lnXn.Offset(dBeamOffset.ConvertToAPI());
                    // dZ is already in API units and dAngle is converted here, so both terms are
                    // added in the same units.
                    lngOffsetZ = lngOffsetZ.NewZ(dZ + dAngle.ConvertToAPI());
                    FamilyInstance ltJZ = wrapper.DocCreater.NewFamilyInstance(lngOffsetZ, beamType, null, StructuralType.Beam);
                    // Tilts the beam by the same angle as the roof slope.
                    ltJZ.SetBendAngle(angle);
                    ltJZ.SetBeamXData(xyy);
                    dBeamOffset = dBeamOffset + dSpace;
                }
                // Reset so that the second side starts at the same 150 mm offset as the first.
                dBeamOffset = dStart;
                // This mirrors the first loop on the negative Y side. The line is reversed so it
                // runs the other way. Unlike the first loop, it also stores the beam type as
                // element data.
                for (int i = 0; i < beamCount+1; i++) {
                    double dMiddle = dY - dBeamOffset;
                    double dAngle = Math.Tan(angle) * dMiddle;
                    Line lngOffsetZ = lnXn.Offset(-dBeamOffset.ConvertToAPI());
                    lngOffsetZ = lngOffsetZ.Reverse();
                    lngOffsetZ = lngOffsetZ.NewZ(dZ + dAngle.ConvertToAPI());
                    FamilyInstance ltJZ = wrapper.DocCreater.NewFamilyInstance(lngOffsetZ, beamType, null, StructuralType.Beam);
                    ltJZ.SetBendAngle(angle);
                    ltJZ.SetBeamXData(xyy);
                    ltJZ.SetElementData<int>(DataEnum.OBJ_BeamType, (int)xyy);
                    dBeamOffset = dBeamOffset + dSpace;
                }
                ts.Commit();
            }catch(Exception ex) {
                ts.RollBack();
                ex.Show();
            }
            //5.采光带
            if (chkSub.Checked && roof != null) {
                // Skylights run along two lines at a quarter of the full width on each side of the
                // centre line. Example: width 24000 gives Y = ±6000.
                double yyy = dY/2;
                double ddd = kaijianLen/2;
                // The first skylight sits at the middle of the first bay, at Y = ±dY/2. Example: 6
                // bays of 6000 give dX = 18000, so the first X is -15000 and later ones step by
                // 6000 up to 15000.
                XYZ pt1 = new XYZ(-(dX-ddd).ConvertToAPI(), (yyy).ConvertToAPI(), 0);
                XYZ pt2 = new XYZ(-(dX-ddd).ConvertToAPI(), (-yyy).ConvertToAPI(), 0);
                // pt3 and pt4 start at the first bay and are moved forward inside their loops.
                XYZ pt3 = pt1;
                XYZ pt4 = pt2;
                FamilySymbol beamTypeSub = (cbSubType.SelectedItem as KeyValueEntity).Tag as FamilySymbol;
                ts = new Transaction(wrapper.Doc, Guid.NewGuid().ToString());
                try {
                    ts.Start();
                    // Both loops are hosted on roof, which is why this stage requires the roof to
                    // exist.
                    for (int i = 0; i < kaijianCount; i++) {
                        wrapper.DocCreater.NewFamilyInstance(pt3, beamTypeSub, roof, StructuralType.NonStructural);
                        // The next position is computed after placing, so each loop creates
                        // exactly kaijianCount roof-hosted instances.
                        pt3 = pt1 + XYZ.BasisX.Normalize() * (kaijianLen * (i + 1)).ConvertToAPI();
                    }
                    for (int i = 0; i < kaijianCount; i++) {
                        wrapper.DocCreater.NewFamilyInstance(pt4, beamTypeSub, roof, StructuralType.NonStructural);
                        // The same stepping as the first loop, on the negative Y line.
                        pt4 = pt2 + XYZ.BasisX.Normalize() * (kaijianLen * (i + 1)).ConvertToAPI();
                    }
                    ts.Commit();
                }catch {
                    // As with the gutter, a failure here is rolled back without a message.
                    ts.RollBack();
                }
                
            }
            // The only false result comes from a missing level; failed stages are shown or rolled
            // back, but they still return true.
            return true;
        }

        //创建屋顶轮廓
        CurveArray GetRoofBorder(double dX,double dY) {
            // The curve array comes from the application creator, not from the document creator
            // used for elements.
            CurveArray retCurves = wrapper.AppCreater.NewCurveArray();
            double dx = (dX/2).ConvertToAPI();
            // The outline is inset 247 mm on each long side. Example: width 24000 gives dy = 11753
            // mm.
            double dy = (dY/2-247).ConvertToAPI();
            XYZ ptEnd1 = new XYZ(dx, dy, 0);
            XYZ ptEnd2 = new XYZ(-dx, dy, 0);
            XYZ ptEnd3 = new XYZ(-dx, -dy, 0);
            XYZ ptEnd4 = new XYZ(dx, -dy, 0);
            // The four lines join end to end in one counterclockwise loop, as a footprint needs a
            // closed chain.
            Line curve = PubMethodR.CreateBound(ptEnd1, ptEnd2);
            retCurves.Append(curve);
            curve = PubMethodR.CreateBound(ptEnd2, ptEnd3);
            retCurves.Append(curve);
            curve = PubMethodR.CreateBound(ptEnd3, ptEnd4);
            retCurves.Append(curve);
            curve = PubMethodR.CreateBound(ptEnd4, ptEnd1);
            retCurves.Append(curve);
            return retCurves;
        }
        #endregion
        /// <summary>
        /// Both radio buttons share this handler, and CheckedChanged also fires on the button being
        /// unchecked. The Checked test lets only the newly chosen button write gutterName. The
        /// buttons are told apart by their Name strings, so renaming either control stops the
        /// update.
        /// </summary>
        private void rbGutterType_CheckedChanged(object sender, EventArgs e) {
            RadioButton rb = sender as RadioButton;
            if (rb.Name == "rbIn" && rb.Checked) {
                gutterName = "内天沟";
            }
            if (rb.Name == "rbOut" && rb.Checked) {
                gutterName = "外天沟";
            }
        }
        /// <summary>
        /// Builds and lays out the controls and wires the Load and radio button handlers. The check
        /// box and roof type handlers are wired in Load instead. Every picker is DropDownList, so
        /// SelectedItem can only be a listed item or null.
        /// </summary>
        private void InitializeComponent() {
            this.gbRoof = new System.Windows.Forms.GroupBox();
            this.cbRoofLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cbRoofType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.txtThickness = new System.Windows.Forms.TextBox();
            this.lblThickness = new System.Windows.Forms.Label();
            this.txtOffset = new System.Windows.Forms.TextBox();
            this.lblOffset = new System.Windows.Forms.Label();
            this.lblRoofLevel = new System.Windows.Forms.Label();
            this.lblRoofType = new System.Windows.Forms.Label();
            this.gbGutter = new System.Windows.Forms.GroupBox();
            this.cbGutterType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblGutterType = new System.Windows.Forms.Label();
            this.rbOut = new System.Windows.Forms.RadioButton();
            this.rbIn = new System.Windows.Forms.RadioButton();
            this.gbLt = new System.Windows.Forms.GroupBox();
            this.cbLtType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblLtType = new System.Windows.Forms.Label();
            this.txtSpace = new System.Windows.Forms.TextBox();
            this.lblSpace = new System.Windows.Forms.Label();
            this.lblSubType = new System.Windows.Forms.Label();
            this.gbRoofSub = new System.Windows.Forms.GroupBox();
            this.cbSubType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.chkSub = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.gbRoof.SuspendLayout();
            this.gbGutter.SuspendLayout();
            this.gbLt.SuspendLayout();
            this.gbRoofSub.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRoof
            // 
            this.gbRoof.Controls.Add(this.cbRoofLevel);
            this.gbRoof.Controls.Add(this.cbRoofType);
            this.gbRoof.Controls.Add(this.txtThickness);
            this.gbRoof.Controls.Add(this.lblThickness);
            this.gbRoof.Controls.Add(this.txtOffset);
            this.gbRoof.Controls.Add(this.lblOffset);
            this.gbRoof.Controls.Add(this.lblRoofLevel);
            this.gbRoof.Controls.Add(this.lblRoofType);
            this.gbRoof.Location = new System.Drawing.Point(3, 3);
            this.gbRoof.Name = "gbRoof";
            this.gbRoof.Size = new System.Drawing.Size(201, 154);
            this.gbRoof.TabIndex = 0;
            this.gbRoof.TabStop = false;
            this.gbRoof.Text = "屋顶";
            // 
            // cbRoofLevel
            // 
            this.cbRoofLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRoofLevel.FormattingEnabled = true;
            this.cbRoofLevel.Location = new System.Drawing.Point(68, 52);
            this.cbRoofLevel.MaxValue = null;
            this.cbRoofLevel.MinValue = null;
            this.cbRoofLevel.Name = "cbRoofLevel";
            this.cbRoofLevel.NumberOnly = false;
            this.cbRoofLevel.Size = new System.Drawing.Size(121, 20);
            this.cbRoofLevel.TabIndex = 11;
            // 
            // cbRoofType
            // 
            this.cbRoofType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRoofType.FormattingEnabled = true;
            this.cbRoofType.Location = new System.Drawing.Point(68, 20);
            this.cbRoofType.MaxValue = null;
            this.cbRoofType.MinValue = null;
            this.cbRoofType.Name = "cbRoofType";
            this.cbRoofType.NumberOnly = false;
            this.cbRoofType.Size = new System.Drawing.Size(121, 20);
            this.cbRoofType.TabIndex = 10;
            // 
            // txtThickness
            // 
            this.txtThickness.Location = new System.Drawing.Point(68, 115);
            this.txtThickness.Name = "txtThickness";
            this.txtThickness.Size = new System.Drawing.Size(121, 21);
            this.txtThickness.TabIndex = 9;
            // 
            // lblThickness
            // 
            this.lblThickness.AutoSize = true;
            this.lblThickness.Location = new System.Drawing.Point(9, 118);
            this.lblThickness.Name = "lblThickness";
            this.lblThickness.Size = new System.Drawing.Size(53, 12);
            this.lblThickness.TabIndex = 8;
            this.lblThickness.Text = "屋面厚度";
            // 
            // txtOffset
            // 
            this.txtOffset.Location = new System.Drawing.Point(68, 80);
            this.txtOffset.Name = "txtOffset";
            this.txtOffset.Size = new System.Drawing.Size(121, 21);
            this.txtOffset.TabIndex = 5;
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = true;
            this.lblOffset.Location = new System.Drawing.Point(9, 83);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(53, 12);
            this.lblOffset.TabIndex = 4;
            this.lblOffset.Text = "标高偏移";
            // 
            // lblRoofLevel
            // 
            this.lblRoofLevel.AutoSize = true;
            this.lblRoofLevel.Location = new System.Drawing.Point(9, 57);
            this.lblRoofLevel.Name = "lblRoofLevel";
            this.lblRoofLevel.Size = new System.Drawing.Size(53, 12);
            this.lblRoofLevel.TabIndex = 2;
            this.lblRoofLevel.Text = "底部标高";
            // 
            // lblRoofType
            // 
            this.lblRoofType.AutoSize = true;
            this.lblRoofType.Location = new System.Drawing.Point(21, 23);
            this.lblRoofType.Name = "lblRoofType";
            this.lblRoofType.Size = new System.Drawing.Size(29, 12);
            this.lblRoofType.TabIndex = 0;
            this.lblRoofType.Text = "类型";
            // 
            // gbGutter
            // 
            this.gbGutter.Controls.Add(this.checkBox1);
            this.gbGutter.Controls.Add(this.cbGutterType);
            this.gbGutter.Controls.Add(this.lblGutterType);
            this.gbGutter.Controls.Add(this.rbOut);
            this.gbGutter.Controls.Add(this.rbIn);
            this.gbGutter.Location = new System.Drawing.Point(210, 3);
            this.gbGutter.Name = "gbGutter";
            this.gbGutter.Size = new System.Drawing.Size(197, 109);
            this.gbGutter.TabIndex = 1;
            this.gbGutter.TabStop = false;
            this.gbGutter.Text = "天沟";
            // 
            // cbGutterType
            // 
            this.cbGutterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGutterType.FormattingEnabled = true;
            this.cbGutterType.Location = new System.Drawing.Point(70, 49);
            this.cbGutterType.MaxValue = null;
            this.cbGutterType.MinValue = null;
            this.cbGutterType.Name = "cbGutterType";
            this.cbGutterType.NumberOnly = false;
            this.cbGutterType.Size = new System.Drawing.Size(107, 20);
            this.cbGutterType.TabIndex = 11;
            // 
            // lblGutterType
            // 
            this.lblGutterType.AutoSize = true;
            this.lblGutterType.Location = new System.Drawing.Point(21, 53);
            this.lblGutterType.Name = "lblGutterType";
            this.lblGutterType.Size = new System.Drawing.Size(29, 12);
            this.lblGutterType.TabIndex = 7;
            this.lblGutterType.Text = "类型";
            // 
            // rbOut
            // 
            this.rbOut.AutoSize = true;
            this.rbOut.Location = new System.Drawing.Point(118, 79);
            this.rbOut.Name = "rbOut";
            this.rbOut.Size = new System.Drawing.Size(59, 16);
            this.rbOut.TabIndex = 6;
            this.rbOut.TabStop = true;
            this.rbOut.Text = "外天沟";
            this.rbOut.UseVisualStyleBackColor = true;
            this.rbOut.CheckedChanged += new System.EventHandler(this.rbGutterType_CheckedChanged);
            // 
            // rbIn
            // 
            this.rbIn.AutoSize = true;
            this.rbIn.Location = new System.Drawing.Point(23, 79);
            this.rbIn.Name = "rbIn";
            this.rbIn.Size = new System.Drawing.Size(59, 16);
            this.rbIn.TabIndex = 5;
            this.rbIn.TabStop = true;
            this.rbIn.Text = "内天沟";
            this.rbIn.UseVisualStyleBackColor = true;
            this.rbIn.CheckedChanged += new System.EventHandler(this.rbGutterType_CheckedChanged);
            // 
            // gbLt
            // 
            this.gbLt.Controls.Add(this.cbLtType);
            this.gbLt.Controls.Add(this.lblLtType);
            this.gbLt.Controls.Add(this.txtSpace);
            this.gbLt.Controls.Add(this.lblSpace);
            this.gbLt.Location = new System.Drawing.Point(210, 118);
            this.gbLt.Name = "gbLt";
            this.gbLt.Size = new System.Drawing.Size(197, 77);
            this.gbLt.TabIndex = 2;
            this.gbLt.TabStop = false;
            this.gbLt.Text = "檩条";
            // 
            // cbLtType
            // 
            this.cbLtType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLtType.FormattingEnabled = true;
            this.cbLtType.Location = new System.Drawing.Point(56, 18);
            this.cbLtType.MaxValue = null;
            this.cbLtType.MinValue = null;
            this.cbLtType.Name = "cbLtType";
            this.cbLtType.NumberOnly = false;
            this.cbLtType.Size = new System.Drawing.Size(121, 20);
            this.cbLtType.TabIndex = 11;
            // 
            // lblLtType
            // 
            this.lblLtType.AutoSize = true;
            this.lblLtType.Location = new System.Drawing.Point(21, 21);
            this.lblLtType.Name = "lblLtType";
            this.lblLtType.Size = new System.Drawing.Size(29, 12);
            this.lblLtType.TabIndex = 10;
            this.lblLtType.Text = "类型";
            // 
            // txtSpace
            // 
            this.txtSpace.Location = new System.Drawing.Point(56, 50);
            this.txtSpace.Name = "txtSpace";
            this.txtSpace.Size = new System.Drawing.Size(121, 21);
            this.txtSpace.TabIndex = 9;
            // 
            // lblSpace
            // 
            this.lblSpace.AutoSize = true;
            this.lblSpace.Location = new System.Drawing.Point(21, 53);
            this.lblSpace.Name = "lblSpace";
            this.lblSpace.Size = new System.Drawing.Size(29, 12);
            this.lblSpace.TabIndex = 8;
            this.lblSpace.Text = "间距";
            // 
            // lblSubType
            // 
            this.lblSubType.AutoSize = true;
            this.lblSubType.Location = new System.Drawing.Point(29, 45);
            this.lblSubType.Name = "lblSubType";
            this.lblSubType.Size = new System.Drawing.Size(29, 12);
            this.lblSubType.TabIndex = 10;
            this.lblSubType.Text = "类型";
            // 
            // gbRoofSub
            // 
            this.gbRoofSub.Controls.Add(this.cbSubType);
            this.gbRoofSub.Controls.Add(this.chkSub);
            this.gbRoofSub.Controls.Add(this.lblSubType);
            this.gbRoofSub.Location = new System.Drawing.Point(7, 174);
            this.gbRoofSub.Name = "gbRoofSub";
            this.gbRoofSub.Size = new System.Drawing.Size(197, 73);
            this.gbRoofSub.TabIndex = 3;
            this.gbRoofSub.TabStop = false;
            this.gbRoofSub.Text = "采光带";
            // 
            // cbSubType
            // 
            this.cbSubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSubType.FormattingEnabled = true;
            this.cbSubType.Location = new System.Drawing.Point(64, 42);
            this.cbSubType.MaxValue = null;
            this.cbSubType.MinValue = null;
            this.cbSubType.Name = "cbSubType";
            this.cbSubType.NumberOnly = false;
            this.cbSubType.Size = new System.Drawing.Size(121, 20);
            this.cbSubType.TabIndex = 13;
            // 
            // chkSub
            // 
            this.chkSub.AutoSize = true;
            this.chkSub.Location = new System.Drawing.Point(31, 20);
            this.chkSub.Name = "chkSub";
            this.chkSub.Size = new System.Drawing.Size(54, 16);
            this.chkSub.TabIndex = 12;
            this.chkSub.Text = "有/无";
            this.chkSub.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(23, 22);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(54, 16);
            this.checkBox1.TabIndex = 13;
            this.checkBox1.Text = "有/无";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // RoofForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbRoofSub);
            this.Controls.Add(this.gbLt);
            this.Controls.Add(this.gbGutter);
            this.Controls.Add(this.gbRoof);
            this.Name = "RoofForm";
            this.Size = new System.Drawing.Size(410, 395);
            this.Load += new System.EventHandler(this.RoofForm_Load);
            this.gbRoof.ResumeLayout(false);
            this.gbRoof.PerformLayout();
            this.gbGutter.ResumeLayout(false);
            this.gbGutter.PerformLayout();
            this.gbLt.ResumeLayout(false);
            this.gbLt.PerformLayout();
            this.gbRoofSub.ResumeLayout(false);
            this.gbRoofSub.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            // Disposes the designer container when there is one, then lets the base class dispose
            // the child controls.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码
        private IContainer components;
        private GroupBox gbRoof;
        private GroupBox gbGutter;
        private GroupBox gbLt;
        private RadioButton rbOut;
        private RadioButton rbIn;
        private Label lblOffset;
        private Label lblRoofLevel;
        private Label lblRoofType;
        private Label lblSpace;
        private TextBox txtThickness;
        private Label lblThickness;
        private TextBox txtOffset;
        private TextBox txtSpace;
        private Label lblGutterType;
        private Label lblLtType;
        private GroupBox gbRoofSub;
        private Label lblSubType;
        private CheckBox chkSub;
        
        /// <summary>
        /// The four type pickers hold KeyValueEntity items whose Tag is the Revit type; cbRoofLevel
        /// holds plain level name strings, which Create passes to GetLevel.
        /// </summary>
        ComboBoxEx cbRoofType;
        ComboBoxEx cbRoofLevel;
        ComboBoxEx cbGutterType;
        ComboBoxEx cbLtType;
        ComboBoxEx cbSubType;
        private CheckBox checkBox1;

        #endregion
    }
}
